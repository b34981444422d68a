/*
 * Handles server replies for gear, equipping, role status, currency top-ups, the player market,
 * the shops and a percent value. Each handler hides the server block, reads the first argument as
 * a string-keyed dictionary and stores what it parses in static GameDataManager fields. It then
 * either refreshes a panel found under uiRoot by its "(Clone)" name or sends a follow-up Order_*
 * request, whose reply arrives at another handler. GamePlay_Panel.currentIndex carries intent
 * across these request and reply pairs. For example, Res_getzbRes marks it and asks for role
 * status, and Res_updateroleinfo reads the mark to choose what to redraw.
 */
using System;
using BestHTTP.SocketIO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
public partial class GameWWWManager : MonoBehaviour {

    /// <summary>
    /// Rebuilds the gear list from the "data" array and then asks for role status. Each array
    /// element becomes one GameData_zbbag, filled key by key. Keys not listed below are ignored,
    /// and keys that are absent leave the field at its default (0, or null for strings). The role
    /// status request goes out even when no arguments came, and in that case the previous gear list
    /// is left untouched.
    /// </summary>
    public static void Res_getzbRes(Socket socket, Packet packet, params object[] args)
    {
        // Runs before any parsing, so the block is lifted even if a later lookup or conversion
        // throws.
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            List<object> items = (data["data"] as List<object>);
            // A new list replaces the old one instead of adding to it, so gear removed on the
            // server disappears here too.
            GameDataManager.gameData_getzb = new List<GameData_zbbag>();
            for (int i = 0; i < items.Count; i++)
            {
                GameData_zbbag item = new GameData_zbbag();
                // Thirteen slots match the keys "ss1" to "ss13". A slot whose key never arrives
                // stays null.
                item.skillStr = new string[13];
                // The key match is exact and case-sensitive, so "Id" or "LV" would fall through
                // every branch and be dropped.
                foreach (var d in items[i] as Dictionary<string, object>)
                {
                    if (d.Key == "ID")
                    {
                        // Convert.ToInt32 accepts the boxed long or double that the parser may
                        // produce. A double is rounded to the nearest integer, with halves going
                        // to even, so 2.5 becomes 2. A value above 2,147,483,647 throws
                        // OverflowException.
                        item.id = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "type")
                    {
                        item.type = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "lv")
                    {
                        item.lv = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "fumo")
                    {
                        item.fumo = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "kong1")
                    {
                        item.kong1 = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "kong2")
                    {
                        item.kong2 = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "kong3")
                    {
                        item.kong3 = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "kongname1")
                    {
                        item.kongname1 = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "kongname2")
                    {
                        item.kongname2 = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "kongname3")
                    {
                        item.kongname3 = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "name")
                    {
                        item.name = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "buwei")
                    {
                        item.buwei = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "tu")
                    {
                        item.tu = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "map")
                    {
                        item.map = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "rate")
                    {
                        item.rate = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "max")
                    {
                        item.max = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "min")
                    {
                        item.min = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "sellprice")
                    {
                        item.sellprice = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "needlv")
                    {
                        item.needlv = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "ss1")
                    {
                        // Each slot index is the key's suffix minus one, so "ss1" goes to
                        // skillStr[0] and "ss13" goes to skillStr[12].
                        item.skillStr[0] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss2")
                    {
                        item.skillStr[1] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss3")
                    {
                        item.skillStr[2] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss4")
                    {
                        item.skillStr[3] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss5")
                    {
                        item.skillStr[4] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss6")
                    {
                        item.skillStr[5] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss7")
                    {
                        item.skillStr[6] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss8")
                    {
                        item.skillStr[7] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss9")
                    {
                        item.skillStr[8] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss10")
                    {
                        item.skillStr[9] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss11")
                    {
                        item.skillStr[10] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss12")
                    {
                        item.skillStr[11] = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "ss13")
                    {
                        item.skillStr[12] = Convert.ToString(d.Value);
                    }

                }
                // Items are added in array order, so list positions follow the server's order.
                GameDataManager.gameData_getzb.Add(item);
            }
        }



        // Indexes -1001 to -1005 mark a pending gear-detail refresh and must survive this reply.
        // Res_updateroleinfo reads them after the role status request below returns. Any other
        // index becomes -99, which makes Res_updateroleinfo call ShowGear.
        if (GamePlay_Panel.currentIndex != -1001 && GamePlay_Panel.currentIndex != -1002 && GamePlay_Panel.currentIndex != -1003 && GamePlay_Panel.currentIndex != -1004 && GamePlay_Panel.currentIndex != -1005)
        {
            GamePlay_Panel.currentIndex = -99;
        }

       
        // The mark set just above must already be in place here, because the reply to this request
        // reads currentIndex.
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
    }

   
    /// <summary>
    /// Handles the equip reply. A success code of 1 shows nothing. A code of 0 shows the top-level
    /// "err" text. Any code, including values other than 0 and 1, is then passed to the package
    /// panel's Res_zhuangbei, so that panel decides how to redraw.
    /// </summary>
    public static void Res_chuanRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {

            }
            else if (success == 0)
            {
                // Here "err" sits at the top level of the reply, whereas Res_tuoRes reads it from
                // inside "data".
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));

            }

            uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().Res_zhuangbei(success);
        }
    }




    /// <summary>
    /// Handles the unequip reply. A failure shows the "err" nested under "data". In every case the
    /// gear list is requested again, and that reply goes through Res_getzbRes and then the role
    /// status request.
    /// </summary>
    public static void Res_tuoRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {

            }
            else if (success == 0)
            {
                GamePlay_Panel.ShowPopInfo(Convert.ToString((data["data"] as Dictionary<string, object>)["err"]));
            }
        }
        // This sits outside the argument check, so the gear list is refreshed even when the reply
        // carried nothing.
        GameWWWManager.Order_getzb(GameDataManager.GetUserId());
    }












    /// <summary>
    /// Replaces the stored role status with a fresh object built from "data", then redraws exactly
    /// one screen. The else-if chain stops at the first panel it finds, in this order: gear, then
    /// the gear-button mark (-99) when no package is open, auction, shop, tiejiangpu, reward,
    /// Battle, fuBen, package, PVP, chouJiang, kuang, boss and kuaqu. While the gear panel is open,
    /// no later panel in the chain is refreshed.
    /// </summary>
    public static void Res_updateroleinfo(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> roleStatus = (data["data"] as Dictionary<string, object>);
            // Every key is read with the dictionary indexer, so a missing key throws
            // KeyNotFoundException and the role status is left as a half-filled new object.
            GameDataManager.gameData_getrolestatus = new GameData_getrolestatus();
            GameDataManager.gameData_getrolestatus.id = Convert.ToInt32(roleStatus["ID"]);
            GameDataManager.gameData_getrolestatus.userid = Convert.ToString(roleStatus["userid"]);
            // Experience, the currencies and the other counters use Convert.ToInt64, so values
            // above the Int32 limit do not overflow. The ID, lv and zhiye use Convert.ToInt32 and
            // would throw above 2,147,483,647.
            GameDataManager.gameData_getrolestatus.exp = Convert.ToInt64(roleStatus["exp"]);
            GameDataManager.gameData_getrolestatus.lv = Convert.ToInt32(roleStatus["lv"]);
            GameDataManager.gameData_getrolestatus.name = Convert.ToString(roleStatus["name"]);
            GameDataManager.gameData_getrolestatus.coin = Convert.ToInt64(roleStatus["coin"]);
            GameDataManager.gameData_getrolestatus.diamond = Convert.ToInt64(roleStatus["diamond"]);
            GameDataManager.gameData_getrolestatus.points = Convert.ToInt64(roleStatus["points"]);
            GameDataManager.gameData_getrolestatus.leichong = Convert.ToInt64(roleStatus["leichong"]);
            GameDataManager.gameData_getrolestatus.zhanli = Convert.ToInt64(roleStatus["zhanli"]);
            GameDataManager.gameData_getrolestatus.tili = Convert.ToInt64(roleStatus["tili"]);
            GameDataManager.gameData_getrolestatus.guizu = Convert.ToInt64(roleStatus["guizu"]);
            // These stat fields are kept as strings exactly as sent, with no numeric parsing here.
            GameDataManager.gameData_getrolestatus.wulis = Convert.ToString(roleStatus["wulis"]);
            GameDataManager.gameData_getrolestatus.minjies = Convert.ToString(roleStatus["minjies"]);
            GameDataManager.gameData_getrolestatus.dinglis = Convert.ToString(roleStatus["dinglis"]);
            GameDataManager.gameData_getrolestatus.tizhis = Convert.ToString(roleStatus["tizhis"]);
            GameDataManager.gameData_getrolestatus.gongjis = Convert.ToString(roleStatus["gongjis"]);
            GameDataManager.gameData_getrolestatus.mingzhongs = Convert.ToString(roleStatus["mingzhongs"]);
            GameDataManager.gameData_getrolestatus.qixues = Convert.ToString(roleStatus["qixues"]);
            GameDataManager.gameData_getrolestatus.fangyus = Convert.ToString(roleStatus["fangyus"]);
            GameDataManager.gameData_getrolestatus.shanbis = Convert.ToString(roleStatus["shanbis"]);
            GameDataManager.gameData_getrolestatus.baojis = Convert.ToString(roleStatus["baojis"]);
            GameDataManager.gameData_getrolestatus.jianrens = Convert.ToString(roleStatus["jianrens"]);
            GameDataManager.gameData_getrolestatus.falis = Convert.ToString(roleStatus["falis"]);

            GameDataManager.gameData_getrolestatus.zhiye = Convert.ToInt32(roleStatus["zhiye"]);

        }
        // RefreshRoleStatus and SetInfo run first in every case. Only then does a pending mark
        // from -1001 to -1005 open one detail view. -1001 and -1002 open fumo with arguments 0 and
        // 1, -1003 opens chongzhu, -1004 opens duanzao and -1005 opens qianghua.
        if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
        {

            uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshRoleStatus();
            uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().SetInfo();
            if (GamePlay_Panel.currentIndex == -1001)
            {
                // Putting the index back to 3 clears the mark, so a later role status reply does
                // not open the same detail view again.
                GamePlay_Panel.currentIndex = 3;
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshInfo_chosenGear_detail_3_fumo(0);
            }

            else if (GamePlay_Panel.currentIndex == -1002)
            {
                GamePlay_Panel.currentIndex = 3;
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshInfo_chosenGear_detail_3_fumo(1);
            }
            else if (GamePlay_Panel.currentIndex == -1003)
            {
                GamePlay_Panel.currentIndex = 3;
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshInfo_chosenGear_detail_2_chongzhu();
            }
            else if (GamePlay_Panel.currentIndex == -1004)
            {
                GamePlay_Panel.currentIndex = 3;
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshInfo_chosenGear_detail_1_duanzao();
            }
            else if (GamePlay_Panel.currentIndex == -1005)
            {             
                GamePlay_Panel.currentIndex = 3;
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshInfo_chosenGear_detail_4_qianghua();
            }

        }
        // The gear button's mark opens the gear screen from whichever screen is open; the package
        // decides by getRoleStatusReason, which its equipment tab sets to 0 and the gear button to 1.
        else if (GamePlay_Panel.currentIndex == -99 && uiRoot.transform.Find("Panel_ui_3_package(Clone)") == null)
        {
            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowGear();
        }
        else if (uiRoot.transform.Find("Panel_ui_7_auction(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_7_auction(Clone)").GetComponent<Panel_ui_7_auction>().RefreshRoleStatus();
        }
        else if (uiRoot.transform.Find("Panel_ui_8_shop(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_8_shop(Clone)").GetComponent<Panel_ui_8_shop>().RefreshRoleStatus();
        }
        else if (uiRoot.transform.Find("Panel_ui_1_tiejiangpu(Clone)") != null)
        {
            // The tiejiangpu screen is redrawn only when the index is -1 or -2, which are the
            // values that the market and shop handlers in this class set. Both branches make the
            // same call. Any other index leaves the screen as it is.
            if (GamePlay_Panel.currentIndex == -1)
            {
                uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowTiejiangpuInfo();
            }
            else if (GamePlay_Panel.currentIndex == -2)
            {
                uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowTiejiangpuInfo();
            }
        }

        else if (uiRoot.transform.Find("Panel_ui_10_reward(Clone)") != null)
        {

        }
        else if (uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshRoleStatus();

        }
        else if (uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)").GetComponent<Panel_ui_6_fuBen_Battle>().RefreshExpBar();
        }
        else if (uiRoot.transform.Find("Panel_ui_3_package(Clone)") != null)
        {
            // A package opened by its equipment tab (reason 0) is not redrawn here.
            if (Panel_ui_3_package.getRoleStatusReason == 1)
            {
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_5_chuandai();
            }
        }
        else if (uiRoot.transform.Find("Panel_ui_11_PVP(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_11_PVP(Clone)").GetComponent<Panel_ui_11_PVP>().RefreshExpBar();
        }
        else if (uiRoot.transform.Find("Panel_ui_12_chouJiang(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_12_chouJiang(Clone)").GetComponent<Panel_ui_12_chouJiang>().RefreshChouJiangInfo();
        }
        else if (uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)").GetComponent<Panel_ui_14_kuangBattle>().RefreshRoleStatus();
        }
        else if (uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)").GetComponent<Panel_ui_18_bossBattle>().RefreshRoleStatus();
        }
        else if (uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)") != null)
        {
            uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)").GetComponent<Panel_ui_19_kuaquBattle>().RefreshExpBar();
        }


    }





    /// <summary>
    /// Handles the top-up reply. Unlike the role status chain, every open panel is notified on its
    /// own, not only the first one found. The tiejiangpu panel receives success == 1 for any code,
    /// so it gets false for every code except 1. The shop, auction and gear panels are told only on
    /// 1 or 0. Any other code reaches them not at all.
    /// </summary>
    public static void Res_chongzhiRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(data["success"]);
            if (uiRoot.transform.Find("Panel_ui_1_tiejiangpu(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_1_tiejiangpu(Clone)").GetComponent<Panel_ui_1_tiejiangpu>().Res_chongchi(success == 1);
            }
            if (success == 1)
            {
                if (uiRoot.transform.Find("Panel_ui_8_shop(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_8_shop(Clone)").GetComponent<Panel_ui_8_shop>().Res_chongchi(true);
                }
                if (uiRoot.transform.Find("Panel_ui_7_auction(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_7_auction(Clone)").GetComponent<Panel_ui_7_auction>().Res_chongchi(true);
                }
                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().Res_chongchi(true);
                }
                // A successful top-up asks for role status again, so the new currency totals reach
                // the screens through Res_updateroleinfo.
                GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                if (uiRoot.transform.Find("Panel_ui_8_shop(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_8_shop(Clone)").GetComponent<Panel_ui_8_shop>().Res_chongchi(false);
                }
                if (uiRoot.transform.Find("Panel_ui_7_auction(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_7_auction(Clone)").GetComponent<Panel_ui_7_auction>().Res_chongchi(false);
                }

                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().Res_chongchi(false);
                }
            }
        }
    }







    /// <summary>
    /// Handles a market listing reply and routes it by the reply's "userid". An empty userid means
    /// the full market: the list is stored as the total and the player's own listings are
    /// requested. Any other value means the player's own listings: that list is stored, the index
    /// is adjusted and the auction screen opens. The list is rebuilt each time, and keys not
    /// matched below are ignored.
    /// </summary>
    public static void Res_getmarketRes(Socket socket, Packet packet, params object[] args)
    {
        // Both values are set before the argument check. With no arguments, isMe stays false, so
        // an empty list replaces the total list and the own-listing request still goes out.
        Boolean isMe = false;
        List<GameData_market> subData = new List<GameData_market>();
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            List<object> items = data["data"] as List<object>;
            // The "as string" cast yields null for a null or non-string value, and null == "" is
            // false. Such replies are therefore treated as the player's own list. Only an actual
            // empty string selects the total market.
            if ((data["userid"] as string == ""))
            {
                isMe = false;
            }
            else
            {
                isMe = true;
            }

            for (int i = 0; i < items.Count; i++)
            {
                GameData_market item = new GameData_market();
                foreach (var d in (items[i] as Dictionary<string, object>))
                {


                    if (d.Key == "ID")
                    {
                        item.id = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "name")
                    {
                        item.name = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "des")
                    {
                        item.des = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "total")
                    {
                        // The server key "total" is stored in totalPrice.
                        item.totalPrice = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "price")
                    {
                        item.price = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "tu")
                    {
                        item.tu = Convert.ToString(d.Value);
                    }
                    else if (d.Key == "mID")
                    {
                        item.mId = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "num")
                    {
                        item.num = Convert.ToInt32(d.Value);
                    }
                    else if (d.Key == "itemid")
                    {
                        item.itemid = Convert.ToInt32(d.Value);
                    }
                }
                subData.Add(item);

            }
        }
        if (isMe)
        {
            GameDataManager.gameData_getmarket_me = new List<GameData_market>();
            // The stored list is the subData object built above, so the static field and this
            // local refer to the same list.
            GameDataManager.gameData_getmarket_me = subData;

            // A value of -2 is kept. Any index of 0 or more becomes -1, so 3 becomes -1. Other
            // negative values such as -1, -99 or -1001 pass through unchanged. The auction screen
            // then opens in every case.
            if (GamePlay_Panel.currentIndex == -2)
            {
                GamePlay_Panel.currentIndex = -2;
            }
            else if (GamePlay_Panel.currentIndex >= 0)
            {
                GamePlay_Panel.currentIndex = -1;
            }

            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowAuction();
        }
        else
        {
            GameDataManager.gameData_getmarket_total = new List<GameData_market>();
            GameDataManager.gameData_getmarket_total = subData;
            // Sends the player's id, so the next market reply is the player's own list. It reaches
            // the branch above only if its "userid" is not empty.
            Order_getmarket(GameDataManager.GetUserId());
        }
    }

    /// <summary>
    /// Handles the purchase reply from the market. The stored purchase record is reset to an empty
    /// object first, so a failed or empty reply never leaves the previous purchase in place. The
    /// success flag is read from inside "data". Codes other than 1 and 0 change nothing else.
    /// </summary>
    public static void Res_buymarketRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        GameDataManager.gameData_buymarket = new GameData_market();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> item = data["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(item["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_buymarket.mId = Convert.ToInt32(item["mID"]);
                GameDataManager.gameData_buymarket.num = Convert.ToInt32(item["num"]);
                GamePlay_Panel.ShowPopInfo("购买成功");
                // The refresh starts from an empty id. When the reply's userid is empty,
                // Res_getmarketRes stores the full market and then requests the player's own
                // listings, so both lists are reloaded before the auction screen opens again.
                Order_getmarket("");
            }
            else if (success == 0)
            {
                GameDataManager.gameData_buymarket.err = Convert.ToString(item["err"]);
                GamePlay_Panel.ShowPopInfo(GameDataManager.gameData_buymarket.err);

            }
        }
    }

    /// <summary>
    /// Handles the listing reply for putting an item up for sale. Only a success code of 1 is
    /// handled. A failure shows no message and leaves the freshly reset record empty. On success,
    /// the index becomes -1 and the bag is requested again, because the listed item has left it.
    /// </summary>
    public static void Res_shangjiaRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        GameDataManager.gameData_buymarket_shangjia = new GameData_market_shangjia();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> item = data["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(item["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_buymarket_shangjia.num = Convert.ToInt32(item["num"]);
                GameDataManager.gameData_buymarket_shangjia.userid = Convert.ToString(item["userid"]);
                GameDataManager.gameData_buymarket_shangjia.itemid = Convert.ToInt32(item["itemid"]);
                GameDataManager.gameData_buymarket_shangjia.success = Convert.ToInt32(item["success"]);
                GamePlay_Panel.ShowPopInfo("上架成功");
                // -1 is one of the two values that Res_updateroleinfo accepts for redrawing the
                // tiejiangpu screen, and Res_getmarketRes leaves it unchanged because it is
                // negative.
                GamePlay_Panel.currentIndex = -1;
                Order_getbag(GameDataManager.GetUserId());
            }
        }
    }

    /// <summary>
    /// Handles the reply for taking a listing down. As with listing, only success is handled and
    /// failures stay silent. On success, the player's own listings are requested, and that reply
    /// then opens the auction screen.
    /// </summary>
    public static void Res_xiajiaRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        GameDataManager.gameData_buymarket_xiajia = new GameData_market_xiajia();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> item = data["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(item["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_buymarket_xiajia.mID = Convert.ToInt32(item["mID"]);
                GameDataManager.gameData_buymarket_xiajia.num = Convert.ToInt32(item["num"]);
                GameDataManager.gameData_buymarket_xiajia.userid = Convert.ToString(item["userid"]);
                GameDataManager.gameData_buymarket_xiajia.ID = Convert.ToInt32(item["ID"]);
                GameDataManager.gameData_buymarket_xiajia.success = Convert.ToInt32(item["success"]);
                GamePlay_Panel.ShowPopInfo("下架成功");
                // -2 is the one index that Res_getmarketRes keeps explicitly, so it survives the
                // market reload that follows.
                GamePlay_Panel.currentIndex = -2;
                Order_getmarket(GameDataManager.GetUserId());
            }
        }
    }


    /// <summary>
    /// Handles a purchase from the regular shop. Success stores the returned id, count and total
    /// price, sets the index to -1 and reloads the shop. A code of 0 shows the server's "err" text.
    /// The jifen handler below differs only in the record it fills and in using -2.
    /// </summary>
    public static void Res_buyItemRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        GameDataManager.gameData_getShop_buyItem = new GameData_shop_buyItem();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> item = data["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(item["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_getShop_buyItem.itemid = Convert.ToInt32(item["itemid"]);
                GameDataManager.gameData_getShop_buyItem.buyNum = Convert.ToInt32(item["buyNum"]);
                GameDataManager.gameData_getShop_buyItem.totalPrice = Convert.ToInt32(item["totalPrice"]);
                GameDataManager.gameData_getShop_buyItem.success = Convert.ToInt32(item["success"]);
                
                GamePlay_Panel.ShowPopInfo("购买成功");
                GamePlay_Panel.currentIndex = -1;
                // Both shop handlers call the same shop reload, so the index set just before it is
                // what tells the two purchase paths apart afterwards.
                Order_getShop(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                GamePlay_Panel.ShowPopInfo(Convert.ToString(item["err"]) );
            }
        }
    }

    /// <summary>
    /// Handles a purchase from the jifen shop. It follows the same steps as Res_buyItemRes, but
    /// stores into its own record and sets the index to -2.
    /// </summary>
    public static void Res_buyItemjifenRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        GameDataManager.gameData_getjifenShop_buyItemjifen = new GameData_shop_buyItem();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            Dictionary<string, object> item = data["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(item["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_getjifenShop_buyItemjifen.itemid = Convert.ToInt32(item["itemid"]);
                GameDataManager.gameData_getjifenShop_buyItemjifen.buyNum = Convert.ToInt32(item["buyNum"]);
                GameDataManager.gameData_getjifenShop_buyItemjifen.totalPrice = Convert.ToInt32(item["totalPrice"]);
                GameDataManager.gameData_getjifenShop_buyItemjifen.success = Convert.ToInt32(item["success"]);
                GamePlay_Panel.ShowPopInfo("购买成功");
                GamePlay_Panel.currentIndex = -2;
                Order_getShop(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                GamePlay_Panel.ShowPopInfo(Convert.ToString(item["err"]));
            }
        }
    }








    /// <summary>
    /// Stores a whole-number value from "data" and redraws the experience bar of the first battle
    /// panel found. The order is Battle, fuBen, PVP, kuaqu, then boss. With no arguments, nothing
    /// is stored or redrawn.
    /// </summary>
    public static void Res_getpercentRes(Socket socket, Packet packet, params object[] args)
    {
        HideServerBlock();
        if (args != null && args.Length > 0)
        {
            Dictionary<string, object> data = args[0] as Dictionary<string, object>;
            // The value goes through a string before int.Parse, so 42 sent as a number or as "42"
            // both give 42. A fractional value such as 12.5 becomes "12.5", which int.Parse
            // rejects with a FormatException.
            GameDataManager.gameData_getpercent = int.Parse(Convert.ToString(data["data"]));

            if (uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshExpBar();
            }
            else if (uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_6_fuBen_Battle(Clone)").GetComponent<Panel_ui_6_fuBen_Battle>().RefreshExpBar();
            }
            else if (uiRoot.transform.Find("Panel_ui_11_PVP(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_11_PVP(Clone)").GetComponent<Panel_ui_11_PVP>().RefreshExpBar();
            }
            else if (uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)").GetComponent<Panel_ui_19_kuaquBattle>().RefreshExpBar();
            }
            else if (uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)") != null)
            {
                // For the boss panel this reply calls RefreshExpBar, while Res_updateroleinfo
                // calls RefreshRoleStatus on it. This chain also checks kuaqu before boss, the
                // reverse of the role status chain.
                uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)").GetComponent<Panel_ui_18_bossBattle>().RefreshExpBar();
            }

        }
    }
}
