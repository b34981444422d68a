/*
 * Acts as a static gateway between the game UI and a game server. On Start it fetches a server
 * list over HTTP with WWW, parses it with plain string splitting into
 * GameDataManager.gameData_serverName, and refreshes the menu panel if it is open.
 * Order_registerOrLogin builds a BestHTTP Socket.IO SocketManager, sends the "reg" event once
 * connected, and binds each server reply event to a Res_ handler. The other Order_ methods emit
 * requests over that shared static Manager, so they require Order_registerOrLogin to have run
 * first. Most of them show a blocking panel, which Update hides about three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using BestHTTP.SocketIO;

public partial class GameWWWManager : MonoBehaviour
{
    /// <summary>
    /// Shared socket connection for every static Order_ method. It is null until
    /// Order_registerOrLogin creates it, and OnDestroy closes it and resets it to null. The Order_
    /// methods dereference it without a check.
    /// </summary>
    private static SocketManager Manager;
    /// <summary>
    /// Set in Start and used by the popup and block helpers, so those helpers can only run after
    /// Start has assigned it.
    /// </summary>
    private static GameObject uiRoot;
    /// <summary>
    /// Singleton reference set in Awake. It lets static code start coroutines on this component.
    /// </summary>
    public static GameWWWManager instance;


    /// <summary>
    /// Whole seconds left before the block panel is hidden. 0 means no countdown is running, and
    /// Update then does nothing.
    /// </summary>
    static float blockTime = 0;
    /// <summary>
    /// Time.time of the latest frame checked while a countdown runs.
    /// </summary>
    static float blockTime_current;
    /// <summary>
    /// Time.time at which the last one-second tick was counted. Update compares it with
    /// blockTime_current.
    /// </summary>
    static float blockTime_previous;

    public static string url_serverName;

    /// <summary>
    /// Assigned in Awake, so instance exists before any Start method runs and before Order_tim can
    /// be called.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Runs as a coroutine so that Start can wait for the server-list download. Before that it
    /// finds the UI root and resets the block countdown.
    /// </summary>
    IEnumerator Start()
    {
        uiRoot = GameObject.Find("UI Root");

        blockTime = 0;
        blockTime_current = Time.time;
        blockTime_previous = Time.time;

        // The address is stored in a public static field before the download starts.
        url_serverName = "http://server.example:3003";
        // Start does not continue until the list has been downloaded, parsed, or abandoned on
        // error.
        yield return WWW_getJson_serverName(url_serverName);
        yield return null;
    }

    /// <summary>
    /// Static entry point. It borrows the singleton because a coroutine can only be started from a
    /// MonoBehaviour instance.
    /// </summary>
    public static void Order_tim()
    {
        instance.StartCoroutine(instance.Upload());
    }

    IEnumerator Upload()
    {
        // The emit happens two seconds after Order_tim is called. No block panel is shown for it.
        yield return new WaitForSeconds(2);
        Dictionary<string, object> args1 = new Dictionary<string, object>();
        // The user id comes from GameDataManager, not from a parameter. Manager must already exist
        // when the wait ends.
        args1["userid"] = GameDataManager.GetUserId();
        Manager.Socket.Emit("KFlaRJmqfXr0YTm0", args1);
    }


    /// <summary>
    /// Parses the reply without a JSON library. It removes brackets, braces and quotes, splits on
    /// commas, then splits each piece on colons. For example,
    /// [{"ID":2,"port":3005,"name":"x:y","updatetime":"t"}] becomes
    /// ID:2,port:3005,name:x:y,updatetime:t, which yields one entry with id 2, port 3005 and name
    /// "x:y".
    /// </summary>
    IEnumerator WWW_getJson_serverName(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        // On a network error the coroutine ends quietly. The existing list is left unchanged and
        // the menu is not refreshed.
        if (www.error != null)
        {
            yield break;
        }
        // Because quotes are removed and pieces are split on every comma, a value that contains a
        // comma or a bracket would break into separate fields.
        string[] split = www.text.Replace("[", string.Empty).Replace("]", string.Empty).Replace("{", string.Empty).Replace("}", string.Empty).Replace("\"", string.Empty).Split(',');

        // The list is replaced before parsing, so entries from an earlier fetch are dropped even
        // if parsing then throws.
        GameDataManager.gameData_serverName = new List<GameData_serverName>();

        // These temporaries carry values from one object to the next. If an object lacks ID, port
        // or name, it reuses the previous entry's value.
        int id_temp = 0;
        int port_temp = 0;
        string name_temp = "";
        foreach (string strfield in split)
        {
            string[] fields = strfield.Split(':');
            // Keys that match none of the four names are ignored.
            if (fields[0] == "ID")
            {
                // int.Parse throws on a non-numeric value, which ends the coroutine and leaves the
                // list partly filled.
                id_temp = int.Parse(fields[1]);
            }
            else if (fields[0] == "port")
            {
                port_temp = int.Parse(fields[1]);
            }
            else if (fields[0] == "name")
            {
                // The name value must contain exactly one colon. It is rebuilt from the two halves
                // that Split produced, so a name without a colon throws IndexOutOfRangeException.
                // Anything after a second colon is lost.
                name_temp = fields[1] + ":" + fields[2];
            }
            else if (fields[0] == "updatetime")
            {
                // An entry is committed only when updatetime is read. Each object therefore needs
                // updatetime after its ID, port and name keys, and the updatetime value itself is
                // not stored.
                GameData_serverName gameData_serverName_temp = new GameData_serverName();
                gameData_serverName_temp.id = id_temp;
                gameData_serverName_temp.port = port_temp;
                gameData_serverName_temp.name = name_temp;
                GameDataManager.gameData_serverName.Add(gameData_serverName_temp);
            }
        }
        // The menu panel is refreshed only if it is currently in the scene.
        GameObject go_gameMenu_panel = GameObject.Find("GameMenu_Panel");
        if (go_gameMenu_panel != null)
        {
            go_gameMenu_panel.GetComponent<GameMenuManager>().RefreshServerInfo();
        }

    }

    /// <summary>
    /// Closing the connection and clearing the static field lets a later Order_registerOrLogin
    /// start from a fresh manager.
    /// </summary>
    void OnDestroy()
    {
        if (Manager != null)
        {
            Manager.Close();
            Manager = null;
        }

    }

    //=========================================================================================
    //--------------------------------WWW  Operations------------------------------------------
    //弹窗
    public static void ShowServerPopup(string info)
    {
        // Expects the hierarchy UI Root/PopUI/Panel_ui_serverPopup. A missing level makes Find
        // return null and throws NullReferenceException.
        GameObject pop = uiRoot.transform.Find("PopUI").transform.Find("Panel_ui_serverPopup").gameObject;
        pop.SetActive(true);
        pop.GetComponent<Panel_ui_serverErrorPopup>().SetInfo(info);
    }

    //通讯遮罩
    public static void ShowServerBlock()
    {

        // Both levels are checked first. If either is missing, nothing is shown and the countdown
        // is not started.
        if (uiRoot.transform.Find("PopUI") != null && uiRoot.transform.Find("PopUI").transform.Find("Panel_ui_serverBlock")!=null)
        {
            uiRoot.transform.Find("PopUI").transform.Find("Panel_ui_serverBlock").gameObject.SetActive(true);

            // Each call restarts the countdown at 3, even if a panel is already showing. Hiding
            // therefore happens about three seconds after the latest request.
            blockTime = 3;
            blockTime_current = Time.time;
            blockTime_previous = Time.time;
        }
    }

    /// <summary>
    /// Unlike ShowServerBlock, this does no null checks. In this class it is called only from
    /// Update when the countdown reaches zero.
    /// </summary>
    public static void HideServerBlock()
    {
        uiRoot.transform.Find("PopUI").transform.Find("Panel_ui_serverBlock").gameObject.SetActive(false);
    }

    /// <summary>
    /// Counts the block countdown down once per elapsed second. If ShowServerBlock runs at t=10.0,
    /// blockTime goes from 3 to 2 at the first frame at or after 11.0, to 1 after 12.0, and to 0
    /// after 13.0, which hides the panel.
    /// </summary>
    private void Update()
    {
        if (blockTime > 0)
        {
            blockTime_current = Time.time;
            if (Mathf.Abs(blockTime_current - blockTime_previous) >= 1.0f)
            {
                // The tick timestamp is moved to the current frame time, not to the previous tick
                // plus one. Frame lag therefore adds up slightly across ticks.
                blockTime_previous = blockTime_current;
                blockTime -= 1;
                if (blockTime <= 0)
                {
                    // Clamps to 0 so the first check stops further ticks until the next
                    // ShowServerBlock.
                    blockTime = 0;
                    HideServerBlock();
                }
            }

        }

    }


    //------------------------------------------------------------------------------------------
    //登陆注册......................
    public static void Order_registerOrLogin(string str_account, string str_password, int mode)
    {
        // The block panel covers the UI while the connection and registration are in flight.
        ShowServerBlock();

        // Any earlier connection is closed before the static field is replaced, so only one
        // manager is in use at a time.
        if (Manager != null)
        {
            Manager.Close();
        }
        // Connects to GameMenuManager.str_serverName, not to url_serverName.
        Manager = new SocketManager(new System.Uri(GameMenuManager.str_serverName));
        // On each Connect event the lambda sends "reg" with the captured account, password and
        // mode, but only while GameMenu_Panel exists in the scene. The mode value is sent under
        // the key "iszhuce".
        Manager.Socket.On(SocketIOEventTypes.Connect, (s, p, a) =>
        {
            if (GameObject.Find("GameMenu_Panel") != null)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["name"] = str_account;
                data["pass"] = str_password;
                data["iszhuce"] = mode;
                // Reads the static Manager when the callback runs, so it uses whichever manager is
                // current at that moment.
                Manager.Socket.Emit("reg", data);
            }
        });
        Manager.Socket.On(SocketIOEventTypes.Disconnect, (s, p, a) =>
        {
            Debug.Log("WWW Disconnect!!!");
        });
        // All reply events are bound here, right after construction, so every Order_ request sent
        // later over this manager has its handler in place. A second login call creates a new
        // manager and binds them again.
        Manager.Socket.On("getreg", Res_setRegisterOrLogin);
        Manager.Socket.On("popup", Res_popup); //无意义的气泡请求返回
        Manager.Socket.On("getmapRes", Res_getmapRes); //地图信息列表请求返回
        Manager.Socket.On("getfubenRes", Res_getfubenRes); //副本信息列表请求返回
        Manager.Socket.On("daguaiRes", Res_daguaiRes); //打怪战斗请求返回
        Manager.Socket.On("fubenRes", Res_fubenRes); //打副本战斗请求返回
        Manager.Socket.On("getskillsRes", Res_getskillsRes); //技能列表请求返回
        Manager.Socket.On("useskillRes", Res_useskillRes); //技能替换请求返回
        Manager.Socket.On("getShopRes", Res_getShopRes); //金币商店信息请求返回
        Manager.Socket.On("getjifenShopRes", Res_getjifenShopRes); //积分商店信息请求返回
        Manager.Socket.On("updatebag", Res_updatebag); //道具背包更新
        Manager.Socket.On("getzbbagRes", Res_getzbbagRes); //装备背包更新
        Manager.Socket.On("getzbRes", Res_getzbRes);  //装备信息更新
        Manager.Socket.On("chuanRes", Res_chuanRes); //换装备请求
        Manager.Socket.On("tuoRes", Res_tuoRes); //脱装备请求
        Manager.Socket.On("updateroleinfo", Res_updateroleinfo); //刷新角色数值信息请求
        Manager.Socket.On("chongzhiRes", Res_chongzhiRes); //充值请求
        Manager.Socket.On("getmarketRes", Res_getmarketRes); //坊市信息更新
        Manager.Socket.On("buymarketRes", Res_buymarketRes); //坊市购买请求
        Manager.Socket.On("shangjiaRes", Res_shangjiaRes); //坊市上架请求
        Manager.Socket.On("xiajiaRes", Res_xiajiaRes); //坊市下架请求
        Manager.Socket.On("buyItemRes", Res_buyItemRes); //金币商城购买请求
        Manager.Socket.On("buyItemjifenRes", Res_buyItemjifenRes); //积分商城购买请求
        Manager.Socket.On("getpercentRes", Res_getpercentRes); //获取三大属性信息
        Manager.Socket.On("coinfumoRes", Res_coinfumoRes); //铜币附魔请求
        Manager.Socket.On("diamondfumoRes", Res_diamondfumoRes); //钻石附魔请求
        Manager.Socket.On("chongzhuRes", Res_chongzhuRes); //重铸请求
        Manager.Socket.On("shenqiRes", Res_shenqiRes); //神器铸造请求
        Manager.Socket.On("qianghuaRes", Res_qianghuaRes); //铸魂请求
        Manager.Socket.On("fenjieRes", Res_fenjieRes); //装备分解请求
        Manager.Socket.On("getzbshopRes", Res_getzbshopRes); //获取装备商店信息
        Manager.Socket.On("getjifenzbShopRes", Res_getjifenzbShopRes); //获取装备积分兑换商店信息
        Manager.Socket.On("buyzbRes", Res_buyzbRes); //购买装备
        Manager.Socket.On("buyzbjifenRes", Res_buyzbjifenRes); //积分购买装备
        Manager.Socket.On("chouzbRes", Res_chouzbRes); // 求装备
        Manager.Socket.On("rankpkRes", Res_rankpkRes); //pk战力排行榜
        Manager.Socket.On("ranklvRes", Res_ranklvRes); //pk等级排行榜
        Manager.Socket.On("getmissionsRes", Res_getmissionsRes); //请求主线任务列表
        Manager.Socket.On("donemissionRes", Res_donemissionRes); //完成主线任务
        Manager.Socket.On("news", Res_news); //进度更新通知投递
        Manager.Socket.On("gongchengRes", Res_gongcheng); //攻城
        Manager.Socket.On("getchengchisRes", Res_getchengchis); //获取本服城池信息
        Manager.Socket.On("wakuangRes", Res_wakuang); //挖矿
        Manager.Socket.On("yijianfenjieRes", Res_yijianfenjie); //一键分解装备
        Manager.Socket.On("useitemRes", Res_useitem); //使用道具
        Manager.Socket.On("getmailsRes", Res_getmailsRes); //请求邮件列表
        Manager.Socket.On("donemailsRes", Res_donemailsRes); //完成邮件
        Manager.Socket.On("quitteamRes", Res_quitteamRes); //脱离队伍
        Manager.Socket.On("lockRes", Res_lockRes); //装备上锁
        Manager.Socket.On("xiangqianRes", Res_xiangqianRes); //装备镶嵌
        Manager.Socket.On("getzongmensRes", Res_getzongmensRes); //获取宗门列表
        Manager.Socket.On("createzongmenRes", Res_createzongmenRes); //创建宗门
        Manager.Socket.On("quitzongmenRes", Res_quitzongmenRes); //离开宗门
        Manager.Socket.On("joinzongmenRes", Res_joinzongmenRes); //加入宗门
        Manager.Socket.On("buffzongmenRes", Res_buffzongmenRes); //宗门增益
        Manager.Socket.On("setzhiyeRes", Res_setzhiyeRes); //变性
        Manager.Socket.On("getbossRes", Res_getbossRes); //boss列表请求
        Manager.Socket.On("dabossRes", Res_dabossRes); //挑战boss请求回
        Manager.Socket.On("getkuaquRes", Res_getkuaquRes);
        Manager.Socket.On("kuaquRes", Res_kuaquRes);
        Manager.Socket.On("coinfumowearRes", Res_coinfumowearRes); //铜币附魔应用请求
        Manager.Socket.On("diamondfumowearRes", Res_diamondfumowearRes); //钻石附魔应用请求
        Manager.Socket.On("chongzhuwearRes", Res_chongzhuwearRes); //重铸应用请求
        Manager.Socket.On("shenqiwearRes", Res_shenqiwearRes); //神器铸造应用请求
        Manager.Socket.On("qianghuawearRes", Res_qianghuawearRes); //铸魂应用请求
        Manager.Socket.On("xiangqianwearRes", Res_xiangqianwearRes); //镶嵌应用请求


        // Socket errors are only logged. The block panel still clears through the Update
        // countdown.
        Manager.Socket.On(SocketIOEventTypes.Error, (socket, packet, args) => Debug.Log("WWW ERROR!!!"));
    }
    //客户端上报地图信息
    public static void Order_getmap(string str_userid)
    {
        // Typical request pattern: show the block panel, build a dictionary keyed by the server's
        // field names, and emit it on the shared socket. The reply arrives asynchronously through
        // the matching handler bound in Order_registerOrLogin.
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getmap", data);
    }

    //客户端上报副本信息
    public static void Order_getfuben(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getfuben", data);
    }
    //客户端上报打怪请求
    public static void Order_daguai(string str_userid, int guaiid)
    {
        // Unlike most requests, the fight request shows no block panel.
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["guaiid"] = guaiid;
        Manager.Socket.Emit("daguai", data);
    }
    /// <summary>
    /// Overload that sends the same "daguai" event with an extra "leibie" field. The server
    /// receives three keys instead of two.
    /// </summary>
    public static void Order_daguai(string str_userid, int guaiid,int leibie)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["guaiid"] = guaiid;
        data["leibie"] = leibie;
        Manager.Socket.Emit("daguai", data);
    }
    //客户端上报打副本请求
    public static void Order_fuben(string str_userid, int fubenid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["fubenid"] = fubenid;
        Manager.Socket.Emit("fuben", data);
    }

    //客户端上报技能列表请求
    public static void Order_getskills(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getskills", data);

    }
    //客户端上报技能替换请求
    public static void Order_useskill(string str_userid, int[] skillArray)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        // The int array is passed to Emit as is, for the library to serialize.
        data["skills"] = skillArray;
        Manager.Socket.Emit("useskill", data);
    }
    //客户端上报金币商店请求
    public static void Order_getShop(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getShop", data);
    }
    //客户端上报积分商店请求
    public static void Order_getjifenShop(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getjifenShop", data);
    }
    //客户端上报道具背包请求
    public static void Order_getbag(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getbag", data);
    }
    //客户端上报装备背包请求
    public static void Order_getzbbag(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getzbbag", data);
    }
    //客户端装备装备信息请求
    public static void Order_getzb(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getzb", data);
    }

    //穿装备请求
    public static void Order_chuan(string str_userid,int int_zbbagid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbbagid"] = int_zbbagid;

        // Only the equipment bag id and user id are sent. Which slot to use is not part of the
        // request.
        Manager.Socket.Emit("chuan", data);
    }
    //脱装备请求
    public static void Order_tuo(string str_userid,int int_buwei)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["buwei"] = int_buwei;

        Manager.Socket.Emit("tuo", data);
    }

    //获取角色状态数值请求
    public static void Order_getrolestatus(string str_userid)
    {
        // Sent without a block panel, so the role status can be refreshed without covering the UI.
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getrolestatus", data);
    }

    //获取坊市信息
    public static void Order_getmarket(string str_userid)//UID可选输入
    {
        ShowServerBlock();
        // An empty string sends an empty payload with no "userid" key. A null user id takes the
        // else branch and sends "userid" as null.
        if (str_userid == "")
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            Manager.Socket.Emit("getmarket", data);
        }
        else
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data["userid"] = str_userid;
            Manager.Socket.Emit("getmarket", data);

        }
    }

    //充值请求
    public static void Order_chongzhi(string str_userid, int chongzhiAmount)
    {
        // The amount is sent as "num". No range check is made on this side, so zero or negative
        // values reach the server unchanged.
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["num"] = chongzhiAmount;
        Manager.Socket.Emit("chongzhi", data);
    }

    //购买坊市请求
    public static void Order_buymarket(string str_userid, int mid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["marketid"] = mid;
        Manager.Socket.Emit("buymarket", data);
    }

    //坊市上架
    public static void Order_shangjia(string str_userid, int itemid, int num, int price)
    {
        // Listing request: item id, quantity and price are sent as given, with no checks on this
        // side.
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["itemid"] = itemid;
        data["num"] = num;
        data["price"] = price;
        Manager.Socket.Emit("shangjia", data);
    }

    //坊市下架请求
    public static void Order_xiajia(string str_userid, int marketid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["marketid"] = marketid;
        Manager.Socket.Emit("xiajia", data);
    }

    //购物商店金币购买
    public static void Order_buyItem(string str_userid, int itemid, int buyNum)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["itemid"] = itemid;
        data["buyNum"] = buyNum;
        Manager.Socket.Emit("buyItem", data);
    }
    /// <summary>
    /// Same payload as Order_buyItem, sent on the separate "buyItemjifen" event.
    /// </summary>
    public static void Order_buyItemjifen(string str_userid, int itemid, int buyNum)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["itemid"] = itemid;
        data["buyNum"] = buyNum;
        Manager.Socket.Emit("buyItemjifen", data);
    }
    //获取各属性百分比请求
    public static void Order_getpercent(string str_userid)
    {
        // Like Order_getrolestatus, this sends without showing the block panel.
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getpercent", data);
    }

    //铜币附魔请求
    public static void Order_coinfumo(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("coinfumo", data);
    }
    //钻石附魔请求
    public static void Order_diamondfumo(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("diamondfumo", data);
    }

    //重铸请求
    public static void Order_chongzhu(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("chongzhu", data);
    }
    //神器铸造请求
    public static void Order_shenqi(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("shenqi", data);
    }
    //铸魂请求
    public static void Order_qianghua(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("qianghua", data);
    }
    //装备分解请求
    public static void Order_fenjie(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("fenjie", data);
    }

    //获取装备商店信息
    public static void Order_getzbshop(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getzbshop", data);

    }

    //获取积分装备兑换商店信息
    public static void Order_getjifenzbShop(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getjifenzbShop", data);

    }

    //装备商店金币购买
    public static void Order_buyzb(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("buyzb", data);
    }
    /// <summary>
    /// Same payload as Order_buyzb, sent on the "buyzbjifen" event.
    /// </summary>
    public static void Order_buyzbjifen(string str_userid, int zbid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        Manager.Socket.Emit("buyzbjifen", data);
    }

    //求装备
    public static void Order_chouzb(string str_userid, int price)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["price"] = price;
        Manager.Socket.Emit("chouzb", data);
    }


    //战力排行榜
    public static void Order_rankpk(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("rankpk", data);
    }

    //等级排行榜
    public static void Order_ranklv(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("ranklv", data);
    }

    //查看本服任务列表
    public static void Order_getmissions(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getmissions", data);
    }
    //完成任务
    public static void Order_donemissionRes(string str_userid, int mid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["mid"] = mid;
        Manager.Socket.Emit("donemission", data);
    }

    //看城池矿产信息

    public static void Order_getchengchis(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getchengchis", data);
    }

    //挖矿
    public static void Order_wakuang(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("wakuang", data);
    }

    /// <summary>
    /// Sends both "full" and "pinzhi" with the user id. How they filter the bulk breakdown is
    /// decided by the server.
    /// </summary>
    public static void Order_yijianfenjie(string str_userid, int full, int pinzhi)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["full"] = full;
        data["pinzhi"] = pinzhi;
        Manager.Socket.Emit("yijianfenjie", data);
    }

    public static void Order_kuangnews(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("kuangnews", data);
    }

    /// <summary>
    /// The item id parameter is sent under the lowercase key "itemid".
    /// </summary>
    public static void Order_useitem(string str_userid,int itemId, int num)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["itemid"] = itemId;
        data["num"] = num;
        Manager.Socket.Emit("useitem", data);

    }

    public static void Order_getmails(string str_userid  )
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getmails", data);
    }

    /// <summary>
    /// Besides the mail id, the request carries a "confirm" flag passed straight through from the
    /// caller.
    /// </summary>
    public static void Order_donemails(string str_userid,int mid, int confirm)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["mid"] = mid;
        data["confirm"] = confirm;
        Manager.Socket.Emit("donemails", data);
    }

    public static void Order_quitteam(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("quitteam", data);
    }

    public static void Order_zudui(string str_userid, string name)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["name"] = name;
        Manager.Socket.Emit("zudui", data);
    }

    /// <summary>
    /// The lock state is sent under the key "lock".
    /// </summary>
    public static void Order_lock(string str_userid,int zbid,int lockStatus)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        data["lock"] = lockStatus;
        Manager.Socket.Emit("lock", data);
    }

    /// <summary>
    /// Sends the equipment id together with "baoshi" and "kong". The server applies the change and
    /// replies on "xiangqianRes".
    /// </summary>
    public static void Order_xiangqian(string str_userid, int zbid, int baoshi, int kong)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        data["zbid"] = zbid;
        data["baoshi"] = baoshi;
        data["kong"] = kong;
        Manager.Socket.Emit("xiangqian", data);
    }


    /// <summary>
    /// Sends only the user id. The list arrives through the "getzongmensRes" handler.
    /// </summary>
    public static void Order_getzongmens(string str_userid)
    {
        ShowServerBlock();
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["userid"] = str_userid;
        Manager.Socket.Emit("getzongmens", data);
    }

}
