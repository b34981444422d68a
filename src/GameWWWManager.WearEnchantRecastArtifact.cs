/*
 * Handles four socket replies that each return one updated equipment item, store it in a
 * GameDataManager record and, when the gear panel is open, merge it into the matching entry of
 * GameDataManager.gameData_getzb. Every handler follows the same path: it calls HideServerBlock,
 * replaces its result record with a fresh one, and reads the "success" flag from the first
 * argument. On 1 it parses the "data" dictionary, patches the list entry at the panel's
 * chosenGearIndex, sets GamePlay_Panel.currentIndex to a value unique to that handler and calls
 * Order_getzb with the user id. On 0 it stores the flag and shows the server's "err" text in a
 * popup. The handlers share no state of their own; they talk to each other only through
 * GameDataManager, GamePlay_Panel and the uiRoot panel lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BestHTTP.SocketIO;
public partial class GameWWWManager : MonoBehaviour
{
    /// <summary>
    /// 用金币修复装备返回
    /// </summary>
    /// <param name="socket">Socket.</param>
    /// <param name="packet">Packet.</param>
    /// <param name="args">Arguments.</param>
    public static void Res_coinfumowearRes(Socket socket, Packet packet, params object[] args)
    {
        // Runs before any check on the payload, so it happens even when args is null or empty, in
        // which case the reset below is the only other effect.
        HideServerBlock();
        // The record is replaced on every reply, so after a failed or empty reply readers see a
        // fresh object rather than the previous result, while anything still holding the old
        // instance keeps its old values.
        GameDataManager.gameData_coinfumowear = new GameData_fumo();
        // Thirteen slots match the keys ss1 to ss13 read below; this line reaches zhuangbei
        // straight after construction, so the GameData_fumo constructor must create that object.
        GameDataManager.gameData_coinfumowear.zhuangbei.skillStr = new string[13];
        // Null or empty args skip all parsing; only args[0] is ever read.
        if (args != null && args.Length != 0)
        {
            // The as-cast yields null when the first argument is not a Dictionary<string, object>,
            // and the indexer on the next line then throws a NullReferenceException.
            var data = args[0] as Dictionary<string, object>;
            // Convert.ToInt32 accepts a boxed number or a numeric string; a null value gives 0 and
            // takes the failure branch. A missing "success" key makes the Dictionary indexer throw
            // KeyNotFoundException. Any value other than 0 or 1 matches neither branch, so the
            // record stays fresh and no popup appears.
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {
                // "data" is read only on success; a missing key here, or in zbData below, throws
                // before the list patch and the Order_getzb call.
                var zbData = data["data"] as Dictionary<string, object>;
                GameDataManager.gameData_coinfumowear.success = success;
                // Both the record id and zhuangbei.zbbagid come from the same "ID" key, so after a
                // successful parse the two values match.
                GameDataManager.gameData_coinfumowear.id = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.zbbagid = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.type = Convert.ToInt32(zbData["type"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.lv = Convert.ToInt32(zbData["lv"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.fumo = Convert.ToInt32(zbData["fumo"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.name = Convert.ToString(zbData["name"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.needlv = Convert.ToInt32(zbData["needlv"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.tu = Convert.ToString(zbData["tu"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.buwei = Convert.ToInt32(zbData["buwei"]);
                // Index k holds the key "ss" plus k + 1, so skillStr[0] comes from "ss1" and
                // skillStr[12] from "ss13".
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[12] = Convert.ToString(zbData["ss13"]);
               
                // The panel is found by the name Unity gives an instantiated copy, "(Clone)"
                // suffix included. When it is not open, the local list is left as is, but the
                // currentIndex write and the Order_getzb call below still run.
                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    // chosenGearIndex is used directly as a position in gameData_getzb, so it must
                    // follow the same order as that list.
                    int chosenIndex = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().chosenGearIndex;
                    // The loop visits every index but acts only at chosenIndex, so at most one
                    // entry is replaced, and a negative or out-of-range index replaces nothing.
                    // For example, with 5 items and chosenIndex 2, only gameData_getzb[2] changes.
                    for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
                    {
                        if (i == chosenIndex)
                        {
                            // A new object replaces the list entry instead of editing it in place,
                            // so other references to the old entry keep the values it had before
                            // this reply.
                            GameData_zbbag zbbagData = new GameData_zbbag();
                            // The entry gets its own array, filled element by element below, so it
                            // never shares a skill array with gameData_coinfumowear, and later
                            // writes to one array do not show in the other.
                            zbbagData.skillStr = new string[13];

                            // Fields the reply carries (id, zbbagid, type, lv, fumo, name, buwei,
                            // tu, needlv and the 13 skill strings) come from the parsed record.
                            // Fields it does not carry are copied from the old entry at the same
                            // index.
                            zbbagData.id = GameDataManager.gameData_coinfumowear.id;
                            zbbagData.zbbagid = GameDataManager.gameData_coinfumowear.zhuangbei.zbbagid;
                            zbbagData.type = GameDataManager.gameData_coinfumowear.zhuangbei.type;
                            zbbagData.lv = GameDataManager.gameData_coinfumowear.zhuangbei.lv;
                            zbbagData.fumo = GameDataManager.gameData_coinfumowear.zhuangbei.fumo;
                            // The reply has no kong values, so kong1 to kong3 are carried over
                            // unchanged from the entry being replaced.
                            zbbagData.kong1 = GameDataManager.gameData_getzb[i].kong1;
                            zbbagData.kong2 = GameDataManager.gameData_getzb[i].kong2;
                            zbbagData.kong3 = GameDataManager.gameData_getzb[i].kong3;
                            zbbagData.name = GameDataManager.gameData_coinfumowear.zhuangbei.name;
                            zbbagData.buwei = GameDataManager.gameData_coinfumowear.zhuangbei.buwei;
                            zbbagData.tu = GameDataManager.gameData_coinfumowear.zhuangbei.tu;
                            // map, rate, max, min and sellprice also come from the old entry, so
                            // they stay as they were before this reply.
                            zbbagData.map = GameDataManager.gameData_getzb[i].map;
                            zbbagData.rate = GameDataManager.gameData_getzb[i].rate;
                            zbbagData.max = GameDataManager.gameData_getzb[i].max;
                            zbbagData.min = GameDataManager.gameData_getzb[i].min;
                            zbbagData.sellprice = GameDataManager.gameData_getzb[i].sellprice;
                            zbbagData.needlv = GameDataManager.gameData_coinfumowear.zhuangbei.needlv;
                            zbbagData.skillStr[0] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[0];
                            zbbagData.skillStr[1] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[1];
                            zbbagData.skillStr[2] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[2];
                            zbbagData.skillStr[3] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[3];
                            zbbagData.skillStr[4] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[4];
                            zbbagData.skillStr[5] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[5];
                            zbbagData.skillStr[6] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[6];
                            zbbagData.skillStr[7] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[7];
                            zbbagData.skillStr[8] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[8];
                            zbbagData.skillStr[9] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[9];
                            zbbagData.skillStr[10] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[10];
                            zbbagData.skillStr[11] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[11];
                            zbbagData.skillStr[12] = GameDataManager.gameData_coinfumowear.zhuangbei.skillStr[12];

                            // The merged copy goes back at the same index, so the list keeps its
                            // length and order.
                            GameDataManager.gameData_getzb[i] = zbbagData;
                        }
                    }
                }
                // Written after the list patch and before the request. Each of the four handlers
                // writes a different value (-1001 here, then -1002, -1003 and -1004), so the value
                // left here shows which of them ran last.
                GamePlay_Panel.currentIndex = -1001;
                // Called with GameDataManager.GetUserId() after the local patch, whether or not
                // the gear panel was found.
                Order_getzb(GameDataManager.GetUserId());

            }
            else if (success == 0)
            {
                // Only the flag is stored on failure; every other field keeps what the fresh
                // record started with.
                GameDataManager.gameData_coinfumowear.success = success;
                // The "err" key is read only on this branch; if it is missing, the indexer throws
                // after the flag has already been stored.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
    /// <summary>
    /// 用钻石修复返回
    /// </summary>
    /// <param name="socket">Socket.</param>
    /// <param name="packet">Packet.</param>
    /// <param name="args">Arguments.</param>
    public static void Res_diamondfumowearRes(Socket socket, Packet packet, params object[] args)
    {
        // Same flow as the coin reply, but the result goes to gameData_diamondfumowear; this call
        // also runs before the payload is checked.
        HideServerBlock();
        // A fresh GameData_fumo on every reply means a failure or empty args leaves no diamond
        // result from an earlier call.
        GameDataManager.gameData_diamondfumowear = new GameData_fumo();
        // Sized for ss1 to ss13; it depends on the constructor having created zhuangbei.
        GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr = new string[13];
        if (args != null && args.Length != 0)
        {
            // A non-dictionary first argument gives null here and a NullReferenceException on the
            // next line.
            var data = args[0] as Dictionary<string, object>;
            // A null success value converts to 0 and shows the error popup; any value besides 0 or
            // 1 ends the handler with only the reset done.
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {
                var zbData = data["data"] as Dictionary<string, object>;
                GameDataManager.gameData_diamondfumowear.success = success;
                GameDataManager.gameData_diamondfumowear.id = Convert.ToInt32(zbData["ID"]);
                // ID fills both id and zbbagid, as in the coin reply.
                GameDataManager.gameData_diamondfumowear.zhuangbei.zbbagid = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.type = Convert.ToInt32(zbData["type"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.lv = Convert.ToInt32(zbData["lv"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.fumo = Convert.ToInt32(zbData["fumo"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.name = Convert.ToString(zbData["name"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.needlv = Convert.ToInt32(zbData["needlv"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.tu = Convert.ToString(zbData["tu"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.buwei = Convert.ToInt32(zbData["buwei"]);
                // skillStr[k] is read from the key "ss" plus k + 1.
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[12] = Convert.ToString(zbData["ss13"]);
               
                // Without the open gear panel only the list merge is skipped; the index code and
                // request still follow.
                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    int chosenIndex = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().chosenGearIndex;
                    // Only the entry at chosenIndex is replaced; an index outside 0 to Count - 1
                    // matches no iteration.
                    for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
                    {
                        if (i == chosenIndex)
                        {
                            // A new entry replaces the old one, so earlier references to the old
                            // entry are not updated.
                            GameData_zbbag zbbagData = new GameData_zbbag();
                            zbbagData.skillStr = new string[13];

                            zbbagData.id = GameDataManager.gameData_diamondfumowear.id;
                            zbbagData.zbbagid = GameDataManager.gameData_diamondfumowear.zhuangbei.zbbagid;
                            zbbagData.type = GameDataManager.gameData_diamondfumowear.zhuangbei.type;
                            zbbagData.lv = GameDataManager.gameData_diamondfumowear.zhuangbei.lv;
                            zbbagData.fumo = GameDataManager.gameData_diamondfumowear.zhuangbei.fumo;
                            // kong1 to kong3, and below them map, rate, max, min and sellprice,
                            // keep the old entry's values because the reply lacks them.
                            zbbagData.kong1 = GameDataManager.gameData_getzb[i].kong1;
                            zbbagData.kong2 = GameDataManager.gameData_getzb[i].kong2;
                            zbbagData.kong3 = GameDataManager.gameData_getzb[i].kong3;
                            zbbagData.name = GameDataManager.gameData_diamondfumowear.zhuangbei.name;
                            zbbagData.buwei = GameDataManager.gameData_diamondfumowear.zhuangbei.buwei;
                            zbbagData.tu = GameDataManager.gameData_diamondfumowear.zhuangbei.tu;
                            zbbagData.map = GameDataManager.gameData_getzb[i].map;
                            zbbagData.rate = GameDataManager.gameData_getzb[i].rate;
                            zbbagData.max = GameDataManager.gameData_getzb[i].max;
                            zbbagData.min = GameDataManager.gameData_getzb[i].min;
                            zbbagData.sellprice = GameDataManager.gameData_getzb[i].sellprice;
                            zbbagData.needlv = GameDataManager.gameData_diamondfumowear.zhuangbei.needlv;
                            // Element-by-element copy into the entry's own 13-slot array.
                            zbbagData.skillStr[0] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[0];
                            zbbagData.skillStr[1] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[1];
                            zbbagData.skillStr[2] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[2];
                            zbbagData.skillStr[3] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[3];
                            zbbagData.skillStr[4] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[4];
                            zbbagData.skillStr[5] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[5];
                            zbbagData.skillStr[6] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[6];
                            zbbagData.skillStr[7] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[7];
                            zbbagData.skillStr[8] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[8];
                            zbbagData.skillStr[9] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[9];
                            zbbagData.skillStr[10] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[10];
                            zbbagData.skillStr[11] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[11];
                            zbbagData.skillStr[12] = GameDataManager.gameData_diamondfumowear.zhuangbei.skillStr[12];
                            // Written back at the same index, keeping the list order.
                            GameDataManager.gameData_getzb[i] = zbbagData;
                        }
                    }
                }
                // -1002 sets this reply apart from the coin (-1001), chongzhu (-1003) and artifact
                // (-1004) handlers.
                GamePlay_Panel.currentIndex = -1002;
                // Issued after the local merge, with or without the gear panel.
                Order_getzb(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                // On failure only the flag is set; the popup shows the "err" text, and a missing
                // "err" key throws.
                GameDataManager.gameData_diamondfumowear.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
    /// <summary>
    /// 用冲筑修复返回
    /// </summary>
    /// <param name="socket">Socket.</param>
    /// <param name="packet">Packet.</param>
    /// <param name="args">Arguments.</param>
    public static void Res_chongzhuwearRes(Socket socket, Packet packet, params object[] args)
    {
        // Stores its result in gameData_chongzhuwear, a GameData_chongzhu, using the same keys and
        // merge as the other replies.
        HideServerBlock();
        // Reset on every reply, so no earlier result survives a failure or empty args.
        GameDataManager.gameData_chongzhuwear = new GameData_chongzhu();
        // Relies on the GameData_chongzhu constructor to create zhuangbei before the skill array
        // is set.
        GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr = new string[13];
        if (args != null && args.Length != 0)
        {
            var data = args[0] as Dictionary<string, object>;
            // null converts to 0, so a missing value takes the popup branch; values other than 0
            // or 1 do nothing further.
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {
                var zbData = data["data"] as Dictionary<string, object>;
                GameDataManager.gameData_chongzhuwear.success = success;
                GameDataManager.gameData_chongzhuwear.id = Convert.ToInt32(zbData["ID"]);
                // zbbagid repeats the "ID" value also stored in id.
                GameDataManager.gameData_chongzhuwear.zhuangbei.zbbagid = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.type = Convert.ToInt32(zbData["type"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.lv = Convert.ToInt32(zbData["lv"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.fumo = Convert.ToInt32(zbData["fumo"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.name = Convert.ToString(zbData["name"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.needlv = Convert.ToInt32(zbData["needlv"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.tu = Convert.ToString(zbData["tu"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.buwei = Convert.ToInt32(zbData["buwei"]);
                // Key "ss" plus k + 1 fills skillStr[k]; for example, "ss7" goes to index 6.
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[12] = Convert.ToString(zbData["ss13"]);
               
                // The merge happens only while the gear panel exists; the request below runs
                // either way.
                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    int chosenIndex = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().chosenGearIndex;
                    for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
                    {
                        // At most one entry, the one at chosenIndex, is replaced.
                        if (i == chosenIndex)
                        {
                            // Replacing rather than mutating leaves older references to the entry
                            // unchanged.
                            GameData_zbbag zbbagData = new GameData_zbbag();
                            zbbagData.skillStr = new string[13];

                            zbbagData.id = GameDataManager.gameData_chongzhuwear.id;
                            zbbagData.zbbagid = GameDataManager.gameData_chongzhuwear.zhuangbei.zbbagid;
                            zbbagData.type = GameDataManager.gameData_chongzhuwear.zhuangbei.type;
                            zbbagData.lv = GameDataManager.gameData_chongzhuwear.zhuangbei.lv;
                            zbbagData.fumo = GameDataManager.gameData_chongzhuwear.zhuangbei.fumo;
                            // kong1 to kong3 and the map, rate, max, min and sellprice fields keep
                            // their old values, since the reply lacks them.
                            zbbagData.kong1 = GameDataManager.gameData_getzb[i].kong1;
                            zbbagData.kong2 = GameDataManager.gameData_getzb[i].kong2;
                            zbbagData.kong3 = GameDataManager.gameData_getzb[i].kong3;
                            zbbagData.name = GameDataManager.gameData_chongzhuwear.zhuangbei.name;
                            zbbagData.buwei = GameDataManager.gameData_chongzhuwear.zhuangbei.buwei;
                            zbbagData.tu = GameDataManager.gameData_chongzhuwear.zhuangbei.tu;
                            zbbagData.map = GameDataManager.gameData_getzb[i].map;
                            zbbagData.rate = GameDataManager.gameData_getzb[i].rate;
                            zbbagData.max = GameDataManager.gameData_getzb[i].max;
                            zbbagData.min = GameDataManager.gameData_getzb[i].min;
                            zbbagData.sellprice = GameDataManager.gameData_getzb[i].sellprice;
                            zbbagData.needlv = GameDataManager.gameData_chongzhuwear.zhuangbei.needlv;
                            zbbagData.skillStr[0] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[0];
                            zbbagData.skillStr[1] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[1];
                            zbbagData.skillStr[2] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[2];
                            zbbagData.skillStr[3] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[3];
                            zbbagData.skillStr[4] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[4];
                            zbbagData.skillStr[5] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[5];
                            zbbagData.skillStr[6] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[6];
                            zbbagData.skillStr[7] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[7];
                            zbbagData.skillStr[8] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[8];
                            zbbagData.skillStr[9] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[9];
                            zbbagData.skillStr[10] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[10];
                            zbbagData.skillStr[11] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[11];
                            zbbagData.skillStr[12] = GameDataManager.gameData_chongzhuwear.zhuangbei.skillStr[12];
                            // Same index, so list length and order stay the same.
                            GameDataManager.gameData_getzb[i] = zbbagData;
                        }
                    }
                }
                // -1003 is the value unique to this handler.
                GamePlay_Panel.currentIndex = -1003;
                // Requested after the local merge, with the current user id.
                Order_getzb(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                // Failure stores only the flag, then shows the server's "err" text.
                GameDataManager.gameData_chongzhuwear.success = success;
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
    /// <summary>
    /// 神器修复返回
    /// </summary>
    /// <param name="socket">Socket.</param>
    /// <param name="packet">Packet.</param>
    /// <param name="args">Arguments.</param>
    public static void Res_shenqiwearRes(Socket socket, Packet packet, params object[] args)
    {
        // The artifact reply writes into gameData_duanzaowear, a GameData_duanzao, so code reading
        // its result must look there and not in a record named for this handler.
        HideServerBlock();
        // Reset on every reply, as in the other three handlers.
        GameDataManager.gameData_duanzaowear = new GameData_duanzao();
        // Needs zhuangbei to exist right after construction; 13 slots match ss1 to ss13.
        GameDataManager.gameData_duanzaowear.zhuangbei.skillStr = new string[13];
        if (args != null && args.Length != 0)
        {
            var data = args[0] as Dictionary<string, object>;
            // A non-dictionary first argument throws here through the null data reference; null
            // success converts to 0.
            int success = Convert.ToInt32(data["success"]);
            if (success == 1)
            {
                var zbData = data["data"] as Dictionary<string, object>;
                GameDataManager.gameData_duanzaowear.success = success;
                GameDataManager.gameData_duanzaowear.id = Convert.ToInt32(zbData["ID"]);
                // The same "ID" value fills both id and zbbagid.
                GameDataManager.gameData_duanzaowear.zhuangbei.zbbagid = Convert.ToInt32(zbData["ID"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.type = Convert.ToInt32(zbData["type"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.lv = Convert.ToInt32(zbData["lv"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.fumo = Convert.ToInt32(zbData["fumo"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.name = Convert.ToString(zbData["name"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.needlv = Convert.ToInt32(zbData["needlv"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.tu = Convert.ToString(zbData["tu"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.buwei = Convert.ToInt32(zbData["buwei"]);
                // skillStr[0] to skillStr[12] come from "ss1" to "ss13".
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[0] = Convert.ToString(zbData["ss1"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[1] = Convert.ToString(zbData["ss2"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[2] = Convert.ToString(zbData["ss3"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[3] = Convert.ToString(zbData["ss4"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[4] = Convert.ToString(zbData["ss5"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[5] = Convert.ToString(zbData["ss6"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[6] = Convert.ToString(zbData["ss7"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[7] = Convert.ToString(zbData["ss8"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[8] = Convert.ToString(zbData["ss9"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[9] = Convert.ToString(zbData["ss10"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[10] = Convert.ToString(zbData["ss11"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[11] = Convert.ToString(zbData["ss12"]);
                GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[12] = Convert.ToString(zbData["ss13"]);

                
                // If the gear panel is closed, the list entry is not merged, but currentIndex and
                // Order_getzb still run.
                if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
                {
                    int chosenIndex = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().chosenGearIndex;
                    for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
                    {
                        // Only the chosenIndex entry changes; an out-of-range index changes none.
                        if (i == chosenIndex)
                        {
                            // A new object replaces the entry; old references keep the earlier
                            // values.
                            GameData_zbbag zbbagData = new GameData_zbbag();
                            zbbagData.skillStr = new string[13];

                            zbbagData.id = GameDataManager.gameData_duanzaowear.id;
                            zbbagData.zbbagid = GameDataManager.gameData_duanzaowear.zhuangbei.zbbagid;
                            zbbagData.type = GameDataManager.gameData_duanzaowear.zhuangbei.type;
                            zbbagData.lv = GameDataManager.gameData_duanzaowear.zhuangbei.lv;
                            zbbagData.fumo = GameDataManager.gameData_duanzaowear.zhuangbei.fumo;
                            // kong1 to kong3 plus map, rate, max, min and sellprice keep the
                            // replaced entry's values.
                            zbbagData.kong1 = GameDataManager.gameData_getzb[i].kong1;
                            zbbagData.kong2 = GameDataManager.gameData_getzb[i].kong2;
                            zbbagData.kong3 = GameDataManager.gameData_getzb[i].kong3;
                            zbbagData.name = GameDataManager.gameData_duanzaowear.zhuangbei.name;
                            zbbagData.buwei = GameDataManager.gameData_duanzaowear.zhuangbei.buwei;
                            zbbagData.tu = GameDataManager.gameData_duanzaowear.zhuangbei.tu;
                            zbbagData.map = GameDataManager.gameData_getzb[i].map;
                            zbbagData.rate = GameDataManager.gameData_getzb[i].rate;
                            zbbagData.max = GameDataManager.gameData_getzb[i].max;
                            zbbagData.min = GameDataManager.gameData_getzb[i].min;
                            zbbagData.sellprice = GameDataManager.gameData_getzb[i].sellprice;
                            zbbagData.needlv = GameDataManager.gameData_duanzaowear.zhuangbei.needlv;
                            zbbagData.skillStr[0] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[0];
                            zbbagData.skillStr[1] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[1];
                            zbbagData.skillStr[2] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[2];
                            zbbagData.skillStr[3] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[3];
                            zbbagData.skillStr[4] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[4];
                            zbbagData.skillStr[5] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[5];
                            zbbagData.skillStr[6] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[6];
                            zbbagData.skillStr[7] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[7];
                            zbbagData.skillStr[8] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[8];
                            zbbagData.skillStr[9] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[9];
                            zbbagData.skillStr[10] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[10];
                            zbbagData.skillStr[11] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[11];
                            zbbagData.skillStr[12] = GameDataManager.gameData_duanzaowear.zhuangbei.skillStr[12];
                            // The merged entry is written back at its original position.
                            GameDataManager.gameData_getzb[i] = zbbagData;
                        }
                    }
                }
                // -1004 marks this handler as the last of the four to run.
                GamePlay_Panel.currentIndex = -1004;
                // Sent after the merge, whether or not the panel was found.
                Order_getzb(GameDataManager.GetUserId());
            }
            else if (success == 0)
            {
                // Only the flag is stored on failure; the other fields keep their fresh values.
                GameDataManager.gameData_duanzaowear.success = success;
                // Shows the server's "err" text; a missing key throws after the flag is set.
                GamePlay_Panel.ShowPopInfo(Convert.ToString(data["err"]));
            }
        }
    }
}
