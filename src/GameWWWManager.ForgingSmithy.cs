/*
 * Handles server replies for equipment operations and the equipment shops; each handler is a
 * static callback with the BestHTTP Socket.IO signature that gets the decoded reply in args[0].
 * Every handler first calls HideServerBlock, then parses nested string-keyed dictionaries into a
 * static GameDataManager field and, on success, refreshes a panel or shows a popup. The five
 * item-operation handlers share one shape: success is read at the top level and the item under
 * "data". The break-down and purchase handlers read success from inside "data" instead. The two
 * shop handlers run in sequence: the first ends by requesting the second list, and the second
 * refreshes the shop view when GamePlay_Panel.currentIndex is not negative.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP.SocketIO;

public partial class GameWWWManager : MonoBehaviour {
    
    /// <summary>
    /// Stores the result of the coin fumo operation in GameDataManager.gameData_coinfumo. The field
    /// is replaced with a new object before anything is parsed, so after this call it never holds
    /// an earlier reply. On failure only success is written, and with empty args the object keeps
    /// its defaults.
    /// </summary>
    public static void Res_coinfumoRes(Socket socket, Packet packet, params object[] args) {
        // Called before any parsing, so the blocking indicator is already hidden even if a missing
        // key later throws.
        HideServerBlock();
        GameDataManager.gameData_coinfumo = new GameData_fumo();
        // The 13-slot array is created before the args check, so readers of skillStr find an array
        // rather than null, with null entries when the reply failed or was empty.
        GameDataManager.gameData_coinfumo.zhuangbei.skillStr = new string[13];
        // With null or empty args the handler only hides the block and leaves the fresh, unfilled
        // object in place.
        if(args != null && args.Length > 0) {
            // The as-cast yields null if args[0] is not a string-keyed dictionary, and indexing it
            // on the next line then throws.
            Dictionary<string, object> dicType = args[0] as Dictionary<string, object>;
            // Convert.ToInt32 accepts a JSON number such as 1.0 and gives 1. Only 1 and 0 are
            // handled; any other value leaves the object unfilled and shows nothing.
            int success = Convert.ToInt32(dicType["success"]);
             if(success == 1) {
                 // On success the item sits under "data". Every key read below must exist, because
                 // the Dictionary indexer throws KeyNotFoundException on a missing key, and then
                 // the rest of the handler, including the panel refresh, is skipped.
                 Dictionary<string, object> dic = dicType["data"] as Dictionary<string, object>;
                GameDataManager.gameData_coinfumo.success = success;
                // The same "ID" value fills both id and zhuangbei.zbbagid, so the two match after
                // a successful reply.
                GameDataManager.gameData_coinfumo.id = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_coinfumo.zhuangbei.zbbagid = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_coinfumo.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_coinfumo.zhuangbei.lv = Convert.ToInt32(dic["lv"]);
                GameDataManager.gameData_coinfumo.zhuangbei.fumo = Convert.ToInt32(dic["fumo"]);
                GameDataManager.gameData_coinfumo.zhuangbei.name = Convert.ToString(dic["name"]);
                GameDataManager.gameData_coinfumo.zhuangbei.needlv = Convert.ToInt32(dic["needlv"]);
                GameDataManager.gameData_coinfumo.zhuangbei.tu = Convert.ToString(dic["tu"]);
                GameDataManager.gameData_coinfumo.zhuangbei.buwei = Convert.ToInt32(dic["buwei"]);
                // Server keys are one-based and the array is zero-based: "ss1" goes to index 0 and
                // "ss13" to index 12, so key ssN lands at N - 1.
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_coinfumo.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);       
                
                // The popup is shown before the refresh, so the player still sees the message even
                // if the panel lookup below throws.
                GamePlay_Panel.ShowPopInfo("附魔成功");
                // Transform.Find with a plain name matches a direct child exactly, and "(Clone)"
                // is the suffix Unity gives instantiated objects. The package panel must therefore
                // exist directly under uiRoot; otherwise GetComponent is called on null. The
                // argument 0 here differs from the 1 that the diamond handler passes to the same
                // method.
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_3_fumo(0);
             } else if(success == 0) {
                // On failure only success is recorded and the item fields keep their defaults. The
                // top-level "err" key must be present, and its text is shown as-is.
                GameDataManager.gameData_coinfumo.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(dicType["err"]));
             }
        }
    }
    
    /// <summary>
    /// Parses with the same keys and layout as the coin handler, but writes into
    /// GameDataManager.gameData_diamondfumo.
    /// </summary>
    public static void Res_diamondfumoRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        GameDataManager.gameData_diamondfumo = new GameData_fumo();
        GameDataManager.gameData_diamondfumo.zhuangbei.skillStr = new string[13];
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dicType = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(dicType["success"]);
             if(success == 1) {
                 Dictionary<string, object> dic = dicType["data"] as Dictionary<string, object>;
                GameDataManager.gameData_diamondfumo.success = success;
                GameDataManager.gameData_diamondfumo.id = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.zbbagid = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.lv = Convert.ToInt32(dic["lv"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.fumo = Convert.ToInt32(dic["fumo"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.name = Convert.ToString(dic["name"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.needlv = Convert.ToInt32(dic["needlv"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.tu = Convert.ToString(dic["tu"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.buwei = Convert.ToInt32(dic["buwei"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_diamondfumo.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);       
                
                // No popup is shown on success here; there is only the refresh, with argument 1.
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_3_fumo(1);
             } else if(success == 0) {
                GameDataManager.gameData_diamondfumo.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(dicType["err"]));
             }
        }
    }
    
    /// <summary>
    /// Parses the chongzhu result into GameDataManager.gameData_chongzhu, using the same keys and
    /// nesting as the fumo handlers.
    /// </summary>
    public static void Res_chongzhuRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        GameDataManager.gameData_chongzhu = new GameData_chongzhu();
        GameDataManager.gameData_chongzhu.zhuangbei.skillStr = new string[13];
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dicType = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(dicType["success"]);
             if(success == 1) {
                 Dictionary<string, object> dic = dicType["data"] as Dictionary<string, object>;
                GameDataManager.gameData_chongzhu.success = success;
                GameDataManager.gameData_chongzhu.id = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_chongzhu.zhuangbei.zbbagid = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_chongzhu.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_chongzhu.zhuangbei.lv = Convert.ToInt32(dic["lv"]);
                GameDataManager.gameData_chongzhu.zhuangbei.fumo = Convert.ToInt32(dic["fumo"]);
                GameDataManager.gameData_chongzhu.zhuangbei.name = Convert.ToString(dic["name"]);
                GameDataManager.gameData_chongzhu.zhuangbei.needlv = Convert.ToInt32(dic["needlv"]);
                GameDataManager.gameData_chongzhu.zhuangbei.tu = Convert.ToString(dic["tu"]);
                GameDataManager.gameData_chongzhu.zhuangbei.buwei = Convert.ToInt32(dic["buwei"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_chongzhu.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);       
                
                // Refreshes the _2_chongzhu view of the package panel, which takes no argument; no
                // success popup is shown first.
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_2_chongzhu();
             } else if(success == 0) {
                GameDataManager.gameData_chongzhu.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(dicType["err"]));
             }
        }
    }
    
    /// <summary>
    /// Writes into GameDataManager.gameData_duanzao and refreshes the _1_duanzao view; the parsing
    /// matches the handlers above key for key.
    /// </summary>
    public static void Res_shenqiRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        GameDataManager.gameData_duanzao = new GameData_duanzao();
        GameDataManager.gameData_duanzao.zhuangbei.skillStr = new string[13];
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dicType = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(dicType["success"]);
             if(success == 1) {
                 Dictionary<string, object> dic = dicType["data"] as Dictionary<string, object>;
                GameDataManager.gameData_duanzao.success = success;
                GameDataManager.gameData_duanzao.id = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_duanzao.zhuangbei.zbbagid = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_duanzao.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_duanzao.zhuangbei.lv = Convert.ToInt32(dic["lv"]);
                GameDataManager.gameData_duanzao.zhuangbei.fumo = Convert.ToInt32(dic["fumo"]);
                GameDataManager.gameData_duanzao.zhuangbei.name = Convert.ToString(dic["name"]);
                GameDataManager.gameData_duanzao.zhuangbei.needlv = Convert.ToInt32(dic["needlv"]);
                GameDataManager.gameData_duanzao.zhuangbei.tu = Convert.ToString(dic["tu"]);
                GameDataManager.gameData_duanzao.zhuangbei.buwei = Convert.ToInt32(dic["buwei"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_duanzao.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);       
                
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_1_duanzao();
             } else if(success == 0) {
                GameDataManager.gameData_duanzao.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(dicType["err"]));
             }
        }
    }
    
    /// <summary>
    /// Parses into GameDataManager.gameData_qianghua with the same layout. Besides the coin
    /// handler, this is the only item-operation handler that shows a fixed success popup before
    /// refreshing.
    /// </summary>
    public static void Res_qianghuaRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        GameDataManager.gameData_qianghua = new GameData_qianghua();
        GameDataManager.gameData_qianghua.zhuangbei.skillStr = new string[13];
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dicType = args[0] as Dictionary<string, object>;
            int success = Convert.ToInt32(dicType["success"]);
             if(success == 1) {
                 Dictionary<string, object> dic = dicType["data"] as Dictionary<string, object>;
                GameDataManager.gameData_qianghua.success = success;
                GameDataManager.gameData_qianghua.id = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_qianghua.zhuangbei.zbbagid = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_qianghua.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_qianghua.zhuangbei.lv = Convert.ToInt32(dic["lv"]);
                GameDataManager.gameData_qianghua.zhuangbei.fumo = Convert.ToInt32(dic["fumo"]);
                GameDataManager.gameData_qianghua.zhuangbei.name = Convert.ToString(dic["name"]);
                GameDataManager.gameData_qianghua.zhuangbei.needlv = Convert.ToInt32(dic["needlv"]);
                GameDataManager.gameData_qianghua.zhuangbei.tu = Convert.ToString(dic["tu"]);
                GameDataManager.gameData_qianghua.zhuangbei.buwei = Convert.ToInt32(dic["buwei"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_qianghua.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);       
                
                GamePlay_Panel.ShowPopInfo("强化装备成功");
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_6_qianghua();
             } else if(success == 0) {
                GameDataManager.gameData_qianghua.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(dicType["err"]));
             }
        }
    }
    
    /// <summary>
    /// Handles the break-down reply. Unlike the handlers above, everything is nested under "data":
    /// success, zbbagid and coinsEarn all come from that inner dictionary, so a top-level "success"
    /// is ignored.
    /// </summary>
    public static void Res_fenjieRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        GameDataManager.gameData_fenjie = new GameData_fenjie();
        if(args != null && args.Length > 0) {
            // args[0]["data"] is indexed directly, so the outer dictionary must contain "data"
            // even on failure, because the failure path also reads "err" from it.
            Dictionary<string, object> data = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(data["success"]);
            if(success == 1) {
                GameDataManager.gameData_fenjie.success = success;
                GameDataManager.gameData_fenjie.zbbagid = Convert.ToInt32(data["zbbagid"]);
                // Only the removed item's bag id and the coins earned are stored here.
                GameDataManager.gameData_fenjie.coinsEarn = Convert.ToInt32(data["coinsEarn"]);
                
                
                // Issues a fresh bag request for the current user. Nothing here waits on that
                // request; the panel refresh on the next line runs right after it is sent.
                Order_getzbbag(GameDataManager.GetUserId());
                
                uiRoot.transform.Find("Panel_ui_3_package(Clone)").GetComponent<Panel_ui_3_package>().RefreshInfo_packageElementDetailUI_Zhuangbei_4_fenjie();

            } else if(success == 0) {
                GameDataManager.gameData_fenjie.success = success;
                // The error text also comes from inside "data", not from the outer dictionary.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
    
    
    /// <summary>
    /// Rebuilds the first equipment shop list, GameDataManager.gameData_getzbshop, from an array of
    /// item dictionaries under "data", then chains the request for the second list.
    /// </summary>
    public static void Res_getzbshopRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            // "data" must be an array. If it is not, zbshopList is null and zbshopList.Count throws.
            List<object> zbshopList = dic_all["data"] as List<object>;
            // A new list replaces the old one only when args is non-empty; with empty args the
            // previous list stays in place.
            GameDataManager.gameData_getzbshop = new List<GameData_zbshop>(); 
            
            for(int i = 0; i < zbshopList.Count; i++) {
                // Each entry starts from a fresh GameData_zbshop with its own 13-slot skill array,
                // so entries never share skill strings.
                GameData_zbshop _zbshop;
                _zbshop = new GameData_zbshop();
                _zbshop.skillStr = new string[13];
                // Each array element must itself be a string-keyed dictionary; otherwise
                // dicDataChild is null and the foreach throws.
                Dictionary<string, object> dicDataChild = zbshopList[i] as Dictionary<string, object>;
                // Walks the keys the server sent instead of indexing by name. A missing key leaves
                // its field at the default (skillStr entries stay null), and unknown keys are
                // ignored, rather than throwing KeyNotFoundException as in the item-operation
                // handlers. The checks are separate ifs, so each key is compared against every
                // name, and at most one matches.
                foreach(KeyValuePair<string, object> kvp in dicDataChild) {
                    if(kvp.Key == "price") {
                        _zbshop.price = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "type") {
                        _zbshop.type = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "name") {
                        _zbshop.name = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "buwei") {
                        _zbshop.buwei = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "tu") {
                        _zbshop.tu = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "map") {
                        _zbshop.map = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "rate") {
                        _zbshop.rate = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "max") {
                        _zbshop.max = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "min") {
                        _zbshop.min = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "sellprice") {
                        _zbshop.sellprice = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "needlv") {
                        _zbshop.needlv = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "zbtypeid") {
                        _zbshop.zbtypeid = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "zbbagid") {
                        _zbshop.zbbagid = Convert.ToInt32(kvp.Value);
                    }


                    // ssN maps to skillStr[N - 1] as in the handlers above; for example "ss10"
                    // fills index 9.
                    if(kvp.Key == "ss1") {
                        _zbshop.skillStr[0] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss2") {
                        _zbshop.skillStr[1] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss3") {
                        _zbshop.skillStr[2] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss4") {
                        _zbshop.skillStr[3] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss5") {
                        _zbshop.skillStr[4] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss6") {
                        _zbshop.skillStr[5] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss7") {
                        _zbshop.skillStr[6] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss8") {
                        _zbshop.skillStr[7] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss9") {
                        _zbshop.skillStr[8] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss10") {
                        _zbshop.skillStr[9] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss11") {
                        _zbshop.skillStr[10] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss12") {
                        _zbshop.skillStr[11] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss13") {
                        _zbshop.skillStr[12] = Convert.ToString(kvp.Value);
                    }
                    // pingfen is kept as a string, not converted to a number.
                    if(kvp.Key == "pingfen") {
                        _zbshop.pingfen = Convert.ToString(kvp.Value);
                    }
                }
                // Entries are added in array order, so list index i matches the server's element
                // i.
                GameDataManager.gameData_getzbshop.Add(_zbshop);
            }
        }
        
        // This call sits outside the args check, so the second shop list is requested even when
        // this reply carried no args.
        Order_getjifenzbShop(GameDataManager.GetUserId());
    }
    
    
    
    
    
    /// <summary>
    /// Fills GameDataManager.gameData_getjifenzbShop with the same key-by-key parsing and the same
    /// GameData_zbshop type as Res_getzbshopRes, then may refresh the shop view.
    /// </summary>
    public static void Res_getjifenzbShopRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        if(args != null && args.Length > 0) {
            Dictionary<string, object> dic_all = args[0] as Dictionary<string, object>;
            // As in the first shop handler, "data" must be an array read as List<object>; the list
            // is replaced only when args is non-empty.
            List<object> jifenzbShopList = dic_all["data"] as List<object>;
            GameDataManager.gameData_getjifenzbShop = new List<GameData_zbshop>(); 
            
            for(int i = 0; i < jifenzbShopList.Count; i++) {
                GameData_zbshop _zbshop;
                _zbshop = new GameData_zbshop();
                _zbshop.skillStr = new string[13];
                Dictionary<string, object> dicDataChild = jifenzbShopList[i] as Dictionary<string, object>;
                foreach(KeyValuePair<string, object> kvp in dicDataChild) {
                    if(kvp.Key == "price") {
                        _zbshop.price = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "type") {
                        _zbshop.type = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "name") {
                        _zbshop.name = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "buwei") {
                        _zbshop.buwei = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "tu") {
                        _zbshop.tu = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "map") {
                        _zbshop.map = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "rate") {
                        _zbshop.rate = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "max") {
                        _zbshop.max = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "min") {
                        _zbshop.min = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "sellprice") {
                        _zbshop.sellprice = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "needlv") {
                        _zbshop.needlv = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "zbtypeid") {
                        _zbshop.zbtypeid = Convert.ToInt32(kvp.Value);
                    }
                    if(kvp.Key == "zbbagid") {
                        _zbshop.zbbagid = Convert.ToInt32(kvp.Value);
                    }


                    if(kvp.Key == "ss1") {
                        _zbshop.skillStr[0] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss2") {
                        _zbshop.skillStr[1] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss3") {
                        _zbshop.skillStr[2] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss4") {
                        _zbshop.skillStr[3] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss5") {
                        _zbshop.skillStr[4] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss6") {
                        _zbshop.skillStr[5] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss7") {
                        _zbshop.skillStr[6] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss8") {
                        _zbshop.skillStr[7] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss9") {
                        _zbshop.skillStr[8] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss10") {
                        _zbshop.skillStr[9] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss11") {
                        _zbshop.skillStr[10] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss12") {
                        _zbshop.skillStr[11] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "ss13") {
                        _zbshop.skillStr[12] = Convert.ToString(kvp.Value);
                    }
                    if(kvp.Key == "pingfen") {
                        _zbshop.pingfen = Convert.ToString(kvp.Value);
                    }
                }
                GameDataManager.gameData_getjifenzbShop.Add(_zbshop);
            }
        }
        
        // This check runs even when args was empty. Res_buyzbRes sets currentIndex to -1 after a
        // purchase, so a reply arriving after that only stores the list. Any value of 0 or above
        // calls ShowTiejiangpuInfo.
        if(GamePlay_Panel.currentIndex >= 0) {
            // Unlike the package panel lookups, this finds the GamePlay_Panel object by its plain
            // name directly under uiRoot.
            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowTiejiangpuInfo();
        }
    }
    
    /// <summary>
    /// Handles a purchase reply. As in the break-down handler, success, zbbagid and price come from
    /// args[0]["data"], and the bought item sits one level deeper, under "zb".
    /// </summary>
    public static void Res_buyzbRes(Socket socket, Packet packet, params object[] args) {
        HideServerBlock();
        // The result object is replaced first. On failure nothing is written to it, not even
        // success, so it keeps its defaults.
        GameDataManager.gameData_buyzb = new GameData_buyzb();
        GameDataManager.gameData_buyzb.zhuangbei.skillStr = new string[13];
        if(args != null && args.Length > 0) {
            Dictionary<string, object> data = (args[0] as Dictionary<string, object>)["data"] as Dictionary<string, object>;
            int success = Convert.ToInt32(data["success"]);
            if(success == 1) {
                GameDataManager.gameData_buyzb.zbbagid = Convert.ToInt32(data["zbbagid"]);
                GameDataManager.gameData_buyzb.price = Convert.ToInt32(data["price"]);
                // success is read again from the same key, so it holds 1 here.
                GameDataManager.gameData_buyzb.success = Convert.ToInt32(data["success"]);



                // Only ID, price, type and the 13 skill strings are taken from "zb"; every other
                // item field keeps its default.
                Dictionary<string, object> dic = data["zb"] as Dictionary<string, object>;


                // The item's own ID goes into zhuangbei.ID, while the bag id stays on
                // gameData_buyzb.zbbagid from the outer dictionary.
                GameDataManager.gameData_buyzb.zhuangbei.ID = Convert.ToInt32(dic["ID"]);
                GameDataManager.gameData_buyzb.zhuangbei.price = Convert.ToInt32(dic["price"]);
                GameDataManager.gameData_buyzb.zhuangbei.type = Convert.ToInt32(dic["type"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[0] = Convert.ToString(dic["ss1"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[1] = Convert.ToString(dic["ss2"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[2] = Convert.ToString(dic["ss3"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[3] = Convert.ToString(dic["ss4"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[4] = Convert.ToString(dic["ss5"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[5] = Convert.ToString(dic["ss6"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[6] = Convert.ToString(dic["ss7"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[7] = Convert.ToString(dic["ss8"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[8] = Convert.ToString(dic["ss9"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[9] = Convert.ToString(dic["ss10"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[10] = Convert.ToString(dic["ss11"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[11] = Convert.ToString(dic["ss12"]);
                GameDataManager.gameData_buyzb.zhuangbei.skillStr[12] = Convert.ToString(dic["ss13"]);

                // Popup first, then currentIndex is reset to -1 so that a later
                // Res_getjifenzbShopRes skips ShowTiejiangpuInfo, then the role status is
                // requested for the current user.
                GamePlay_Panel.ShowPopInfo("购买成功");
                GamePlay_Panel.currentIndex = -1;
                Order_getrolestatus(GameDataManager.GetUserId());
        
            } else if(success == 0) {
                // On failure only the "err" text from inside "data" is shown; gameData_buyzb is
                // left untouched.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
}
