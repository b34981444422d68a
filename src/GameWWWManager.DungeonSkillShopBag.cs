/*
 * Handles Socket.IO responses (through BestHTTP) for dungeon battles, the skill list and skill
 * use, the normal and honour shops, the consumable bag and the equipment bag. Each handler first
 * calls HideServerBlock, then reads args[0] as a dictionary of JSON-decoded values. It copies them
 * into typed objects kept in static GameDataManager fields, replacing the earlier lists rather
 * than merging into them. It then refreshes whichever UI panel it finds under uiRoot. Some
 * handlers chain requests: the shop response asks for the honour shop, which opens the shop view,
 * and the bag response can ask for the equipment bag. State shared with the panels includes
 * GamePlay_Panel.currentIndex, Panel_ui_3_package.isScrollViewStay and
 * Panel_ui_4_gear.gearTypeIndex.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using BestHTTP.SocketIO;
 

public partial class GameWWWManager : MonoBehaviour {

    //跟随战斗,返回战斗信息
    public static void Res_fubenRes(Socket socket, Packet packet, params object[] args)
    {
        // HideServerBlock runs before the args check, so it is called even when the response
        // carries no payload.
        HideServerBlock();
        // With null or empty args, nothing is parsed, gameData_fuben keeps its previous value and
        // no panel is refreshed.
        if (args != null && args.Length > 0)
        {
            // The result is wrapped: args[0] holds a "data" entry, and dicResult is swapped for
            // that inner dictionary. The Dictionary indexer needs the "data" and "success" keys to
            // be present.
            Dictionary<string, object> dicResult = args[0] as Dictionary<string, object>;
            dicResult = dicResult["data"] as Dictionary<string, object>;
            bool success = Convert.ToBoolean(dicResult["success"]);
            if (!success)
            {
                // A new GameData_fuben replaces the previous result, so the panels read only
                // success = false and none of the last fight's rounds or rewards.
                GameDataManager.gameData_fuben = new GameData_fuben();
                GameDataManager.gameData_fuben.success = false;
                // On failure, the open dungeon panel (or else the battle panel) is told the battle
                // did not start, and nothing else is parsed.
                if (uiRoot.transform.Find("Panel_ui_6_fuBen(Clone)") != null)
                    uiRoot.transform.Find("Panel_ui_6_fuBen(Clone)").GetComponent<Panel_ui_6_fuBen>().RefreshFuben(success);
                else if (uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)") != null)
                    uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)").GetComponent<Panel_ui_6_fuBen_Battle>().RefreshFuben();
            }
            else if (success)
            {
                // The static battle flag is set before any parsing, as soon as the server reports
                // success.
                Panel_ui_2_Battle.isInBattle = true;
                // "init" lists the combatants, with entry 0 being the player and every later entry
                // a monster type. "zhandou" is the round-by-round fight log. Both are read with
                // "as", so a missing or differently typed value gives null here.
                List<object> init = dicResult["init"] as List<object>;
                List<object> zhandou = dicResult["zhandou"] as List<object>;
                bool g_win = Convert.ToBoolean(dicResult["g_win"]);

                // This object is built fresh and filled by the sections below. The panel refresh
                // at the end reads it through GameDataManager.gameData_fuben.
                GameDataManager.gameData_fuben = new GameData_fuben();
                GameDataManager.gameData_fuben.g_win = g_win;
                GameDataManager.gameData_fuben.success = success;
                GameDataManager.gameData_fuben.guai = new List<GameData_fuben_guai>();

                // listGuai holds one entry per monster type, before each type is expanded by its
                // count.
                List<GameData_fuben_guai> listGuai = new List<GameData_fuben_guai>();
                #region 图1
                // Each init entry is walked key by key, so key order in the server dictionary does
                // not matter, and keys that are not listed are ignored.
                for (int i = 0; i < init.Count; i++)
                {
                    Dictionary<string, object> dicGuai = init[i] as Dictionary<string, object>;
                    GameData_fuben_guai initGuai = new GameData_fuben_guai();
                    foreach (KeyValuePair<string, object> item in dicGuai)
                    {
                        // For the player entry only "hp" and "mp" are read, and they go straight
                        // onto gameData_fuben instead of onto initGuai.
                        if (i == 0)
                        {
                            //when i==0, it is the data about me
                            if (item.Key == "hp")
                                GameDataManager.gameData_fuben.init_me_hp = Convert.ToInt32(item.Value);
                            else if (item.Key == "mp")
                                GameDataManager.gameData_fuben.init_me_mp = Convert.ToInt32(item.Value);
                        }
                        else if (i > 0)
                        {    
                            // Monster entries fill hp, mp, exp, map, name, picture ("tu") and
                            // "num", the count of monsters of this type in the fight.
                            if (item.Key == "hp")
                                initGuai.init_guai_hp = Convert.ToInt32(item.Value);
                            else if (item.Key == "mp")
                                initGuai.init_guai_mp = Convert.ToInt32(item.Value);
                            else if (item.Key == "exp")
                                initGuai.init_guai_exp = Convert.ToInt32(item.Value);
                            else if (item.Key == "map")
                                initGuai.init_guai_map = Convert.ToInt32(item.Value);
                            else if (item.Key == "name")
                                initGuai.init_guai_name = Convert.ToString(item.Value);
                            else if (item.Key == "tu")
                                initGuai.init_guai_tu = Convert.ToString(item.Value);
                            else if (item.Key == "num")
                                initGuai.init_guai_num = Convert.ToInt32(item.Value);
                        }
                    }
                    // initGuai is also built for entry 0, but only entries from index 1 on are
                    // kept.
                    if (i > 0)
                        listGuai.Add(initGuai);
                }
	
                // Each monster type is repeated init_guai_num times. Example: types [A with num 2,
                // B with num 1] give guai = [A, A, B]. A type whose num is 0 adds nothing, and the
                // same initGuai instance is added for every repeat.
                for (int i = 0; i < listGuai.Count; i++)
                {
                    for (int j = 0; j < listGuai[i].init_guai_num; j++)
                    {
                        GameDataManager.gameData_fuben.guai.Add(listGuai[i]);
                    }
                }
                #endregion

                #region 图2 战斗

                // Rounds are stored in the order the server sends them, one
                // GameData_daguai_zhandou per zhandou entry.
                GameDataManager.gameData_fuben.zhandou = new List<GameData_daguai_zhandou>();

                for (int i = 0; i < zhandou.Count; i++)
                {
                    GameData_daguai_zhandou rounds = new GameData_daguai_zhandou();
                    // A round dictionary may leave out any key; fields without a matching key keep
                    // the defaults of a new GameData_daguai_zhandou.
                    Dictionary<string, object> round_dic = zhandou[i] as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> item in round_dic)
                    {
                        // The skill used in this round is a nested dictionary. Unlike the flat
                        // round keys, all ten of its keys are read with the indexer, so each one
                        // must be present whenever "jineng" appears.
                        if (item.Key == "jineng")
                        {
                            Dictionary<string, object> dicjineng = item.Value as Dictionary<string, object>;
                            rounds.jineng_id = Convert.ToString(dicjineng["id"]);
                            rounds.jineng_name = Convert.ToString(dicjineng["name"]);
                            rounds.jineng_level = Convert.ToString(dicjineng["level"]);
                            rounds.jineng_des = Convert.ToString(dicjineng["des"]);
                            rounds.jineng_addAttack = Convert.ToString(dicjineng["addAttack"]);
                            rounds.jineng_isBUFF = Convert.ToString(dicjineng["isBUFF"]);
                            // The server key is "BuffSum" with a capital B, while the other skill
                            // keys begin in lower case.
                            rounds.jineng_buffSum = Convert.ToString(dicjineng["BuffSum"]);
                            rounds.jineng_buffTarget = Convert.ToString(dicjineng["buffTarget"]);
                            rounds.jineng_time = Convert.ToString(dicjineng["time"]);
                            // Only the skill's mp cost is turned into an int; the other skill
                            // values are kept as strings, including numeric ones such as level and
                            // addAttack.
                            rounds.jineng_mp = Convert.ToInt32(dicjineng["mp"]);
                        }
                        else if (item.Key == "shanbi")
                            rounds.shanbi = Convert.ToBoolean(item.Value);
                        else if (item.Key == "baoji")
                            rounds.baoji = Convert.ToBoolean(item.Value);
                        else if (item.Key == "shanghai")
                            rounds.shanghai = Convert.ToInt32(item.Value);
                        else if (item.Key == "attacker")
                            rounds.attacker = Convert.ToString(item.Value);
                        else if (item.Key == "g_hp")
                            rounds.g_hp = Convert.ToInt32(item.Value);
                        else if (item.Key == "u_hp")
                            rounds.u_hp = Convert.ToInt32(item.Value);
                        else if (item.Key == "g_mp")
                            rounds.g_mp = Convert.ToInt32(item.Value);
                        else if (item.Key == "u_mp")
                            rounds.u_mp = Convert.ToInt32(item.Value);
                    }

                    // The round is added after all its keys are read, so a round with none of the
                    // known keys still shows up as an entry with default values.
                    GameDataManager.gameData_fuben.zhandou.Add(rounds);
                }
                #endregion

                // "lvup" and "g_hp_after_fight" are optional and are checked with ContainsKey;
                // when absent they keep the defaults of the new GameData_fuben.
                if (dicResult.ContainsKey("lvup"))
                    GameDataManager.gameData_fuben.lvup = Convert.ToBoolean(dicResult["lvup"]);

                if (dicResult.ContainsKey("g_hp_after_fight"))
                    GameDataManager.gameData_fuben.g_hp_after_fight = Convert.ToInt32(dicResult["g_hp_after_fight"]);

                #region 奖励

                // The reward object and both of its lists are always created, even when the server
                // sends no "jiangli", so readers get empty lists instead of null. This method adds
                // nothing to daoju.
                GameDataManager.gameData_fuben.jiangli = new GameData_jiangli();
                GameDataManager.gameData_fuben.jiangli.daoju = new List<GameData_jiangli_daoju>();
                GameDataManager.gameData_fuben.jiangli.zb = new List<GameData_jiangli_zb>();

                // Inside "jiangli", both "earnExp" and "zb" are optional.
                if (dicResult.ContainsKey("jiangli"))
                {
                    Dictionary<string, object> jiangli = dicResult["jiangli"] as Dictionary<string, object>;

                    if (jiangli.ContainsKey("earnExp"))
                        GameDataManager.gameData_fuben.jiangli.earnExp = Convert.ToInt32(jiangli["earnExp"]);

                    if (jiangli.ContainsKey("zb"))
                    {
                        List<object> zb = jiangli["zb"] as List<object>;

                        // Each rewarded piece of equipment becomes one GameData_jiangli_zb, added
                        // in server order.
                        for (int i = 0; i < zb.Count; i++)
                        {
                            GameData_jiangli_zb data_zb = new GameData_jiangli_zb();
                            // skillStr has 13 fixed slots, and key ssN fills index N-1 (ss1 goes
                            // to 0, ss13 to 12). Slots whose key is absent stay null.
                            data_zb.skillStr = new string[13];
                            Dictionary<string, object> item_zb = zb[i] as Dictionary<string, object>;
                            foreach (KeyValuePair<string, object> items in item_zb)
                            {
                                if (items.Key == "id")
                                    data_zb.id = Convert.ToInt32(items.Value);
                                else if (items.Key == "name")
                                    data_zb.name = Convert.ToString(items.Value);
                                else if (items.Key == "buwei")
                                    data_zb.buwei = Convert.ToInt32(items.Value);
                                else if (items.Key == "tu")
                                    data_zb.tu = Convert.ToString(items.Value);
                                else if (items.Key == "map")
                                    data_zb.map = Convert.ToInt32(items.Value);
                                else if (items.Key == "rate")
                                    data_zb.rate = Convert.ToInt32(items.Value);
                                else if (items.Key == "max")
                                    data_zb.max = Convert.ToInt32(items.Value);
                                else if (items.Key == "min")
                                    data_zb.min = Convert.ToInt32(items.Value);
                                else if (items.Key == "sellprice")
                                    data_zb.sellprice = Convert.ToInt32(items.Value);
                                else if (items.Key == "needlv")
                                    data_zb.needlv = Convert.ToInt32(items.Value);
                                else if (items.Key == "lv")
                                    data_zb.lv = Convert.ToInt32(items.Value);
                                else if (items.Key == "fumo")
                                    data_zb.fumo = Convert.ToInt32(items.Value);
                                else if (items.Key == "s1")
                                    data_zb.s1 = Convert.ToString(items.Value);
                                else if (items.Key == "s1v")
                                    data_zb.s1v = Convert.ToInt32(items.Value);
                                else if (items.Key == "s2")
                                    data_zb.s2 = Convert.ToString(items.Value);
                                else if (items.Key == "s2v")
                                    data_zb.s2v = Convert.ToInt32(items.Value);
                                else if (items.Key == "zbbagid")
                                    data_zb.zbbagid = Convert.ToInt32(items.Value);
                                else if (items.Key == "ss1")
                                    data_zb.skillStr[0] = Convert.ToString(items.Value);
                                else if (items.Key == "ss2")
                                    data_zb.skillStr[1] = Convert.ToString(items.Value);
                                else if (items.Key == "ss3")
                                    data_zb.skillStr[2] = Convert.ToString(items.Value);
                                else if (items.Key == "ss4")
                                    data_zb.skillStr[3] = Convert.ToString(items.Value);
                                else if (items.Key == "ss5")
                                    data_zb.skillStr[4] = Convert.ToString(items.Value);
                                else if (items.Key == "ss6")
                                    data_zb.skillStr[5] = Convert.ToString(items.Value);
                                else if (items.Key == "ss7")
                                    data_zb.skillStr[6] = Convert.ToString(items.Value);
                                else if (items.Key == "ss8")
                                    data_zb.skillStr[7] = Convert.ToString(items.Value);
                                else if (items.Key == "ss9")
                                    data_zb.skillStr[8] = Convert.ToString(items.Value);
                                else if (items.Key == "ss10")
                                    data_zb.skillStr[9] = Convert.ToString(items.Value);
                                else if (items.Key == "ss11")
                                    data_zb.skillStr[10] = Convert.ToString(items.Value);
                                else if (items.Key == "ss12")
                                    data_zb.skillStr[11] = Convert.ToString(items.Value);
                                else if (items.Key == "ss13")
                                    data_zb.skillStr[12] = Convert.ToString(items.Value);
                            }
                            // The piece is added after all of its keys are read, so each entry in
                            // zb matches one server item.
                            GameDataManager.gameData_fuben.jiangli.zb.Add(data_zb);
                        }
                    }
                
                }
                #endregion

                // The same panel lookup is used as in the failure branch. The dungeon panel gets
                // RefreshFuben(true), and only when it is missing does the battle panel get
                // RefreshFuben(). If neither panel exists, the parsed data is kept but nothing is
                // refreshed.
                if (uiRoot.transform.Find("Panel_ui_6_fuBen(Clone)") != null)
                    uiRoot.transform.Find("Panel_ui_6_fuBen(Clone)").GetComponent<Panel_ui_6_fuBen>().RefreshFuben(true);
                else if (uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)") != null)
                    uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)").GetComponent<Panel_ui_6_fuBen_Battle>().RefreshFuben();
            }
        }
    }

    //获取技能信息
    public static void Res_getskillsRes(Socket socket, Packet packet, params object[] args)
    {
        // The skill response follows the same pattern: the block is hidden first, and the list is
        // rebuilt only when a payload is present.
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            // Here "data" is itself the list of skills, not a dictionary holding a success flag.
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            List<object> jinengList = dic_all["data"] as List<object>;

            // The list is replaced as a whole, so skills the server no longer sends disappear.
            GameDataManager.gameData_getSkills = new List<GameData_getSkills>();
            for (int i = 0; i < jinengList.Count; i++)// 1
            {
                GameData_getSkills item = new GameData_getSkills();
                Dictionary<string, object> dic = jinengList[i] as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> entry in dic)// 2
                {
                    // The id key is upper-case "ID", and the buff key is "BuffSum", which is
                    // stored in buffSum.
                    if (entry.Key == "ID")
                        item.id = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "name")
                        item.name = Convert.ToString(entry.Value);
                    else if (entry.Key == "des")
                        item.des = Convert.ToString(entry.Value);
                    else if (entry.Key == "lv")
                        item.lv = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "tu")
                        item.tu = Convert.ToString(entry.Value);
                    else if (entry.Key == "BuffSum")
                        item.buffSum = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "addAttack")
                        item.addAttack = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "time")
                        item.time = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "mp")
                        item.mp = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "use")
                        item.use = Convert.ToBoolean(entry.Value);
                }
                // The skills stay in server order, and each dictionary gives exactly one
                // GameData_getSkills.
                GameDataManager.gameData_getSkills.Add(item);
            }
        }
        // Resetting the selection to -1 and calling ShowSkill both happen outside the args check,
        // so the skill view is shown even when no payload arrived and the previous skill list is
        // kept. Res_getjifenShopRes tests this same -1 value.
        GamePlay_Panel.currentIndex = -1;//selected skill
        uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowSkill();
    }

    //使用技能
    public static void Res_useskillRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> dicResult = args[0] as Dictionary<string, object>;
            dicResult = dicResult["data"] as Dictionary<string, object>;
            // success is read as an integer here, while Res_fubenRes reads a boolean. Only 1 and 0
            // are handled, and any other value leaves the skill panel untouched.
            int success = Convert.ToInt32(dicResult["success"]);
            if (success == 1)
            {
                // On success the skill panel only re-reads its order; the handler does not change
                // the stored skill data.
                uiRoot.transform.Find("Panel_ui_5_skill(Clone)").GetComponent<Panel_ui_5_skill>().RefreshSkillOrder();
            }
            else if (success == 0)
            {
                // On failure the server's "err" text is shown first, and then the order is
                // refreshed just as on success.
                string err = Convert.ToString(dicResult["err"]);
                uiRoot.transform.Find("Panel_ui_5_skill(Clone)").GetComponent<Panel_ui_5_skill>().ShowSkillErrInfo(err);
                uiRoot.transform.Find("Panel_ui_5_skill(Clone)").GetComponent<Panel_ui_5_skill>().RefreshSkillOrder();
            }
        }

    }


    //商省列表
    public static void Res_getShopRes(Socket socket, Packet packet, params object[] args)
    {
        // The normal shop list is rebuilt here, but it is not displayed until the honour shop
        // response arrives.
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            List<object> getShopList = dic_all["data"] as List<object>;

            // The normal shop is kept in gameData_getShop and the honour shop in
            // gameData_getjifenShop; both use GameData_shop entries with the same five keys.
            GameDataManager.gameData_getShop = new List<GameData_shop>();
            for (int i = 0; i < getShopList.Count; i++)// 1
            {
                GameData_shop init_data = new GameData_shop();
                Dictionary<string, object> dic = getShopList[i] as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> entry in dic)// 2
                {
                    if (entry.Key == "ID")
                        init_data.id = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "name")
                        init_data.name = Convert.ToString(entry.Value);
                    else if (entry.Key == "des")
                        init_data.des = Convert.ToString(entry.Value);
                    else if (entry.Key == "price")
                        init_data.price = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "tu")
                        init_data.tu = Convert.ToString(entry.Value);
                }
                GameDataManager.gameData_getShop.Add(init_data);
            }
        }

        // The honour shop is requested for the current user whether or not this response had a
        // payload. Its handler, Res_getjifenShopRes, is the one that calls ShowShop, so both lists
        // are filled before the shop is drawn.
        Order_getjifenShop(GameDataManager.GetUserId());
    }

    //荣誉商省列表
    public static void Res_getjifenShopRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            List<object> getjifenShopList = dic_all["data"] as List<object>;

            // The honour shop list is replaced on every response, in the same way as the normal
            // shop list.
            GameDataManager.gameData_getjifenShop = new List<GameData_shop>();
            for (int i = 0; i < getjifenShopList.Count; i++)// 1
            {
                GameData_shop init_data = new GameData_shop();
                Dictionary<string, object> dic = getjifenShopList[i] as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> entry in dic)// 2
                {
                    if (entry.Key == "ID")
                        init_data.id = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "name")
                        init_data.name = Convert.ToString(entry.Value);
                    else if (entry.Key == "des")
                        init_data.des = Convert.ToString(entry.Value);
                    else if (entry.Key == "price")
                        init_data.price = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "tu")
                        init_data.tu = Convert.ToString(entry.Value);
                }
                GameDataManager.gameData_getjifenShop.Add(init_data);
            }
        }
       

        // Each branch writes back the value it has just tested, so currentIndex leaves this block
        // with whatever it held before, and ShowShop runs for any value.
        if (GamePlay_Panel.currentIndex ==-1)
        {
            GamePlay_Panel.currentIndex = -1;
        }
        else if (GamePlay_Panel.currentIndex == -2)
        {
            GamePlay_Panel.currentIndex = -2;
        }
        // By this point gameData_getShop has been filled by Res_getShopRes and
        // gameData_getjifenShop by this handler, as long as both responses carried payloads.
        uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowShop();
    }


    //消耗品列表
    public static void Res_updatebag(Socket socket, Packet packet, params object[] args)
    {
        // The consumable bag is rebuilt from the "data" list; what happens next depends on which
        // panels are open.
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            List<object> bagList = dic_all["data"] as List<object>;

            // The bag list is replaced, so items used up on the server drop out of the local copy.
            GameDataManager.gameData_getbag = new List<GameData_bag>();
            for (int i = 0; i < bagList.Count; i++)// 1
            {
                GameData_bag item = new GameData_bag();
                Dictionary<string, object> dic = bagList[i] as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> entry in dic)// 2
                {
                    // Besides the shop-like fields, bag entries carry "num" (the stack count),
                    // "userid" and "map".
                    if (entry.Key == "ID")
                        item.id = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "num")
                        item.num = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "userid")
                        item.userid = Convert.ToString(entry.Value);
                    else if (entry.Key == "name")
                        item.name = Convert.ToString(entry.Value);
                    else if (entry.Key == "des")
                        item.des = Convert.ToString(entry.Value);
                    else if (entry.Key == "price")
                        item.price = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "map")
                        item.map = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "tu")
                        item.tu = Convert.ToString(entry.Value);
                }
                GameDataManager.gameData_getbag.Add(item);
            }
        }


        // When the gear panel is closed, the bag view is shown only if no active object named
        // Obj_zhuangbei is found in the scene; GameObject.Find searches the whole scene, not just
        // uiRoot. When the gear panel is open, consumables are not shown at all.
        if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") == null)//优化的关键点。打开“装备”界面时，不显示“消耗品”
        {
            if (GameObject.Find("Obj_zhuangbei") == null)
            {
                uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowPackage();
            }
        }
        else
        {
            // The gear detail child is looked up by name under the gear panel, so this branch
            // relies on that child existing.
            Panel_ui_4_gear panel_ui_4_gear = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>();
            GameObject gearDetail = panel_ui_4_gear.transform.Find("Panel_ui_4_gearDetail").gameObject;

            // Only when the detail view is inactive is the equipment bag requested again;
            // Res_getzbbagRes then handles the reply. With the detail open, nothing further
            // happens.
            if (!gearDetail.active)//即详情未打开，无影响
            {
                Order_getzbbag(GameDataManager.GetUserId());
            }
        }
    }

    //装备列表
    public static void Res_getzbbagRes(Socket socket, Packet packet, params object[] args)
    {
        // The equipment bag response fills one combined list and six per-slot lists, then either
        // refreshes the package panel or rebuilds the gear panel.
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            List<object> getzbbagList = dic_all["data"] as List<object>;

            // All seven lists are replaced together, so the per-slot lists and the combined list
            // always come from the same response.
            GameDataManager.gameData_getzbbagTotal = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_1 = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_2 = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_3 = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_4 = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_5 = new List<GameData_zbbag>();
            GameDataManager.gameData_getzbbag_6 = new List<GameData_zbbag>();
            for (int i = 0; i < getzbbagList.Count; i++)// 1
            {
                GameData_zbbag item = new GameData_zbbag();
                // As with reward equipment, skillStr has 13 slots filled from ss1 to ss13 at index
                // N-1, and missing keys leave null.
                item.skillStr = new string[13];
                Dictionary<string, object> dic = getzbbagList[i] as Dictionary<string, object>;
                foreach (KeyValuePair<string, object> entry in dic)// 2
                {
                    if (entry.Key == "userid")
                        item.userid = Convert.ToString(entry.Value);
                    else if (entry.Key == "type")
                        item.type = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "lv")
                        item.lv = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "fumo")
                        item.fumo = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "lock")
                        item.lockStatus = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "kong1")
                        item.kong1 = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "kong2")
                        item.kong2 = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "kong3")
                        item.kong3 = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "kongname1")
                        item.kongname1 = Convert.ToString(entry.Value);
                    else if (entry.Key == "kongname2")
                        item.kongname2 = Convert.ToString(entry.Value);
                    else if (entry.Key == "kongname3")
                        item.kongname3 = Convert.ToString(entry.Value);
                    else if (entry.Key == "name")
                        item.name = Convert.ToString(entry.Value);
                    else if (entry.Key == "buwei")
                        item.buwei = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "tu")
                        item.tu = Convert.ToString(entry.Value);
                    else if (entry.Key == "map")
                        item.map = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "rate")
                        item.rate = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "max")
                        item.max = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "min")
                        item.min = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "sellprice")
                        item.sellprice = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "needlv")
                        item.needlv = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "zbtypeid")
                        item.zbtypeid = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "zbbagid")
                        item.zbbagid = Convert.ToInt32(entry.Value);
                    else if (entry.Key == "ss1")
                        item.skillStr[0] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss2")
                        item.skillStr[1] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss3")
                        item.skillStr[2] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss4")
                        item.skillStr[3] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss5")
                        item.skillStr[4] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss6")
                        item.skillStr[5] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss7")
                        item.skillStr[6] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss8")
                        item.skillStr[7] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss9")
                        item.skillStr[8] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss10")
                        item.skillStr[9] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss11")
                        item.skillStr[10] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss12")
                        item.skillStr[11] = Convert.ToString(entry.Value);
                    else if (entry.Key == "ss13")
                        item.skillStr[12] = Convert.ToString(entry.Value);
                    else if (entry.Key == "pingfen")
                        item.pingfen = Convert.ToString(entry.Value);
                }

                // buwei values 1 to 6 pick the matching slot list. An item with any other buwei,
                // including a missing one that stays 0, goes only into gameData_getzbbagTotal.
                if (item.buwei == 1)
                    GameDataManager.gameData_getzbbag_1.Add(item);
                else if (item.buwei == 2)
                    GameDataManager.gameData_getzbbag_2.Add(item);
                else if (item.buwei == 3)
                    GameDataManager.gameData_getzbbag_3.Add(item);
                else if (item.buwei == 4)
                    GameDataManager.gameData_getzbbag_4.Add(item);
                else if (item.buwei == 5)
                    GameDataManager.gameData_getzbbag_5.Add(item);
                else if (item.buwei == 6)
                    GameDataManager.gameData_getzbbag_6.Add(item);

                // Every parsed item goes into the combined list, whatever its slot.
                GameDataManager.gameData_getzbbagTotal.Add(item);
            }
        }

        // showType is the zero-based index of the first non-empty slot list. Example: if slots 1
        // and 2 are empty and slot 3 has items, the loop breaks at i = 2 with showType = 2. If all
        // six are empty, it stays 0.
        int showType = 0;//显示装备的类型（1，2，3，4，5，6）
        for (int i = 0; i < 6; i++)//优化的关键点！默认进入哪个头像页面
        {
            // The null checks matter when args was empty: the lists are then not rebuilt and may
            // never have been created.
            if (i == 0 && GameDataManager.gameData_getzbbag_1 != null && GameDataManager.gameData_getzbbag_1.Count > 0)
            {
                showType = 0;
                break;
            }
            else if (i == 1 && GameDataManager.gameData_getzbbag_2 != null && GameDataManager.gameData_getzbbag_2.Count > 0)
            {
                showType = 1;
                break;
            }
            else if (i == 2 && GameDataManager.gameData_getzbbag_3 != null && GameDataManager.gameData_getzbbag_3.Count > 0)
            {
                showType = 2;
                break;
            }
            else if (i == 3 && GameDataManager.gameData_getzbbag_4 != null && GameDataManager.gameData_getzbbag_4.Count > 0)
            {
                showType = 3;
                break;
            }
            else if (i == 4 && GameDataManager.gameData_getzbbag_5 != null && GameDataManager.gameData_getzbbag_5.Count > 0)
            {
                showType = 4;
                break;
            }
            else if (i == 5 && GameDataManager.gameData_getzbbag_6 != null && GameDataManager.gameData_getzbbag_6.Count > 0)
            {
                showType = 5;
                break;
            }
        }
        

        // With the gear panel closed, the package panel's equipment view is refreshed on the
        // chosen tab, unless isScrollViewStay is true. In that case the view keeps its current
        // state and showType is not used.
        if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") == null)//优化的关键点！目前仅仅在这里修改了，应该还需要考虑其他地方也需要修改。目前仅仅解决合成后的问题。
        {
            if (!Panel_ui_3_package.isScrollViewStay)//即scrollView在“包裹”界面中重置为默认位置了
            {
                // This branch looks up the package panel by name and expects it to be present
                // under uiRoot.
                Panel_ui_3_package panel_ui_3_package = uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>();
                panel_ui_3_package.RefreshZhuangbeiUI(showType);
            }
        }
        else
        {
            // Unity's Destroy takes effect at the end of the frame, so the old gear panel is still
            // in the hierarchy during the call below. gearTypeIndex is a static field, so the tab
            // it holds is still readable after the panel is destroyed.
            Destroy(uiRoot.transform.Find("Panel_ui_4_gear(Clone)").gameObject);
            // The equipment tab is clicked again with the stored gearTypeIndex, so the gear view
            // comes back on the same slot type and shows the newly loaded lists.
            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickZhuangbeiTable(Panel_ui_4_gear.gearTypeIndex);
        }
    }


   
}
