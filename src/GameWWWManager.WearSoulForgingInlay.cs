/*
 * Handles two socket responses for the equipment screen. The first rebuilds
 * GameDataManager.gameData_qianghuawear from the server's item record and patches the selected
 * entry of GameDataManager.gameData_getzb. The second reads kong, baoshi and name and passes them
 * to the gear panel. Both call HideServerBlock first and read args[0] as a string-keyed
 * dictionary, and on success both send Order_getzb so the equipment list is requested again. The
 * gear panel is found by its clone name under uiRoot and is optional; without it only the shared
 * data and the follow-up requests are affected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;

public partial class GameWWWManager : MonoBehaviour
{
    public static void Res_qianghuawearRes(Socket socket, Packet packet, params System.Object[] args)
    {
        // This runs before any parsing, so the blocking overlay is cleared even when the response
        // is empty.
        HideServerBlock();

        // A new record replaces the old one on every response, so no field from an earlier call
        // survives. When args is empty, the handler returns with this freshly constructed record
        // in place and none of its fields set here.
        GameDataManager.gameData_qianghuawear = new GameData_qianghua();
        // The thirteen slots match the ss1 to ss13 keys, which are read below into indices 0 to
        // 12.
        GameDataManager.gameData_qianghuawear.zhuangbei.skillStr = new string[13];

        if (args == null || args.Length == 0)
        {
            return;
        }

        // args[0] must be a dictionary holding a success key. The as-cast gives null for any other
        // type, and the indexer throws on a missing key.
        Dictionary<string, object> returnData = args[0] as Dictionary<string, object>;
        int success = Convert.ToInt32(returnData["success"]);
        // Only 1 and 0 have branches. Any other value ends the handler with the fresh record and
        // no popup or request.
        if (success == 1)
        {
            Dictionary<string, object> dataInfo = returnData["data"] as Dictionary<string, object>;
            GameDataManager.gameData_qianghuawear.success = success;
            // The same ID fills both id and zhuangbei.zbbagid, and both are copied into the list
            // entry below.
            GameDataManager.gameData_qianghuawear.id = Convert.ToInt32(dataInfo["ID"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.zbbagid = Convert.ToInt32(dataInfo["ID"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.type = Convert.ToInt32(dataInfo["type"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.lv = Convert.ToInt32(dataInfo["lv"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.fumo = Convert.ToInt32(dataInfo["fumo"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.name = Convert.ToString(dataInfo["name"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.needlv = Convert.ToInt32(dataInfo["needlv"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.tu = Convert.ToString(dataInfo["tu"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.buwei = Convert.ToInt32(dataInfo["buwei"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[0] = Convert.ToString(dataInfo["ss1"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[1] = Convert.ToString(dataInfo["ss2"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[2] = Convert.ToString(dataInfo["ss3"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[3] = Convert.ToString(dataInfo["ss4"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[4] = Convert.ToString(dataInfo["ss5"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[5] = Convert.ToString(dataInfo["ss6"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[6] = Convert.ToString(dataInfo["ss7"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[7] = Convert.ToString(dataInfo["ss8"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[8] = Convert.ToString(dataInfo["ss9"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[9] = Convert.ToString(dataInfo["ss10"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[10] = Convert.ToString(dataInfo["ss11"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[11] = Convert.ToString(dataInfo["ss12"]);
            GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[12] = Convert.ToString(dataInfo["ss13"]);
            // Patching the list needs chosenGearIndex from the open gear panel. When the panel is
            // absent, this step is skipped and only the request below is sent.
            if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
            {
                int chosenIndex = uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().chosenGearIndex;
                // The loop acts only when i == chosenIndex, so at most one entry is replaced. A
                // chosenIndex outside 0 to Count-1 changes nothing.
                for(int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
                {
                    if (i == chosenIndex)
                    {
                        // This builds a new object instead of editing the existing entry, so any
                        // other reference to the old entry keeps the old values. id, zbbagid,
                        // type, lv, fumo, name, buwei, tu, needlv and the skill strings come from
                        // the fresh record. kong1 to kong3, map, rate, max, min and sellprice are
                        // carried over from the current entry, because this handler reads no such
                        // keys from the response.
                        GameData_zbbag tempGameData_zbbag = new GameData_zbbag();
                        tempGameData_zbbag.skillStr = new string[13];

                        tempGameData_zbbag.id = GameDataManager.gameData_qianghuawear.id;
                        tempGameData_zbbag.zbbagid = GameDataManager.gameData_qianghuawear.zhuangbei.zbbagid;
                        tempGameData_zbbag.type = GameDataManager.gameData_qianghuawear.zhuangbei.type;
                        tempGameData_zbbag.lv = GameDataManager.gameData_qianghuawear.zhuangbei.lv;
                        tempGameData_zbbag.fumo = GameDataManager.gameData_qianghuawear.zhuangbei.fumo;
                        tempGameData_zbbag.kong1 = GameDataManager.gameData_getzb[i].kong1;
                        tempGameData_zbbag.kong2 = GameDataManager.gameData_getzb[i].kong2;
                        tempGameData_zbbag.kong3 = GameDataManager.gameData_getzb[i].kong3;
                        tempGameData_zbbag.name = GameDataManager.gameData_qianghuawear.zhuangbei.name;
                        tempGameData_zbbag.buwei = GameDataManager.gameData_qianghuawear.zhuangbei.buwei;
                        tempGameData_zbbag.tu = GameDataManager.gameData_qianghuawear.zhuangbei.tu;
                        tempGameData_zbbag.map = GameDataManager.gameData_getzb[i].map;
                        tempGameData_zbbag.rate = GameDataManager.gameData_getzb[i].rate;
                        tempGameData_zbbag.max = GameDataManager.gameData_getzb[i].max;
                        tempGameData_zbbag.min = GameDataManager.gameData_getzb[i].min;
                        tempGameData_zbbag.sellprice = GameDataManager.gameData_getzb[i].sellprice;
                        tempGameData_zbbag.needlv = GameDataManager.gameData_qianghuawear.zhuangbei.needlv;
                        tempGameData_zbbag.skillStr[0] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[0];
                        tempGameData_zbbag.skillStr[1] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[1];
                        tempGameData_zbbag.skillStr[2] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[2];
                        tempGameData_zbbag.skillStr[3] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[3];
                        tempGameData_zbbag.skillStr[4] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[4];
                        tempGameData_zbbag.skillStr[5] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[5];
                        tempGameData_zbbag.skillStr[6] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[6];
                        tempGameData_zbbag.skillStr[7] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[7];
                        tempGameData_zbbag.skillStr[8] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[8];
                        tempGameData_zbbag.skillStr[9] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[9];
                        tempGameData_zbbag.skillStr[10] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[10];
                        tempGameData_zbbag.skillStr[11] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[11];
                        tempGameData_zbbag.skillStr[12] = GameDataManager.gameData_qianghuawear.zhuangbei.skillStr[12];

                        GameDataManager.gameData_getzb[i] = tempGameData_zbbag;
                    }
                }
            }
            // Both lines run whether or not the panel was found, so the list is requested again
            // even after the local patch.
            GamePlay_Panel.currentIndex = -1005;
            Order_getzb(GameDataManager.GetUserId());
        }
        else if (success == 0)
        {
            // The failure is recorded so code reading gameData_qianghuawear.success sees 0, and
            // the server's err text is shown as a popup.
            GameDataManager.gameData_qianghuawear.success = success;
            GamePlay_Panel.ShowPopInfo(Convert.ToString(returnData["err"]));
        }
    }

    public static void Res_xiangqianwearRes(Socket socket, Packet packet, params System.Object[] args)
    {
        HideServerBlock();
        if (args == null || args.Length == 0)
        {
            return;
        }

        Dictionary<string, object> returnData = args[0] as Dictionary<string, object>;
        // Unlike the handler above, success and msg are read from inside the data dictionary, so
        // returnData is first replaced by that inner dictionary.
        returnData = returnData["data"] as Dictionary<string, object>;
        int success = Convert.ToInt32(returnData["success"]);
        string msg = Convert.ToString(returnData["msg"]);
        // Any value other than 1 ends the handler with no requests and no popup.
        if (success == 1)
        {
            int kong = Convert.ToInt32(returnData["kong"]);
            int baoshi = Convert.ToInt32(returnData["baoshi"]);
            string name = Convert.ToString(returnData["name"]);
            // The bag and the equipment list are requested again. Then kong, baoshi and name from
            // this response go straight to the open gear panel.
            Order_getbag(GameDataManager.GetUserId());
            Order_getzb(GameDataManager.GetUserId());
            if (uiRoot.transform.Find("Panel_ui_4_gear(Clone)") != null)
            {
                uiRoot.transform.Find("Panel_ui_4_gear(Clone)").GetComponent<Panel_ui_4_gear>().RefreshGemXiangQianResultUI(kong, baoshi, name);
            }
            GamePlay_Panel.ShowPopInfo(msg);
        }
    }
}
