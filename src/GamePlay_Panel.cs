/*
 * Switches the game's UI screens. Each screen prefab in panel_ui pairs by index with a clone name
 * in uiPanelName, and the static currentIndex holds the open index, or -1 after Start. A Show
 * method skips work if its index is already current. Otherwise it destroys every other listed
 * clone, rebuilds its own clone under this object's parent and resets static flags on other panel
 * classes. Many ClickBtn handlers only send a GameWWWManager request and leave the build to the
 * matching public Show method. Static helpers reach this component through uiRoot, so Start must
 * have run first.
 */
using UnityEngine;
using System.Collections;

public class GamePlay_Panel : MonoBehaviour
{
    /// <summary>
    /// Set in Start by finding the object named "UI Root". Every screen lookup and every static
    /// pop-up helper goes through it, so until some instance's Start has run it is null.
    /// </summary>
    public static GameObject uiRoot;

    /// <summary>
    /// Static, so all instances share it. Values 0 to 19 match positions in panel_ui and
    /// uiPanelName, and -1 means no screen. Each Show method compares against it to skip a rebuild.
    /// ShowTiejiangpuInfo, ShowAuction and ShowShop also read its old value to pick the new
    /// screen's start mode.
    /// </summary>
    public static int currentIndex;
    public const int null_panel_index = 0;

    /// <summary>
    /// Only ClickBtn_1_battle switches this on; every Show method except ShowRoleChoose... and the
    /// battle handler switches it off.
    /// </summary>
    public GameObject gameInfoPanel;

    /// <summary>
    /// The pop-up prefabs are spawned under the object named PopUI, not under this panel.
    /// popInfoPrefab serves the one- and two-argument SetPopInfo, popInfoPrefabInTime the timed
    /// SetPopInfo, popInfoNumPrefab SetPopInfoNum, and scrollNewsPrefab ShowPopScrollNewsInfo.
    /// </summary>
    public GameObject popInfoPrefab;
    public GameObject popInfoPrefabInTime;
    public GameObject popInfoNumPrefab;
    public GameObject scrollNewsPrefab;

    /// <summary>
    /// Set in the Inspector. Entry i must be the prefab whose clone is named by uiPanelName[i].
    /// Indices 0 to 19 are read, so the array needs at least 20 entries.
    /// </summary>
    public GameObject[] panel_ui; // ui

    /// <summary>
    /// The names are looked up as direct children of uiRoot, because Transform.Find with a plain
    /// name does not search deeper. SetPanelActive destroys screens by these names, so a screen
    /// whose clone name is missing here stays open when another screen opens.
    /// </summary>
    private string[] uiPanelName;

    /// <summary>
    /// NGUI buttons bound to handlers by method name in Start. btn_2_info calls
    /// ClickBtn_2_tiejiangpu, and btn_12_zongmen calls ClickBtn_15_zongmen.
    /// </summary>
    public UIButton btn_1_battle;
    public UIButton btn_2_info;
    public UIButton btn_3_package;
    public UIButton btn_4_gear;
    public UIButton btn_5_skill;
    public UIButton btn_6_shiLian;
    public UIButton btn_7_auction;
    public UIButton btn_8_shop;
    public UIButton btn_9_leaderboard;
    public UIButton btn_10_reward;
    public UIButton btn_11_chouJiang;
    public UIButton btn_12_zongmen;


    void Start ()
    {
        uiRoot = GameObject.Find("UI Root");
        // Twenty slots, one per screen index. The order must match panel_ui and the value each
        // Show method assigns to currentIndex; for example, slot 17 is the boss info clone and
        // slot 18 the boss battle clone.
        uiPanelName = new string[20];
        uiPanelName[0] = "Panel_ui_2_Battle(Clone)";
        uiPanelName[1] = "Panel_ui_1_tiejiangpu(Clone)";
        uiPanelName[2] = "Panel_ui_3_package(Clone)";
        uiPanelName[3] = "Panel_ui_4_gear(Clone)";
        uiPanelName[4] = "Panel_ui_5_skill(Clone)";
        uiPanelName[5] = "Panel_ui_6_fuBen(Clone)";
        uiPanelName[6] = "Panel_ui_7_auction(Clone)";
        uiPanelName[7] = "Panel_ui_8_shop(Clone)";
        uiPanelName[8] = "Panel_ui_9_leaderboard(Clone)";
        uiPanelName[9] = "Panel_ui_10_reward(Clone)";
        uiPanelName[10] = "Panel_ui_11_PVP(Clone)";
        uiPanelName[11] = "Panel_ui_12_chouJiang(Clone)";
        uiPanelName[12] = "Panel_ui_13_kuangDig(Clone)";
        uiPanelName[13] = "Panel_ui_14_kuangBattle(Clone)";
        uiPanelName[14] = "Panel_ui_15_mail(Clone)";
        uiPanelName[15] = "Panel_ui_16_zongmen(Clone)";
        uiPanelName[16] = "Panel_ui_17_roleChoose(Clone)";
        uiPanelName[17] = "Panel_ui_18_bossInfo(Clone)";
        uiPanelName[18] = "Panel_ui_18_bossBattle(Clone)";
        uiPanelName[19] = "Panel_ui_19_kuaquBattle(Clone)";
        EventDelegate ed;



        for (int i = 0; i < 10; ++i)
        {
            StartCoroutine(BuLuoNewsUpdate(i, 0.5f * i));
        }
        
        // EventDelegate looks the handler up by its name as a string. Renaming a handler below
        // leaves its button calling nothing, with no compile error.
        ed = new EventDelegate(this, "ClickBtn_1_battle");
        btn_1_battle.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_2_tiejiangpu");
        btn_2_info.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_3_package");
        btn_3_package.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_4_gear");
        btn_4_gear.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_5_skill");
        btn_5_skill.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_6_fuben");
        btn_6_shiLian.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_7_auction");
        btn_7_auction.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_8_shop");
        btn_8_shop.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_9_leaderboard");
        btn_9_leaderboard.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_10_reward");
        btn_10_reward.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_11_chouJiang");
        btn_11_chouJiang.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_15_zongmen");
        btn_12_zongmen.onClick.Add(ed);


     
        // -1 means no screen is open, so the first Show call always passes its currentIndex check.
        // ShowTiejiangpuInfo and ShowShop read -1 as "nothing open before" and start their screen
        // in mode 0.
        currentIndex = -1;

        UpdateUI();

        // A user role of 0 opens role selection first. Otherwise the battle screen opens only when
        // GameMenuManager.mode is 2; for any other mode no screen opens here.
        if (GameDataManager.GetUserRole() == 0)
        {
            ClickBtn_16_roleChoose();
        }
        else
        {
            if (GameMenuManager.mode == 2)
            {
                ClickBtn_1_battle();
            }
        }
    }

    void OnEnable()
    {
    }

    private IEnumerator BuLuoNewsUpdate(int index, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    /// <summary>
    /// Nothing is activated despite the name. Every listed clone under uiRoot is destroyed except
    /// the one at index. Example: index 4 destroys whichever clones named by entries 0 to 3 and 5
    /// to 19 exist, and keeps the skill screen. A null uiRoot skips all work.
    /// </summary>
    private void SetPanelActive(int index)
    {
        for (int i = 0; i < uiPanelName.Length; ++i)
        {
            if (i != index)
            {
                if (uiRoot != null && uiRoot.transform.Find(uiPanelName[i]) != null)
                {
                    // Unity carries out Destroy at the end of the frame, so the destroyed clone
                    // can still be found by name for the rest of this frame.
                    Destroy(uiRoot.transform.Find(uiPanelName[i]).gameObject);
                }
            }
        } 
    }

    /// <summary>
    /// Builds the battle screen from panel_ui[0] under this object's parent at scale 1 and local
    /// position (0, 10, 0). Screens 3, 10, 13, 18 and 19 use the same layout; the others use scale
    /// 1.4 at (380, -50, 0). The position passed to InstantiateUI is overwritten right after.
    /// </summary>
    public void CreateMapBattlePrefab()
    {
        // 创建 1_显示地图  2_战斗现场
        GameObject UI;
        UI = UIRootManager.InstantiateUI(panel_ui[0], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.transform.localPosition = new Vector3(0, 10, 0);
    }

    /// <summary>
    /// The battle screen is the one screen that is reused, not rebuilt, when its clone still
    /// exists. If it is already current, no rebuild or refresh happens, but the info panel and the
    /// static flags below are still reset.
    /// </summary>
    public void ClickBtn_1_battle() // 战斗
    { 
        GameSoundManager.playTab();
         
        if (currentIndex != 0)
        {
            currentIndex = 0; 
            SetPanelActive(currentIndex);

            // SetPanelActive(0) spares index 0, so an existing battle clone survives to this check
            // and only gets RefreshUI_show; a new one is built only when none exists.
            if (uiRoot.transform.Find("Panel_ui_2_Battle(Clone)") == null)
            {
                CreateMapBattlePrefab();
            }
            else
            {
                 // 刷新 MapBattle
                uiRoot.transform.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshUI_show();
            }
        }

        // This is the only place in this class that turns gameInfoPanel on; every other Show
        // method that runs its body turns it off.
        gameInfoPanel.SetActive(true);

        // Only one screen may push battle news at a time. The others' flags are cleared here.
        Panel_ui_2_Battle.isShowBattleNews = true;
        Panel_ui_11_PVP.isShowBattleNews = false;
        Panel_ui_19_kuaquBattle.isShowBattleNews = false;

        // element isElementBtnClicked 刷新
        Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
        Panel_ui_7_auctionElement.isElementBtnClicked = false;
        Panel_ui_8_shopElement.isElementBtnClicked = false;
        Panel_ui_10_rewardElement.isElementBtnClicked = false;

    }

    /// <summary>
    /// Opens nothing by itself: it plays the tab sound and sends the request, and
    /// ShowTiejiangpuInfo builds the screen. ClickBtn 3 to 9 and 15 follow this shape; ClickBtn 10,
    /// 12, 14 and 19 send their request without the sound.
    /// </summary>
    public void ClickBtn_2_tiejiangpu() // 铁匠铺
    {
        GameSoundManager.playTab();
         
        // 获取铁匠铺装备
        GameWWWManager.Order_getzbshop(GameDataManager.GetUserId());
    }

    public void ShowTiejiangpuInfo()
    {
       
        if (currentIndex != 1)
        { 
            // The old index is kept before it is overwritten so the start mode can depend on it.
            // Example: from -1 the screen gets SetInfo(0); from 0 (battle) or from -2 it gets
            // SetInfo(1). Any other negative value leaves SetInfo uncalled.
            int previousIndex = currentIndex; 
            currentIndex = 1; 
            SetPanelActive(currentIndex);

            // SetPanelActive skipped this screen's own index, so any leftover clone of it is
            // removed here before a fresh one is built. Each Show method repeats this step for its
            // own clone name.
            Transform transformInstance = uiRoot.transform.Find("Panel_ui_1_tiejiangpu(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[1], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            if (previousIndex == -1) // 当前没有面板打开时
            {
                UI.GetComponent<Panel_ui_1_tiejiangpu>().SetInfo(0);
            }
            else if (previousIndex == -2 || previousIndex >= 0) // 当前有面板打开(当前没有选择装备)
            {
                UI.GetComponent<Panel_ui_1_tiejiangpu>().SetInfo(1);
            }
        
            // Turns off the battle and PVP news flags, empties the news label and hides the info
            // panel. Most Show methods end with this same block.
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    public void ClickBtn_3_package() // 行囊
    {
        GameSoundManager.playTab();
        
        // 获取行囊信息
        GameWWWManager.Order_getbag(GameDataManager.GetUserId());
    }

    public void ShowPackage()
    {
        if (currentIndex != 2)
        {
            currentIndex = 2;
        
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_3_package(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[2], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            // ShowPackage always starts the package screen with (0, 0). ClickCangKu and
            // ClickZhuangbeiTable rebuild it with other arguments.
            UI.GetComponent<Panel_ui_3_package>().SetInfo(0, 0); // zhuangbei  0_chenghao
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);

            
        }
    }

    public void ClickBtn_4_gear() // 装备
    { 
        GameSoundManager.playTab();
        
        // 获取装备信息（在背包里也打开装备界面）
        Panel_ui_3_package.getRoleStatusReason = 1;
        GameWWWManager.Order_getzb(GameDataManager.GetUserId());
    }

    /// <summary>
    /// Uses the full-size layout (scale 1 at (0, 10, 0)), like the battle screen, not the 1.4 side
    /// layout.
    /// </summary>
    public void ShowGear()
    {
        if (currentIndex != 3)
        {
            currentIndex = 3;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_4_gear(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            } 

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[3], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 10, 0);

            UI.GetComponent<Panel_ui_4_gear>().SetInfo();
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

         
        
    }

    public void ClickBtn_5_skill() // 技法
    {
        GameSoundManager.playTab();
        
        // 获取技能信息
        GameWWWManager.Order_getskills(GameDataManager.GetUserId());
    }

    /// <summary>
    /// Always starts the skill screen with SetInfo(0); ClickSkill rebuilds it with another index.
    /// </summary>
    public void ShowSkill()
    {
        if (currentIndex != 4)
        {
            currentIndex = 4;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_5_skill(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[4], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_5_skill>().SetInfo(0);
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    public void ClickBtn_6_fuben() // 地宫
    {
        GameSoundManager.playTab();
        
        // 获取地宫信息
        GameWWWManager.Order_getfuben(GameDataManager.GetUserId());
    }

    /// <summary>
    /// Unlike most Show methods, no start data is passed to the new screen.
    /// </summary>
    public void ShowFuben()
    {
        if (currentIndex != 5)
        {
            currentIndex = 5;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_6_fuBen(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[5], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }
        
    }

    public void ClickBtn_7_auction() // 竞拍 
    {
        GameSoundManager.playTab();
        
        // 获取竞拍列表
        GameWWWManager.Order_getmarket("");
    }

    public void ShowAuction()
    {
        if (currentIndex != 6)
        { 
            // The start mode is the reverse of the shop's. -1 or any open screen gives SetInfo(0),
            // and only -2 gives SetInfo(1). Example: coming from battle (0), the auction gets 0
            // while ShowShop would give 1.
            int previousIndex = currentIndex;
            currentIndex = 6;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_7_auction(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[6], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            if (previousIndex == -1 || previousIndex >= 0)
            {
                UI.GetComponent<Panel_ui_7_auction>().SetInfo(0);
            }
            else if (previousIndex == -2)
            {
                UI.GetComponent<Panel_ui_7_auction>().SetInfo(1);
            }
        
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    public void ClickBtn_8_shop() // 万宝楼
    {
        GameSoundManager.playTab();
        
        // 获取万宝楼物品列表
        GameWWWManager.Order_getShop(GameDataManager.GetUserId());
    }

    public void ShowShop()
    {
        if (currentIndex != 7)
        {
            // As in ShowTiejiangpuInfo: -1 gives SetInfo(0); -2 or any index 0 or above gives
            // SetInfo(1).
            int previousIndex = currentIndex;
            currentIndex = 7;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_8_shop(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[7], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            if (previousIndex == -1) // 当前没有面板打开时
            {
                UI.GetComponent<Panel_ui_8_shop>().SetInfo(0);
            }
            else if (previousIndex == -2 || previousIndex >= 0) // 当前有面板打开(当前没有选择商品)
            {
                UI.GetComponent<Panel_ui_8_shop>().SetInfo(1);
            }
        
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);

            

        }

        
    }

    public void ClickBtn_9_leaderboard() // 金榜
    {
        GameSoundManager.playTab();
        
        // 获取金榜信息
        GameWWWManager.Order_rankpk( GameDataManager.GetUserId() );
    }

    /// <summary>
    /// Always starts with SetInfo(0); ClickLeaderboard rebuilds it with another index.
    /// </summary>
    public void ShowLeaderboard()
    {
        if (currentIndex != 8)
        {
            currentIndex = 8;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_9_leaderboard(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[8], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_9_leaderboard>().SetInfo(0);
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    /// <summary>
    /// Sends the request without the tab sound; ShowReward builds the screen.
    /// </summary>
    public void ClickBtn_10_reward() // 悬赏
    {
        // 获取悬赏信息
        GameWWWManager.Order_getmissions(GameDataManager.GetUserId());
    }

    public void ShowReward()
    {
        if (currentIndex != 9)
        {
            currentIndex = 9;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_10_reward(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[9], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_10_reward>().SetInfo();
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    /// <summary>
    /// Opens the PVP screen directly, with no server request. This handler is not among the buttons
    /// bound in Start.
    /// </summary>
    public void ClickBtn_11_pvp() // PVP
    {
       
        ShowPVP();
    }



    /// <summary>
    /// Uses the full-size layout. It is one of two Show methods that turn a news flag on instead of
    /// only off.
    /// </summary>
    public void ShowPVP()
    {
        if (currentIndex != 10)
        {
            currentIndex = 10;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_11_PVP(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[10], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 10, 0);
            
              
            Panel_ui_11_PVP.isShowBattleNews = true;
            Panel_ui_2_Battle.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);


            // element isElementBtnClicked 刷新
            Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
            Panel_ui_7_auctionElement.isElementBtnClicked = false;
            Panel_ui_8_shopElement.isElementBtnClicked = false;
            Panel_ui_10_rewardElement.isElementBtnClicked = false;
        }

        
    }

    /// <summary>
    /// Bound to btn_11_chouJiang in Start. It opens the screen at once, with no request and no
    /// sound.
    /// </summary>
    public void ClickBtn_11_chouJiang() // 抽奖
    {
       
        ShowChouJiang();
    }

    public void ShowChouJiang()
    {
        if (currentIndex != 11)
        {
            currentIndex = 11;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_12_chouJiang(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[11], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    /// <summary>
    /// Sends the request without the tab sound; ShowKuang builds the screen.
    /// </summary>
    public void ClickBtn_12_kuang() // 矿洞
    {
        GameWWWManager.Order_getchengchis(GameDataManager.GetUserId());
    }

    public void ShowKuang()
    {
        if (currentIndex != 12)
        {
            currentIndex = 12;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_13_kuangDig(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[12], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    /// <summary>
    /// Forwards kuangIndex with no request in between.
    /// </summary>
    public void ClickBtn_13_kuangBattle(int kuangIndex) //　攻击矿卡
    {
        ShowKuangBattle(kuangIndex);
    }

    public void ShowKuangBattle(int kuangIndex)
    {
        // While 13 is already current the whole body is skipped. A second call with a different
        // kuangIndex therefore does not reach the screen.
        if (currentIndex != 13)
        {
            currentIndex = 13;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_14_kuangBattle(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[13], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 10, 0);

            // kuangIndex is passed to the new screen as received.
            UI.GetComponent<Panel_ui_14_kuangBattle>().SetInfo(kuangIndex);
            
            Panel_ui_11_PVP.isShowBattleNews = false;
            Panel_ui_2_Battle.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);

            // element isElementBtnClicked 刷新
            Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
            Panel_ui_7_auctionElement.isElementBtnClicked = false;
            Panel_ui_8_shopElement.isElementBtnClicked = false;
            Panel_ui_10_rewardElement.isElementBtnClicked = false;
        }
    }

    /// <summary>
    /// Sends the request without the tab sound; ShowMail builds the screen.
    /// </summary>
    public void ClickBtn_14_mail() // 邮件
    {
        GameWWWManager.Order_getmails(GameDataManager.GetUserId());
    }

    public void ShowMail()
    {
        if (currentIndex != 14)
        {
            currentIndex = 14;
            
            
            SetPanelActive(currentIndex); 

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_15_mail(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[14], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_15_mail>().SetInfo();
            
            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false; 
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }

        
    }

    /// <summary>
    /// Bound to btn_12_zongmen in Start; ShowZongmen builds the screen.
    /// </summary>
    public void ClickBtn_15_zongmen()
    {
        GameSoundManager.playTab();
        
        // 获取宗门信息()
        GameWWWManager.Order_getzongmens(GameDataManager.GetUserId());
    }

    public void ShowZongmen()
    {
        if (currentIndex != 15)
        {
            currentIndex = 15;


            SetPanelActive(currentIndex);

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_16_zongmen(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[15], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_16_zongmen>().SetInfo();

            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }


    }

    public void ClickBtn_16_roleChoose()
    { 
        ShowRoleChoose();
    }

    /// <summary>
    /// Start opens this screen when the user role is 0. Unlike the other Show methods, it leaves
    /// the news flags and the news label alone and only hides the info panel.
    /// </summary>
    public void ShowRoleChoose()
    {
        if (currentIndex != 16)
        {
            currentIndex = 16;


            SetPanelActive(currentIndex);

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_17_roleChoose(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[16], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_17_roleChoose>().SetInfo();

            gameInfoPanel.SetActive(false);
        }


    }




    /// <summary>
    /// Sends the request without the tab sound; ShowBoss builds the screen.
    /// </summary>
    public void ClickBtn_19_boss()
    {
        GameWWWManager.Order_getboss(GameDataManager.GetUserId());
    }

    /// <summary>
    /// SetPanelActive closes every other listed screen; the boss clone itself is cleared by name.
    /// </summary>
    public void ShowBoss()
    {
        if (currentIndex != 17)
        {

            currentIndex = 17;


            SetPanelActive(currentIndex);

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_18_bossInfo(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[17], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
            UI.transform.localPosition = new Vector3(380, -50, 0);

            UI.GetComponent<Panel_ui_18_bossInfo>().SetInfo();

            Panel_ui_2_Battle.isShowBattleNews = false;
            Panel_ui_11_PVP.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);
        }


    }

    public void ClickBtn_19_bossBattle(int bossIndex)
    {
        ShowBossBattle(bossIndex);
    }

    /// <summary>
    /// Every other listed screen is closed, the boss list included. The boss index is passed to
    /// SetInfo unchecked.
    /// </summary>
    public void ShowBossBattle(int bossIndex)
    {
        // As with the mine battle, while 18 is current a call with a new bossIndex is skipped
        // entirely.
        if (currentIndex != 18)
        {
            currentIndex = 18;


            SetPanelActive(currentIndex);

            Transform transformInstance = uiRoot.transform.Find("Panel_ui_18_bossBattle(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[18], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 10, 0);

            UI.GetComponent<Panel_ui_18_bossBattle>().SetInfo(bossIndex);

            Panel_ui_11_PVP.isShowBattleNews = false;
            Panel_ui_2_Battle.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);

            // element isElementBtnClicked 刷新
            Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
            Panel_ui_7_auctionElement.isElementBtnClicked = false;
            Panel_ui_8_shopElement.isElementBtnClicked = false;
            Panel_ui_10_rewardElement.isElementBtnClicked = false;
        }
    }



    public void ClickBtn_20_kuafu() // 跨区
    {
        ShowKuafu();
    }

    /// <summary>
    /// This screen turns on its own battle-news flag and clears the other two.
    /// </summary>
    public void ShowKuafu()
    {
        if (currentIndex != 19)
        {
            currentIndex = 19;


            SetPanelActive(currentIndex);

            // Only index 19 matches this clone name, so it was spared by SetPanelActive and is
            // removed here.
            Transform transformInstance = uiRoot.transform.Find("Panel_ui_19_kuaquBattle(Clone)");
            if (transformInstance != null)
            {
                Destroy(transformInstance.gameObject);
            }

            GameObject UI;
            UI = UIRootManager.InstantiateUI(panel_ui[19], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 10, 0);


            Panel_ui_19_kuaquBattle.isShowBattleNews = true;
            Panel_ui_11_PVP.isShowBattleNews = false;
            Panel_ui_2_Battle.isShowBattleNews = false;
            Buluo_News_Label.ClearText();
            gameInfoPanel.SetActive(false);

            // element isElementBtnClicked 刷新
            Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
            Panel_ui_7_auctionElement.isElementBtnClicked = false;
            Panel_ui_8_shopElement.isElementBtnClicked = false;
            Panel_ui_10_rewardElement.isElementBtnClicked = false;
        }

        
    }




    public void RefreshUI(int index, int subIndex=0)
    {
    }

     

    public void UpdateUI()
    {
    }

    /// <summary>
    /// Finds this component on the child named "GamePlay_Panel" under uiRoot on every call and
    /// forwards the text. Unlike ShowPopScrollNews, it needs uiRoot set and that child present.
    /// </summary>
    public static void ShowPopInfo(string info)
    {
            uiRoot.transform.Find( "GamePlay_Panel" ).GetComponent<GamePlay_Panel>().SetPopInfo(info);
    }

    /// <summary>
    /// Same lookup as the one-argument form; lineNum is forwarded to SetPopInfo.
    /// </summary>
    public static void ShowPopInfo(string info, int lineNum)
    {
        uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().SetPopInfo(info, lineNum);
    }

    /// <summary>
    /// Same lookup; it picks the timed pop-up overload by its three arguments.
    /// </summary>
    public static void ShowPopInfo(string info, int noUse, int time)
    {
        uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().SetPopInfo(info, noUse, time);
    }

     
    /// <summary>
    /// Each call adds a new pop-up under PopUI at (0, 100, 0). Nothing here removes earlier ones,
    /// so several can be shown at once.
    /// </summary>
    public void SetPopInfo(string info)
    {
        GameObject UI;
       
        UI = UIRootManager.InstantiateUI(popInfoPrefab, GameObject.Find("PopUI"), this.gameObject.transform.localPosition);
        
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.transform.localPosition = new Vector3(0, 100, 0);
        UI.GetComponent<Panel_ui_popInfo>().SetInfo(info);
    }

    /// <summary>
    /// Same as the one-argument form, but lineNum is handed on to the pop-up's own SetInfo.
    /// </summary>
    public void SetPopInfo(string info, int lineNum)
    {
        GameObject UI;

        UI = UIRootManager.InstantiateUI(popInfoPrefab, GameObject.Find("PopUI"), this.gameObject.transform.localPosition);

        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.transform.localPosition = new Vector3(0, 100, 0);
        UI.GetComponent<Panel_ui_popInfo>().SetInfo(info, lineNum);
    }

    public void SetPopInfo(string info, int noUse, int time)
    {
        // Keeps the timed pop-up single. GameObject.Find returns one active object with this name,
        // and it is destroyed before the new one is built at (0, 30, 0).
        GameObject oldPopInfo = GameObject.Find("Panel_ui_popInfoInTime(Clone)");
        if (oldPopInfo != null)
        {
            Destroy(oldPopInfo);
        }

        GameObject UI;
        UI = UIRootManager.InstantiateUI(popInfoPrefabInTime, GameObject.Find("PopUI"), this.gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.transform.localPosition = new Vector3(0, 30, 0);
        UI.GetComponent<Panel_ui_popInfoInTime>().SetInfo(info, time);
    }

    /// <summary>
    /// Static entry point with the same uiRoot and "GamePlay_Panel" lookup as ShowPopInfo.
    /// </summary>
    public static void ShowPopInfoNum(string info,Vector3 pos)
    {
         
        uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().SetPopInfoNum(info,pos);
    }

    /// <summary>
    /// Places the number at pos and tweens it 100 units up. Example: pos (20, 40, 0) gives a tween
    /// from (20, 40, 0) to (20, 140, 0).
    /// </summary>
    public void SetPopInfoNum(string info, Vector3 pos)
    {
        GameObject UI;
        UI = UIRootManager.InstantiateUI(popInfoNumPrefab, GameObject.Find("PopUI"), this.gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        UI.GetComponent<Panel_ui_popInfo>().SetInfo(info);

        UI.GetComponent<TweenPosition>().from = new Vector3(pos.x, pos.y, pos.z);
        UI.GetComponent<TweenPosition>().to = new Vector3(pos.x, pos.y + 100, pos.z);

    }

    /// <summary>
    /// The only static helper here that checks uiRoot and the "GamePlay_Panel" child first; if
    /// either is missing, the message is silently skipped.
    /// </summary>
    public static void ShowPopScrollNews(string info)
    {
        if (uiRoot != null && uiRoot.transform.Find("GamePlay_Panel") != null)
            uiRoot.transform.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowPopScrollNewsInfo(info);
    }

    public void ShowPopScrollNewsInfo(string info)
    {
        // Only one scrolling news bar at a time. While one exists, new text passed here is
        // dropped, not queued.
        if (GameObject.Find("Panel_ui_popScrollNews(Clone)") == null)
        {
            GameObject UI;
            UI = UIRootManager.InstantiateUI(scrollNewsPrefab, GameObject.Find("PopUI"), this.gameObject.transform.localPosition);
            UI.SetActive(true);
            UI.transform.localScale = new Vector3(1, 1, 1);
            UI.transform.localPosition = new Vector3(0, 567, 0);
            UI.GetComponent<Panel_ui_popScrollNews>().SetInfo(info);

        }
    }
    /// <summary>
    /// The Click methods from here on rebuild one screen with a chosen index. They skip the
    /// currentIndex check and SetPanelActive, so other screens stay open. They also leave the info
    /// panel and the PVP flag unchanged.
    /// </summary>
    public void ClickSkill(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_5_skill(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;


        UI = UIRootManager.InstantiateUI(panel_ui[4], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_5_skill>().SetInfo(index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        // currentIndex is set last. After this, ShowSkill does nothing until another screen has
        // been chosen.
        currentIndex = 4;

    }


    /// <summary>
    /// Same rebuild pattern for the shop at index 7; index is passed straight to its SetInfo.
    /// </summary>
    public void ClickShop(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_8_shop(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[7], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_8_shop>().SetInfo(index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 7;
    }

    /// <summary>
    /// Same rebuild pattern for index 1, bypassing the previousIndex mode choice made in
    /// ShowTiejiangpuInfo.
    /// </summary>
    public void ClickTiejiangpu(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_1_tiejiangpu(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[1], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_1_tiejiangpu>().SetInfo(index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 1;
    }

    /// <summary>
    /// Same rebuild pattern for the auction at index 6, with index given directly instead of the
    /// mode chosen in ShowAuction.
    /// </summary>
    public void ClickAuction(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_7_auction(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[6], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_7_auction>().SetInfo(index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 6;
    }

    /// <summary>
    /// Rebuilds the package screen with first argument 0 and the given index. ClickZhuangbeiTable
    /// uses first argument 1, and ShowPackage uses (0, 0).
    /// </summary>
    public void ClickCangKu(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_3_package(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[2], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_3_package>().SetInfo(0, index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 2;
    }

    /// <summary>
    /// Package rebuild with first argument 1; both package Click methods set currentIndex to 2.
    /// </summary>
    public void ClickZhuangbeiTable(int index)
    {

        Transform transformInstance = uiRoot.transform.Find("Panel_ui_3_package(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[2], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_3_package>().SetInfo(1, index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 2;
    }

    /// <summary>
    /// Same rebuild pattern for the leaderboard at index 8, with the given index instead of the 0
    /// used by ShowLeaderboard.
    /// </summary>
    public void ClickLeaderboard(int index)
    {


        Transform transformInstance = uiRoot.transform.Find("Panel_ui_9_leaderboard(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[8], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_9_leaderboard>().SetInfo(index);

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 8;
    }

    /// <summary>
    /// Same rebuild pattern for index 9, with no argument for the new screen.
    /// </summary>
    public void ClickRewardTable()
    {
        Transform transformInstance = uiRoot.transform.Find("Panel_ui_10_reward(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[9], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_10_reward>().SetInfo();

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 9;
    }

    /// <summary>
    /// Same rebuild pattern for the mail screen at index 14; SetInfo is called without arguments,
    /// as in ShowMail.
    /// </summary>
    public void ClickMail(int index)
    {


        Transform transformInstance = uiRoot.transform.Find("Panel_ui_15_mail(Clone)");
        if (transformInstance != null)
        {
            Destroy(transformInstance.gameObject);
        }

        GameObject UI;

        UI = UIRootManager.InstantiateUI(panel_ui[14], gameObject.transform.parent.gameObject, gameObject.transform.localPosition);
        UI.SetActive(true);
        UI.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        UI.transform.localPosition = new Vector3(380, -50, 0);

        UI.GetComponent<Panel_ui_15_mail>().SetInfo();

        Panel_ui_2_Battle.isShowBattleNews = false;

        currentIndex = 14;
    }

}
