/*
 * Turns Socket.IO replies about buying and drawing equipment, the combat and level rankings,
 * missions and scrolling news into GameDataManager state and panel updates. Each handler first
 * calls HideServerBlock and then, only if args carries a payload, reads it as string-keyed
 * dictionaries and lists, converting each field with Convert. Several handlers start the next
 * request themselves: a successful purchase or draw asks for role status, the combat ranking reply
 * asks for the level ranking and only that reply opens the leaderboard, and a completed mission
 * asks for the mission list again. GamePlay_Panel.currentIndex is shared between these handlers.
 * The mission completion handler sets it to -1, so the following mission list reply shows the
 * completion notice and then sets it to 9.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public partial class GameWWWManager : MonoBehaviour {
	
    // 购买转职装备
    static public void Res_buyzbjifenRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {
        // Runs before the payload is checked, so the block is removed even when args is null or
        // empty.
        HideServerBlock();

        // The stored purchase result is replaced right away, before args is checked, so an empty
        // reply or a failed purchase leaves a fresh object rather than the previous purchase. The
        // skill array is sized for the 13 keys ss1 to ss13 that are filled below.
        GameDataManager.gameData_buyzbjifen = new GameData_buyzb();
        GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr = new string[13];

        if (args != null && args.Length > 0)
        {
            // The purchase payload sits under the reply's data key, and success is read from
            // inside data. The draw reply below is laid out differently.
            Dictionary<string, object> recvData = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;

            // Only 1 and 0 are handled. Any other success value matches neither branch and leaves
            // the fresh, unfilled object in place without showing any message.
            int success = Convert.ToInt32(recvData["success"]);
            if (success == 1)
            {
                // zbbagid, price and success come from data itself, while the item's own fields
                // come from the nested zb dictionary. The dictionary indexer is used directly, so
                // a missing key throws KeyNotFoundException and stops filling the remaining
                // fields.
                GameDataManager.gameData_buyzbjifen.zbbagid = Convert.ToInt32(recvData["zbbagid"]);
                GameDataManager.gameData_buyzbjifen.price = Convert.ToInt32(recvData["price"]);
                GameDataManager.gameData_buyzbjifen.success = Convert.ToInt32(recvData["success"]);

                Dictionary<string, object> zbData = recvData["zb"] as Dictionary<string, object>;
                GameDataManager.gameData_buyzbjifen.zhuangbei.ID = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.price = Convert.ToInt32(zbData["price"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.type = Convert.ToInt32(zbData["type"]);
                // Keys ss1 to ss13 map to skillStr[0] to skillStr[12]; for example, ss10 lands in
                // skillStr[9].
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_buyzbjifen.zhuangbei.skillStr[12] = Convert.ToString(zbData["ss13"]);

                GamePlay_Panel.ShowPopInfo("购买成功");
                // -2 is neither >= 0 nor -1. A mission list reply that arrives while this value is
                // set therefore triggers neither ShowReward nor the completion notice in
                // Res_getmissionsRes.
                GamePlay_Panel.currentIndex = -2;

                // Role status is requested again only on success, after the popup and the index
                // change.
                Order_getrolestatus(GameDataManager.GetUserId());
            }
            else if(success == 0)
            {
                // On failure the server's err text is shown as it is, and no field of
                // gameData_buyzbjifen is filled.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(recvData["err"]));
            }
        }
    }

    // 抽转职装备
    static public void Res_chouzbRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {

        HideServerBlock();

        // The draw result and its nested item are recreated before args is checked, so the
        // previous draw is discarded even when this reply fails. skillStr again holds the 13 ss
        // keys.
        GameDataManager.gameData_chouzb = new GameData_chouzb();
        GameDataManager.gameData_chouzb.jiangli_zb = new GameData_chouzb_zb();
        GameDataManager.gameData_chouzb.jiangli_zb.skillStr = new string[13];

        if (args != null && args.Length > 0) {
            // Here args[0] is the whole reply. success sits at its top level and the item is under
            // data.jiangli_zb, whereas the purchase reply keeps success inside data.
            Dictionary<string, object> recvData = args[0] as Dictionary<string, object>;

            int success = Convert.ToInt32(recvData["success"]);
            if (success == 1) {
                // Besides the skills, the drawn item carries descriptive fields that the purchase
                // reply does not read: name, buwei, tu, needlv, sellprice, map and story.
                Dictionary<string, object> dataDict = recvData["data"] as Dictionary<string, object>;
                Dictionary<string, object> zbData = dataDict["jiangli_zb"] as Dictionary<string, object>;
                GameDataManager.gameData_chouzb.jiangli_zb.ID = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_chouzb.jiangli_zb.type = Convert.ToInt32(zbData["type"]);
                GameDataManager.gameData_chouzb.jiangli_zb.zbbagid = Convert.ToInt32(zbData["zbbagid"]);
                GameDataManager.gameData_chouzb.jiangli_zb.name = Convert.ToString(zbData["name"]);
                GameDataManager.gameData_chouzb.jiangli_zb.buwei = Convert.ToInt32(zbData["buwei"]);
                GameDataManager.gameData_chouzb.jiangli_zb.tu = Convert.ToString(zbData["tu"]);
                GameDataManager.gameData_chouzb.jiangli_zb.needlv = Convert.ToInt32(zbData["needlv"]);
                GameDataManager.gameData_chouzb.jiangli_zb.sellprice = Convert.ToInt32(zbData["sellprice"]);
                GameDataManager.gameData_chouzb.jiangli_zb.map = Convert.ToInt32(zbData["map"]);
                GameDataManager.gameData_chouzb.jiangli_zb.story = Convert.ToString(zbData["story"]);
                // Uses the same mapping as the purchase handler, ss1 to ss13 into indexes 0 to 12.
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_chouzb.jiangli_zb.skillStr[12] = Convert.ToString(zbData["ss13"]);

                // success is written only after every item field has converted without throwing,
                // so a stored value of 1 means the whole item was read.
                GameDataManager.gameData_chouzb.success = success;

                // A successful draw shows no popup; only role status is refreshed.
                Order_getrolestatus(GameDataManager.GetUserId());
            }
            else if(success == 0)
            {
                // A failed draw shows err, which is read from the top level of the reply next to
                // success.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(recvData["err"]));
            }
        }
    }

    // 排行榜斗技榜
    static public void Res_rankpkRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {

        HideServerBlock();

        if (args != null && args.Length > 0) {
            // The combat ranking arrives as a list under data. An element that is not a dictionary
            // becomes null here and is skipped by the null check below.
            List<object> recvData = (args[0] as Dictionary<string, object>)["data"] as List<object>;

            // The ranking is rebuilt inside the args check, so, unlike the equipment handlers, an
            // empty reply leaves the previous ranking untouched.
            GameDataManager.gameData_rankpk = new GameData_rank();
            GameDataManager.gameData_rankpk.player = new List<GameData_rank_player>();

            for (int index = 0; index < recvData.Count; ++index) {
                Dictionary<string, object> data = recvData[index] as Dictionary<string, object>;
                GameData_rank_player newdata = new GameData_rank_player();
                // Each player has six equipment slots, indexed by buwei - 1. Every slot gets its
                // own 13-entry skillStr, so a slot the reply never fills still has an array of
                // null strings.
                newdata.zb = new GameData_zbbag[6];
                for (int i = 0; i < newdata.zb.Length; ++i) {
                    newdata.zb[i].skillStr = new string[13];
                }
                // name starts empty so that an entry without a name key can be recognised and
                // dropped after parsing.
                newdata.name = "";
                if (data != null) {
                    // Keys are matched one at a time and unknown keys are ignored, so key order
                    // does not matter. exp, coin, diamond, points and zhanli are read as 64-bit
                    // values; the other numeric fields are read as int.
                    foreach (KeyValuePair<string, object> pair in data) {
                        if (pair.Key == "ID") {
                            newdata.ID = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "exp") {
                            newdata.exp = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "lv") {
                            newdata.lv = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "name") {
                            newdata.name = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "coin") {
                            newdata.coin = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "diamond") {
                            newdata.diamond = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "points") {
                            newdata.points = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "leichong") {
                            newdata.leichong = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "zhanli") {
                            newdata.zhanli = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "pass") {
                            // pass and the attribute fields from wulis to falis are kept as
                            // strings. Convert.ToString turns a null value into an empty string.
                            newdata.pass = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "wulis") {
                            newdata.wulis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "minjies") {
                            newdata.minjies = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "dinglis") {
                            newdata.dinglis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "tizhis") {
                            newdata.tizhis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "gongjis") {
                            newdata.gongjis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "mingzhongs") {
                            newdata.mingzhongs = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "qixues") {
                            newdata.qixues = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "fangyus") {
                            newdata.fangyus = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "shanbis") {
                            newdata.shanbis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "baojis") {
                            newdata.baojis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "jianrens") {
                            newdata.jianrens = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "falis") {
                            newdata.falis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "zhiye") {
                            newdata.zhiye = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "zb") {
                            // zb is a list of item dictionaries. An element that is not a
                            // dictionary is skipped, and its slot keeps the array set up above.
                            List<object> zbData = pair.Value as List<object>;
                            for (int zbIndex = 0; zbIndex < zbData.Count; ++zbIndex) {
                                Dictionary<string, object> zb = zbData[zbIndex] as Dictionary<string, object>;
                                GameData_zbbag zbDATA = new GameData_zbbag();
                                // Each parsed item gets its own 13-entry skillStr, which replaces
                                // the slot's initial array when the item is stored.
                                zbDATA.skillStr = new string[13];
                                if (zb != null) {
                                    foreach (KeyValuePair<string, object> pairzb in zb) {
                                        // buwei decides which slot the item goes into once all of
                                        // its keys have been read.
                                        if (pairzb.Key == "buwei") {
                                            zbDATA.buwei = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "type") {
                                            zbDATA.type = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "lv") {
                                            zbDATA.lv = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "fumo") {
                                            zbDATA.fumo = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "name") {
                                            zbDATA.name = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "tu") {
                                            zbDATA.tu = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "map") {
                                            zbDATA.map = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "rate") {
                                            zbDATA.rate = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "max") {
                                            zbDATA.max = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "min") {
                                            zbDATA.min = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "sellprice") {
                                            zbDATA.sellprice = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "needlv") {
                                            zbDATA.needlv = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "zbtypeid") {
                                            zbDATA.zbtypeid = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "zbbagid") {
                                            zbDATA.zbbagid = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong1") {
                                            zbDATA.kong1 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong2") {
                                            zbDATA.kong2 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong3") {
                                            zbDATA.kong3 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kongname1") {
                                            zbDATA.kongname1 = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kongname2") {
                                            zbDATA.kongname2 = Convert.ToString(pairzb.Value);

                                        }
                                        else if (pairzb.Key == "kongname3") {
                                            zbDATA.kongname3 = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss1") {
                                            // ss1 to ss13 fill skillStr[0] to skillStr[12]; for
                                            // example, ss13 goes to index 12.
                                            zbDATA.skillStr[0] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss2") {
                                            zbDATA.skillStr[1] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss3") {
                                            zbDATA.skillStr[2] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss4") {
                                            zbDATA.skillStr[3] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss5") {
                                            zbDATA.skillStr[4] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss6") {
                                            zbDATA.skillStr[5] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss7") {
                                            zbDATA.skillStr[6] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss8") {
                                            zbDATA.skillStr[7] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss9") {
                                            zbDATA.skillStr[8] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss10") {
                                            zbDATA.skillStr[9] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss11") {
                                            zbDATA.skillStr[10] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss12") {
                                            zbDATA.skillStr[11] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss13") {
                                            zbDATA.skillStr[12] = Convert.ToString(pairzb.Value);
                                        }

                                    }
                                    // Items are placed by buwei, not by their order in the list:
                                    // buwei 1 goes to zb[0] and buwei 6 to zb[5]. A buwei outside
                                    // 1..6 throws IndexOutOfRangeException, and when two items
                                    // share a buwei the later one stays in the slot.
                                    newdata.zb[zbDATA.buwei - 1] = zbDATA;
                                }
                            }
                        }
                    }
                    // An entry whose name is missing, empty or null is dropped together with all
                    // of its parsed data, including its equipment.
                    if (newdata.name != null && newdata.name != "") {
                        GameDataManager.gameData_rankpk.player.Add(newdata);
                        // playerIndex is the position of the entry just added, which is always the
                        // last one in the list.
                        int playerIndex = GameDataManager.gameData_rankpk.player.Count - 1;
                        // For each of the six slots, the 13 skill strings are copied to tmpStr,
                        // the stored slot is set to newdata.zb[i], and the strings are then
                        // written back into that slot's skillStr.
                        for (int i = 0; i < 6; i++) {
                            string[] tmpStr = new string[13];
                            for (int iStr = 0; iStr < 13; iStr++) {
                                tmpStr[iStr] = newdata.zb[i].skillStr[iStr];
                            }
                            GameDataManager.gameData_rankpk.player[playerIndex].zb[i].skillStr = new string[13];
                            GameDataManager.gameData_rankpk.player[playerIndex].zb[i] = newdata.zb[i];
                            for (int iStr = 0; iStr < 13; iStr++) {
                                GameDataManager.gameData_rankpk.player[playerIndex].zb[i].skillStr[iStr] = tmpStr[iStr];
                            }
                        }
                    }
                }
            }
            // The level ranking is requested only after the combat ranking has been stored, and
            // only when args was non-empty. Because the leaderboard is opened by the level ranking
            // reply, both lists are rebuilt before it appears.
            Order_ranklv(GameDataManager.GetUserId());
        }
    }

    // 排行榜等级榜
    static public void Res_ranklvRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {

        HideServerBlock();

        if (args != null && args.Length > 0) {
            List<object> recvData = (args[0] as Dictionary<string, object>)["data"] as List<object>;

            // Parsing below follows the combat ranking handler key for key. Only the target,
            // gameData_ranklv, and the final step differ.
            GameDataManager.gameData_ranklv = new GameData_rank();
            GameDataManager.gameData_ranklv.player = new List<GameData_rank_player>();


            for (int index = 0; index < recvData.Count; ++index) {
                Dictionary<string, object> data = recvData[index] as Dictionary<string, object>;
                GameData_rank_player newdata = new GameData_rank_player();
                newdata.zb = new GameData_zbbag[6];
                for (int i = 0; i < newdata.zb.Length; ++i) {
                    newdata.zb[i].skillStr = new string[13];
                }
                // As in the combat ranking, the empty name marks an entry that will be dropped
                // unless the reply supplies a name.
                newdata.name = "";
                if (data != null) {
                    // Fields and their types match the combat ranking: the 64-bit counters are
                    // exp, coin, diamond, points and zhanli, and the attribute fields are strings.
                    foreach (KeyValuePair<string, object> pair in data) {
                        if (pair.Key == "ID") {
                            newdata.ID = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "exp") {
                            newdata.exp = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "lv") {
                            newdata.lv = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "name") {
                            newdata.name = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "coin") {
                            newdata.coin = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "diamond") {
                            newdata.diamond = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "points") {
                            newdata.points = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "leichong") {
                            newdata.leichong = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "zhanli") {
                            newdata.zhanli = Convert.ToInt64(pair.Value);
                        }
                        else if (pair.Key == "pass") {
                            newdata.pass = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "wulis") {
                            newdata.wulis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "minjies") {
                            newdata.minjies = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "dinglis") {
                            newdata.dinglis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "tizhis") {
                            newdata.tizhis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "gongjis") {
                            newdata.gongjis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "mingzhongs") {
                            newdata.mingzhongs = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "qixues") {
                            newdata.qixues = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "fangyus") {
                            newdata.fangyus = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "shanbis") {
                            newdata.shanbis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "baojis") {
                            newdata.baojis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "jianrens") {
                            newdata.jianrens = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "falis") {
                            newdata.falis = Convert.ToString(pair.Value);
                        }
                        else if (pair.Key == "zhiye") {
                            newdata.zhiye = Convert.ToInt32(pair.Value);
                        }
                        else if (pair.Key == "zb") {
                            // Each item dictionary is parsed into a fresh GameData_zbbag with its
                            // own 13-entry skill array. Elements that are not dictionaries are
                            // skipped.
                            List<object> zbData = pair.Value as List<object>;
                            for (int zbIndex = 0; zbIndex < zbData.Count; ++zbIndex) {
                                Dictionary<string, object> zb = zbData[zbIndex] as Dictionary<string, object>;
                                GameData_zbbag zbDATA = new GameData_zbbag();
                                zbDATA.skillStr = new string[13];
                                if (zb != null) {
                                    foreach (KeyValuePair<string, object> pairzb in zb) {
                                        if (pairzb.Key == "buwei") {
                                            zbDATA.buwei = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "type") {
                                            zbDATA.type = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "lv") {
                                            zbDATA.lv = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "fumo") {
                                            zbDATA.fumo = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "name") {
                                            zbDATA.name = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "tu") {
                                            zbDATA.tu = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "map") {
                                            zbDATA.map = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "rate") {
                                            zbDATA.rate = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "max") {
                                            zbDATA.max = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "min") {
                                            zbDATA.min = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "sellprice") {
                                            zbDATA.sellprice = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "needlv") {
                                            zbDATA.needlv = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "zbtypeid") {
                                            zbDATA.zbtypeid = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "zbbagid") {
                                            zbDATA.zbbagid = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong1") {
                                            zbDATA.kong1 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong2") {
                                            zbDATA.kong2 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kong3") {
                                            zbDATA.kong3 = Convert.ToInt32(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kongname1") {
                                            zbDATA.kongname1 = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "kongname2") {
                                            zbDATA.kongname2 = Convert.ToString(pairzb.Value);

                                        }
                                        else if (pairzb.Key == "kongname3") {
                                            zbDATA.kongname3 = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss1") {
                                            zbDATA.skillStr[0] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss2") {
                                            zbDATA.skillStr[1] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss3") {
                                            zbDATA.skillStr[2] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss4") {
                                            zbDATA.skillStr[3] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss5") {
                                            zbDATA.skillStr[4] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss6") {
                                            zbDATA.skillStr[5] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss7") {
                                            zbDATA.skillStr[6] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss8") {
                                            zbDATA.skillStr[7] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss9") {
                                            zbDATA.skillStr[8] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss10") {
                                            zbDATA.skillStr[9] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss11") {
                                            zbDATA.skillStr[10] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss12") {
                                            zbDATA.skillStr[11] = Convert.ToString(pairzb.Value);
                                        }
                                        else if (pairzb.Key == "ss13") {
                                            zbDATA.skillStr[12] = Convert.ToString(pairzb.Value);
                                        }

                                    }
                                    // buwei 1..6 selects zb[0]..zb[5]. Any other value throws
                                    // IndexOutOfRangeException, and a repeated buwei keeps the
                                    // last item.
                                    newdata.zb[zbDATA.buwei - 1] = zbDATA;
                                }
                            }
                        }
                    }
                    // Nameless entries are skipped here too, so the number of players in
                    // gameData_ranklv can be smaller than the number of elements in the reply.
                    if (newdata.name != null && newdata.name != "") {
                        GameDataManager.gameData_ranklv.player.Add(newdata);

                        int playerIndex = GameDataManager.gameData_ranklv.player.Count - 1;
                        // Rebuilds the six slots of the player just added in the same way as the
                        // combat ranking: copy to tmpStr, reassign the slot, then write the 13
                        // strings back.
                        for (int i=0;i<6;i++)
                        {
                            string[] tmpStr = new string[13];
                            for (int iStr = 0; iStr < 13;iStr++ )
                            {
                                tmpStr[iStr] = newdata.zb[i].skillStr[iStr];
                            }
                            GameDataManager.gameData_ranklv.player[playerIndex].zb[i].skillStr = new string[13];
                            GameDataManager.gameData_ranklv.player[playerIndex].zb[i] = newdata.zb[i];
                            for (int iStr = 0; iStr < 13; iStr++)
                            {
                                GameDataManager.gameData_ranklv.player[playerIndex].zb[i].skillStr[iStr] = tmpStr[iStr];
                            }
                        }
                    }
                }
            }
            // Opening the leaderboard is the last step of the chain started by the combat ranking
            // reply. When reached that way, it runs only after gameData_rankpk and gameData_ranklv
            // have both been rebuilt.
            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowLeaderboard();
        }
    }

    // 获取任务列表
    static public void Res_getmissionsRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {

        HideServerBlock();

        // The mission list is cleared before args is checked, so an empty reply leaves an empty
        // list rather than the previous one.
        GameDataManager.gameData_getmissions = new List<GameData_getmission>();

        if (args != null && args.Length > 0) {
            List<object> recvData = (args[0] as Dictionary<string, object>)["data"] as List<object>;
            // Each element is used as a dictionary with no null check, unlike the ranking
            // handlers. Every element is expected to be a mission dictionary.
            for (int i = 0; i < recvData.Count; i++) {
                GameData_getmission data = new GameData_getmission();
                Dictionary<string, object> dataDict = recvData[i] as Dictionary<string, object>;
                // Only ID, title, name, des, done and tu are read. Other keys are ignored, and a
                // missing key leaves its field at the value the new object starts with.
                foreach (KeyValuePair<string, object> pair in dataDict) {
                    if (pair.Key == "ID") {
                        data.ID = Convert.ToInt32(pair.Value);
                    }
                    else if (pair.Key == "title") {
                        data.title = Convert.ToString(pair.Value);
                    }
                    else if (pair.Key == "name") {
                        data.name = Convert.ToString(pair.Value);
                    }
                    else if (pair.Key == "des") {
                        data.des = Convert.ToString(pair.Value);
                    }
                    else if (pair.Key == "done") {
                        // done goes through Convert.ToBoolean, which accepts a boolean, a number
                        // (nonzero counts as true) or the strings True and False in any case. Any
                        // other string throws FormatException.
                        data.done = Convert.ToBoolean(pair.Value);
                    }
                    else if (pair.Key == "tu") {
                        data.tu = Convert.ToString(pair.Value);
                    }
                }
                GameDataManager.gameData_getmissions.Add(data);
            }
            // currentIndex decides what the refreshed list does. Any value >= 0 shows the reward
            // view, -1 marks the refresh that follows a completed mission, and other negative
            // values, such as the -2 set after a purchase, show nothing.
            if (GamePlay_Panel.currentIndex >= 0) {
                uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowReward();
            }
            else if (GamePlay_Panel.currentIndex == -1) {
                // Setting 9 first means a later list reply takes the >= 0 branch and shows the
                // reward view instead of repeating the completion notice.
                GamePlay_Panel.currentIndex = 9;
                // gameData_donemission was filled by Res_donemissionRes just before that handler
                // requested this list. The notice, the news line and the scroll view refresh all
                // depend on its success being 1.
                if (GameDataManager.gameData_donemission.success == 1) {
                    GamePlay_Panel.ShowPopInfo("任务完成");
                    Buluo_RewardNews_Label.AddText(GameDataManager.gameData_donemission.des);
                    // The reward panel is found under uiRoot by its instance name ending in
                    // (Clone). Its scroll view is refreshed after the mission list above has been
                    // rebuilt.
                    uiRoot.transform.Find("Panel_ui_10_reward(Clone)").GetComponent<Panel_ui_10_reward>().RefreshScrollViewElements();
                }
            }
        }

    }

    // 完成任务
    static public void Res_donemissionRes(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {

        HideServerBlock();

        // The previous result is dropped at once, so gameData_donemission holds des and success
        // only when this reply succeeded. Res_getmissionsRes reads it afterwards.
        GameDataManager.gameData_donemission = new GameData_donemission();
        if (args != null && args.Length > 0) {
            Dictionary<string, object> recvData = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;

            int success = Convert.ToInt32(recvData["success"]);
            if (success == 1)
            {
                GameDataManager.gameData_donemission.des = Convert.ToString(recvData["des"]);
                GameDataManager.gameData_donemission.success = success;
                // This must be set before Order_getmissions, so that the mission list reply takes
                // its -1 branch and shows the completion notice with des.
                GamePlay_Panel.currentIndex = -1;

                Order_getmissions(GameDataManager.GetUserId());
            }
            else if(success == 0)
            {
                // On failure err is kept in the stored object, shown as a popup and added to the
                // news label. success is not set here, and no mission list is requested.
                GameDataManager.gameData_donemission.err = Convert.ToString(recvData["err"]);
                GamePlay_Panel.ShowPopInfo(GameDataManager.gameData_donemission.err);
                Buluo_RewardNews_Label.AddText(GameDataManager.gameData_donemission.err);
            }
        }
    }

    #region 跑马灯
    /// <summary>
    /// Shows the data field of the reply as scrolling news. Convert.ToString renders a non-string
    /// value as text, and a reply without a data key throws KeyNotFoundException.
    /// </summary>
    static public void Res_news(BestHTTP.SocketIO.Socket socket, BestHTTP.SocketIO.Packet packet, params System.Object[] args) {
        HideServerBlock();

        if (args != null && args.Length > 0) {
            GamePlay_Panel.ShowPopScrollNews(Convert.ToString((args[0] as Dictionary<string, object>)["data"]));
        }
    }

    #endregion
}
