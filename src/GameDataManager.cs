/*
 * Holds the game's shared state. Static fields keep the data the panels use, and static getters
 * and setters wrap GameAntiCheatManager, so each setting is saved in ObscuredPrefs under a fixed
 * key. On enable and again on start, it sets the main UI reference and saves a first-run flag,
 * running first-time setup when the flag is unset. It then rebuilds the item and skill lists from
 * a saved count plus indexed keys. Helpers turn equipment attribute strings into a grade, turn
 * grades and gem ids into colour strings, and map the role status leichong value to a VIP level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class GameDataManager : MonoBehaviour
{

    [SerializeField]//游戏数据（玩家的服务器信息）
    public static WWWGameData wwwGameData;
    [SerializeField]//游戏数据
    public static GameData gameData;

    [SerializeField]//游戏主UI
    public static GamePlay_Panel mainUI;
    /// <summary>
    /// Assigned in the inspector and copied into the static mainUI on enable and on start, so
    /// static code can reach the panel.
    /// </summary>
    public GamePlay_Panel mMainUI;

    [SerializeField]//服务器名称
    public static List<GameData_serverName> gameData_serverName;

    [SerializeField]//游戏数据（主界面）
    public static List<GameData_getMap> gameData_getMap;
    [SerializeField]//游戏数据（副本界面）
    public static List<GameData_getFuben> gameData_getFuben;
    public static int gameData_getfuben_mapIndex;
    [SerializeField]//游戏数据（刷地图）
    public static GameData_daguai gameData_daguai;
    [SerializeField]//游戏数据（刷本）
    public static GameData_fuben gameData_fuben;


    [SerializeField]//游戏数据（技能界面）
    public static List<GameData_getSkills> gameData_getSkills;


    [SerializeField]//游戏数据（商城界面）
    public static List<GameData_shop> gameData_getShop;
    public static List<GameData_shop> gameData_getjifenShop;//积分商店

    [SerializeField]//购买物品数据
    public static GameData_shop_buyItem gameData_getShop_buyItem;
    public static GameData_shop_buyItem gameData_getjifenShop_buyItemjifen;


    [SerializeField]//游戏数据（市场界面）
    public static List<GameData_market> gameData_getmarket_total;
    public static List<GameData_market> gameData_getmarket_me;

    [SerializeField]//购买物品数据
    public static GameData_market gameData_buymarket;
    [SerializeField]//购买物品数据
    public static GameData_market_shangjia gameData_buymarket_shangjia;
    [SerializeField]//购买物品数据
    public static GameData_market_xiajia gameData_buymarket_xiajia;


    [SerializeField]//游戏数据（背包界面）
    public static List<GameData_bag> gameData_getbag;

    [SerializeField]//游戏数据（背包界面）总包裹
    public static List<GameData_zbbag> gameData_getzbbagTotal;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_1;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_2;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_3;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_4;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_5;

    [SerializeField]//游戏数据（背包界面）装备包裹
    public static List<GameData_zbbag> gameData_getzbbag_6;

    [SerializeField]//游戏数据（背包界面）装备包裹(已穿戴)
    public static List<GameData_zbbag> gameData_getzb;


    [SerializeField]//游戏数据（商城界面）
    public static List<GameData_zbshop> gameData_getzbshop;
    public static List<GameData_zbshop> gameData_getjifenzbShop;//积分商店
    
    [SerializeField]//购买物品数据
    public static GameData_buyzb gameData_buyzb;
    [SerializeField]//购买物品数据
    public static GameData_buyzb gameData_buyzbjifen;


    [SerializeField]//游戏数据（角色状态）
    public static GameData_getrolestatus gameData_getrolestatus;

    
    public static int gameData_getpercent;

    public static GameData_duanzao gameData_duanzao;

    public static GameData_chongzhu gameData_chongzhu;

    public static GameData_fumo gameData_coinfumo;
    public static GameData_fumo gameData_diamondfumo;

    public static GameData_fenjie gameData_fenjie;

    public static GameData_chuandai gameData_chuandai;

    public static GameData_qianghua gameData_qianghua;

    public static GameData_chouzb gameData_chouzb;

    public static GameData_rank gameData_rankpk;
    public static GameData_rank gameData_ranklv;

    public static List<GameData_getmission> gameData_getmissions;

    public static GameData_donemission gameData_donemission;

    public static GameData_kuangBattle gameData_kuangBattle;


    public static List<GameData_getchengchis> gameData_getchengchis;

    public static GameData_bossBattle gameData_bossBattle;

    public static List<GameData_getboss> gameData_getboss;



    public static List<GameData_getmail> gameData_getmails;
    public static GameData_donemail gameData_donemail;
    public static List<GameData_zongmen_total> gameData_zongmen_total;
    public static GameData_zongmen_me gameData_zongmen_me;

    public static List<GameData_getkuaqu> gameData_getkuaqu;

    public static GameData_kuaquBattle gameData_kuaquBattle;

    #region 穿戴预览
    public static GameData_duanzao gameData_duanzaowear;
    public static GameData_chongzhu gameData_chongzhuwear;
    public static GameData_fumo gameData_coinfumowear;
    public static GameData_fumo gameData_diamondfumowear;
    public static GameData_qianghua gameData_qianghuawear;
    #endregion

    #region 宝石
    public static List<GameData_itemGem> gameData_itemGem;
    #endregion

    // Use this for initialization
    void OnEnable()
    {
        mainUI = mMainUI;

        // ObscuredPrefs.GetBool gives false for a missing key, so a fresh install takes this
        // branch once; the flag is saved before setup, so later passes skip it.
        if (GetGameData<bool>("isFirstTime") == false)
        {
            SaveGameData(true, "isFirstTime");
            CreateNewGameData();
        }
        // LoadGameData writes into the static gameData, so that object must already be assigned
        // when this runs.
        LoadGameData();
    }

    void Start()
    {
        //生成主ui
        mainUI = mMainUI;

        // Keeps the device screen from dimming or locking while the game is open.
        UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //首先设置文本集

        GameTextManager.Set_AllData();

        // Repeats the first-run check and load from OnEnable; since OnEnable has already saved the
        // flag, this pass normally only reloads the lists.
        if (GetGameData<bool>("isFirstTime") == false)
        {
            SaveGameData(true, "isFirstTime");
            CreateNewGameData();
        }
        LoadGameData();
    }

    public static void ReStart()
    {
        // Loads the scene named GameRestart asynchronously; the current scene stays until that
        // load finishes.
        SceneManager.LoadSceneAsync("GameRestart");
    }

    /// <summary>
    /// Runs only on first launch, from OnEnable or Start, and loads the text tables, the same call
    /// Start makes every time.
    /// </summary>
    public static void CreateNewGameData()
    {

        //首先设置文本集
        GameTextManager.Set_AllData();
    }

    /// <summary>
    /// Replaces gameData.buluo_item and gameData.buluo_skill with new lists built from prefs,
    /// discarding whatever they held. For example, a saved buluo_item_count of 2 reads
    /// buluo_item_name_0 and buluo_item_name_1 with their type, skill, level and ability keys,
    /// while a missing count reads as 0 and leaves the list empty.
    /// </summary>
    public static void LoadGameData()
    {
        {
            //加载物品列表
            gameData.buluo_item = new List<Item>();
            // The count is read from prefs again on every loop test, so it must not change while
            // loading.
            for (int i = 0; i < GetGameData<int>("buluo_item_count"); i++)
            {
                Item item = new Item();
                item.name = GetGameData<string>("buluo_item_name_" + i);
                item.type = GetGameData<int>("buluo_item_type_" + i);
                item.skill = GetGameData<int>("buluo_item_skill_" + i);
                item.level = GetGameData<int>("buluo_item_level_" + i);
                item.ability = GetGameData<int>("buluo_item_ability_" + i);
                gameData.buluo_item.Add(item);
            }

            //加载技能列表
            gameData.buluo_skill = new List<Skill>();
            for (int i = 0; i < GetGameData<int>("buluo_skill_count"); i++)
            {
                Skill skill = new Skill();
                skill.name = GetGameData<string>("buluo_skill_name_" + i);
                skill.type = GetGameData<int>("buluo_skill_type_" + i);
                skill.skill = GetGameData<int>("buluo_skill_skill_" + i);
                skill.level = GetGameData<int>("buluo_skill_level_" + i);
                skill.ability = GetGameData<int>("buluo_skill_ability_" + i);
                gameData.buluo_skill.Add(skill);
            }
        }
    }




    //接收已登录账号的信息
    public static void GetWWWGameData(JObject obj)
    {
    }

    #region 游戏存档接口
    /// <summary>
    /// These wrappers forward to GameAntiCheatManager, so every accessor below shares its
    /// ObscuredPrefs store and key.
    /// </summary>
    public static T GetGameData<T>(string saveName)
    {
        return GameAntiCheatManager.GetGameData<T>(saveName);
    }
    public static void SaveGameData(int data, string saveName)
    {
        GameAntiCheatManager.SaveGameData(data, saveName);
    }
    public static void SaveGameData(string data, string saveName)
    {
        GameAntiCheatManager.SaveGameData(data, saveName);
    }
    public static void SaveGameData(float data, string saveName)
    {
        GameAntiCheatManager.SaveGameData(data, saveName);
    }
    public static void SaveGameData(bool data, string saveName)
    {
        GameAntiCheatManager.SaveGameData(data, saveName);
    }
    #endregion


    #region 玩家账号信息
    //玩家id
    public static string GetUserId()
    {
        // GameMenuManager compares this with an empty string to decide whether a saved login
        // exists.
        return GetGameData<string>("userid");
    }
    public static void SetUserId(string id)
    {
        SaveGameData(id, "userid");
    }

    //玩家账号
    public static string GetUserAccount()
    {
        return GetGameData<string>("userAccount");
    }
    public static void SetUserAccount(string account)
    {
        SaveGameData(account, "userAccount");
    }

    //玩家密码
    public static string GetUserPassword()
    {
        return GetGameData<string>("userPassword");
    }
    public static void SetUserPassword(string password)
    {
        SaveGameData(password, "userPassword");
    }

    //玩家职业
    public static int GetUserRole()
    {
        return GetGameData<int>("userRole");
    }
    public static void SetUserRole(int role)
    {
        SaveGameData(role, "userRole");
    }

    //地图id（刷地图专用）
    public static int GetMapId_daguai()
    {
        return GetGameData<int>("mapId_daguai");
    }
    public static void SetMapId_daguai(int id)
    {
        SaveGameData(id, "mapId_daguai");
    }

    //怪物id（刷地图专用）
    public static int GetGuaiId_daguai()
    {
        // Stored under the key mousterId_daguai, which any other reader must match exactly.
        return GetGameData<int>("mousterId_daguai");
    }
    public static void SetGuaiId_daguai(int id)
    {
        SaveGameData(id, "mousterId_daguai");
    }
    #endregion

    #region 游戏设置信息

    //音效是否开启
    public static int GetSoundStatus()
    {
        // 0 means on and 1 means off, as the menu and music code read it; ObscuredPrefs.GetInt
        // gives 0 for a missing key, so sound starts on.
        return GetGameData<int>("soundStatus");
    }
    //音效是否开启
    public static void SetSoundStatus(int num)
    {
        SaveGameData(num, "soundStatus");
    }

    //音乐是否开启
    public static int GetMusicStatus()
    {
        // Same 0 for on and 1 for off convention as sound, so music also starts on for a fresh
        // install.
        return GetGameData<int>("musicStatus");
    }
    //音乐是否开启
    public static void SetMusicStatus(int num)
    {
        SaveGameData(num, "musicStatus");
    }

    //自动战斗是否开启
    public static int GetAutoBattle()
    {
        return GetGameData<int>("autoBattle");
    }
    //自动战斗是否开启
    public static void SetAutoBattle(int num)
    {
        SaveGameData(num, "autoBattle");
    }

    //自动一键分解是否开启
    public static int GetAutoYijianfenjie()
    {
        return GetGameData<int>("autoYijianfenjie");
    }
    //自动一键分解是否开启
    public static void SetAutoYijianfenjie(int num)
    {
        SaveGameData(num, "autoYijianfenjie");
    }

    #endregion

    #region 一键分解 手动
    /// <summary>
    /// One int per numbered slot, saved under yijianfenjie_manual_1 to yijianfenjie_manual_6;
    /// callers pick the slot by method name.
    /// </summary>
    public static int Get_yijianfenjie_manual_1()
    {
        return GetGameData<int>("yijianfenjie_manual_1");
    }
    public static void Set_yijianfenjie_manual_1(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_1");
    }

    public static int Get_yijianfenjie_manual_2()
    {
        return GetGameData<int>("yijianfenjie_manual_2");
    }
    public static void Set_yijianfenjie_manual_2(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_2");
    }

    public static int Get_yijianfenjie_manual_3()
    {
        return GetGameData<int>("yijianfenjie_manual_3");
    }
    public static void Set_yijianfenjie_manual_3(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_3");
    }

    public static int Get_yijianfenjie_manual_4()
    {
        return GetGameData<int>("yijianfenjie_manual_4");
    }
    public static void Set_yijianfenjie_manual_4(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_4");
    }

    public static int Get_yijianfenjie_manual_5()
    {
        return GetGameData<int>("yijianfenjie_manual_5");
    }
    public static void Set_yijianfenjie_manual_5(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_5");
    }

    public static int Get_yijianfenjie_manual_6()
    {
        return GetGameData<int>("yijianfenjie_manual_6");
    }
    public static void Set_yijianfenjie_manual_6(int num)
    {
        SaveGameData(num, "yijianfenjie_manual_6");
    }
    #endregion

    #region 一键分解 自动
    /// <summary>
    /// Mirrors the manual slots under separate yijianfenjie_auto keys, so the two sets never
    /// overwrite each other.
    /// </summary>
    public static int Get_yijianfenjie_auto_1()
    {
        return GetGameData<int>("yijianfenjie_auto_1");
    }
    public static void Set_yijianfenjie_auto_1(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_1");
    }

    public static int Get_yijianfenjie_auto_2()
    {
        return GetGameData<int>("yijianfenjie_auto_2");
    }
    public static void Set_yijianfenjie_auto_2(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_2");
    }

    public static int Get_yijianfenjie_auto_3()
    {
        return GetGameData<int>("yijianfenjie_auto_3");
    }
    public static void Set_yijianfenjie_auto_3(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_3");
    }

    public static int Get_yijianfenjie_auto_4()
    {
        return GetGameData<int>("yijianfenjie_auto_4");
    }
    public static void Set_yijianfenjie_auto_4(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_4");
    }

    public static int Get_yijianfenjie_auto_5()
    {
        return GetGameData<int>("yijianfenjie_auto_5");
    }
    public static void Set_yijianfenjie_auto_5(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_5");
    }

    public static int Get_yijianfenjie_auto_6()
    {
        return GetGameData<int>("yijianfenjie_auto_6");
    }
    public static void Set_yijianfenjie_auto_6(int num)
    {
        SaveGameData(num, "yijianfenjie_auto_6");
    }
    #endregion


    //通过字符串数组判断装备品阶
    public static int GetZhuangbeiRate(string[] skillStr)
    {
        // Returns the highest grade of any non-empty entry. Indices 2 to 6 give 1, index 12 gives
        // 2, and indices 7 to 11 give 3; indices 0, 1 and above 12 never raise it. For example,
        // entries 3 and 12 filled give 2, and adding entry 8 gives 3. An empty array, or one where
        // all entries are empty, gives 0. A null entry counts as filled, since only the empty
        // string is skipped.
        int rate = 0;

        for (int i = 0; i < skillStr.Length; i++)
        {
            if (skillStr[i] != "")
            {
                //副属性
                if (i >= 2 && i <= 6)
                {
                    // Each check only raises rate, so the result does not depend on the order of
                    // the entries.
                    if (rate < 1)
                        rate = 1;
                }
                //钻石属性
                if (i == 12)
                {
                    if (rate < 2)
                        rate = 2;
                }
                //15属性
                if (i >= 7 && i <= 11)
                {
                    if (rate < 3)
                        rate = 3;
                }
            }
        }

        return rate;
    }

    //通过品阶决定装备不同品阶颜色
    public static string GetZhuangbeiColor(int rate)
    {
        // Pairs with GetZhuangbeiRate: grade 0 white, 1 yellow, 2 orange, 3 red; any other rate
        // returns the empty string.
        string color = "";
        if (rate == 0)
        {
            color = GameTextManager.white;
        }
        else if (rate == 1)
        {
            color = GameTextManager.yellow;
        }
        else if (rate == 2)
        {
            color = GameTextManager.orange;
        }
        else if (rate == 3)
        {
            color = GameTextManager.red;
        }

        return color;
    }


    //通过宝石id取色
    public static string GetGemColor(int index)
    {
        string color = "";
        //颜色相同的是5个 5个5个换颜色
        int newIndex = index - 101;
        if (newIndex % 5 == 0)
        {
            color = GameTextManager.blue;
        }
        else if (newIndex % 5 == 1)
        {
            color = GameTextManager.yellow;
        }
        else if (newIndex % 5 == 2)
        {
            color = GameTextManager.red;
        }
        else if (newIndex % 5 == 3)
        {
            color = GameTextManager.orange;
        }
        else if (newIndex % 5 == 4)
        {
            color = GameTextManager.green;
        }

        return color;
    }


    //通过充值取vip等级
    public static int GetVipLevel()
    {
        //首先要限制vip等级的最高级
        GameTextManager.Set_vipLevel();
        //设置vip等级 初始为最大等级
        int vipLevel = GameTextManager.vipLevel.Count;
        //得到玩家充值度
        long leichong = gameData_getrolestatus.leichong;
        //比较玩家充值度
        for (int k = 0; k < GameTextManager.vipLevel.Count; k++)
        {
            // Stops at the first threshold above leichong and takes the index before it. With
            // thresholds 0, 100 and 500, a value of 50 stops at k = 1 and gives 0, and 120 stops
            // at k = 2 and gives 1. The thresholds must be ascending for this to hold, and
            // gameData_getrolestatus must be set.
            if (leichong < GameTextManager.vipLevel[k])
            {
                vipLevel = k - 1;
                break;
            }
        }
        // Reached when the value is below the first threshold, for example a negative value
        // against a first threshold of 0.
        if (vipLevel < 0)
        {
            vipLevel = 0;
        }
        // No threshold was above the value; for example, 600 against 0, 100 and 500 keeps the
        // level at Count, which is capped here to the last index, 2. An empty list starts at 0 and
        // ends as -1.
        if (vipLevel == GameTextManager.vipLevel.Count)
        {
            vipLevel = GameTextManager.vipLevel.Count - 1;
        }

        return vipLevel;
    }

}
