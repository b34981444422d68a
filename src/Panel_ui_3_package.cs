/*
 * Runs a bag screen with two modes: consumable items (objIndex 0), shown as fixed cells split into
 * pages, and equipment (objIndex 1), shown as a scroll list rebuilt for one of six gear tabs.
 * Start wires every button to a handler by method name. Detail popups then send requests through
 * GameWWWManager with the ids of the selected entry. The public Refresh and Res_ methods read
 * result objects from GameDataManager, write the returned equipment back into the tab list at
 * packageElementIndex and redraw labels. Static fields keep scroll position and flags across panel
 * instances, because several paths destroy this panel and ask GamePlay_Panel to show another view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A MonoBehaviour on the bag panel. Most public fields are inspector references, and handlers
/// toggle them with SetActive to show and hide the sub-popups.
/// </summary>
public class Panel_ui_3_package : MonoBehaviour
{
    /// <summary>
    /// Fixed item cells for the consumable page. Start copies their count into
    /// totalElmentAmount_beibao, and SetElementsUI calls SetInfo(i, page) on each cell so the cell
    /// picks its own data for that page.
    /// </summary>
    public Panel_ui_3_packageElement[] elementScripts;
    /// <summary>
    /// Equipment cells for the current tab. SetScrollViewElements_zhuangbei destroys them and
    /// replaces the whole array, so its length matches totalElmentAmount_zhuangbei after every
    /// rebuild.
    /// </summary>
    public Panel_ui_3_zhuangbeiElement[] elementScripts_zhuangbei;
    /// <summary>
    /// Gem picker cells, created by RefreshGemHaveUI and destroyed one by one by the gem close and
    /// gem no handlers.
    /// </summary>
    public Panel_ui_3_zhuangbeiGemElement[] elementScripts_zhuangbeiGem;
    /// <summary>
    /// Static, so the value is shared by every instance of this panel. Start sets it from
    /// elementScripts.Length, and SetElementsUI loops up to it.
    /// </summary>
    public static int totalElmentAmount_beibao = 0;
    /// <summary>
    /// Entry count of the selected gear tab's list. If that tab's list is null, the value from the
    /// previous rebuild stays. The result refresh methods loop up to it over
    /// elementScripts_zhuangbei, so it must not exceed that array's length.
    /// </summary>
    private int totalElmentAmount_zhuangbei = 0;
    /// <summary>
    /// This class writes the flag but never reads it. It is true before lock, unlock and gem inlay
    /// requests, and false on Start, on closing the detail and before the other equipment actions.
    /// </summary>
    public static bool isScrollViewStay = false;

    public UIButton btn_close;
    /// <summary>
    /// obj_group_green and obj_group_white run parallel to btn_group: at index i the green object
    /// shows for the selected page and the white object for every other page. Both must be at least
    /// as long as btn_group.
    /// </summary>
    public GameObject[] obj_group_green;
    public GameObject[] obj_group_white;
    public UIButton[] btn_group;
    public UIButton btn_checkDaoju;
    public UIButton btn_checkZhuangbe;
    public UILabel label_title;
    public GameObject scrollViewUI;
    /// <summary>
    /// Static, so a saved scroll position outlives the panel instance that saved it.
    /// RefreshScrollViewPos writes it and SetScrollViewPos applies it.
    /// </summary>
    private static Vector3 scrollView_pos = new Vector3();
    private static Vector2 scrollView_clipOffset = new Vector2();
    /// <summary>
    /// Set true when a salvage is confirmed, so the next equipment list rebuild restores the saved
    /// scroll position. Every path that destroys this panel clears it, so a plain reopen starts at
    /// the default position.
    /// </summary>
    public static bool isElementBtnClicked = false;
    
    public UIButton btn_close_packageElementDetail_Daoju;
    public UILabel label_packageElementDetail_Daoju_title;
    public UILabel label_packageElementDetail_Daoju_amount;
    public UILabel label_packageElementDetail_Daoju_des;
    public UITexture texture_packageElementDetail_Daoju_icon;
    public UILabel label_packageElementDetail_Daoju_iconName;

    /// <summary>
    /// In item mode, an index into GameDataManager.gameData_getbag. In equipment mode, an index
    /// into the current tab's gameData_getzbbag list, written only by mode 0 detail views. Auction,
    /// use and all equipment result write-backs use it.
    /// </summary>
    private int packageElementIndex = 0;

    public UIButton btn_auction_packageElementDetail_Daoju;
    public GameObject obj_packageElementDetailUI_Daoju_auction;
    public UIButton btn_packageElementDetailUI_Daoju_auction_yes;
    public UIButton btn_packageElementDetailUI_Daoju_auction_no;
    public UIButton btn_packageElementDetailUI_Daoju_auction_close;
    public UIButton btn_packageElementDetailUI_Daoju_auction_add;
    public UIButton btn_packageElementDetailUI_Daoju_auction_minus;
    public UILabel btn_packageElementDetailUI_Daoju_auction_itemName;
    public UILabel btn_packageElementDetailUI_Daoju_auction_itemNumberTotal;
    public UILabel btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent;
    public UIInput numberInput;
    /// <summary>
    /// Auction quantity. The add, minus and typed-input handlers keep it at least 1 and at most
    /// auction_itemNumberTotal.
    /// </summary>
    private int auction_itemNumberCurrent = 0;
    private int auction_itemNumberTotal = 0;
    public UILabel btn_packageElementDetailUI_Daoju_auction_itemPrice;
    public UIInput priceInput;
    /// <summary>
    /// Auction price parsed from priceInput. A failed parse leaves 0, and the confirm handler
    /// rejects any value of 0 or less.
    /// </summary>
    private int auction_itemTotalPrice = 0;

    public UIButton btn_use_packageElementDetail_Daoju;
    public GameObject obj_packageElementDetailUI_Daoju_use;
    public UIButton btn_packageElementDetailUI_Daoju_use_yes;
    public UIButton btn_packageElementDetailUI_Daoju_use_no;
    public UIButton btn_packageElementDetailUI_Daoju_use_close;
    public UIButton btn_packageElementDetailUI_Daoju_use_add;
    public UIButton btn_packageElementDetailUI_Daoju_use_minus;
    public UILabel btn_packageElementDetailUI_Daoju_use_itemName;
    public UILabel btn_packageElementDetailUI_Daoju_use_itemNumberTotal;
    public UILabel btn_packageElementDetailUI_Daoju_use_itemNumberCurrent;
    public UIInput numberInput_use;
    /// <summary>
    /// Quantity for using an item, bounded the same way as the auction quantity but against
    /// use_itemNumberTotal.
    /// </summary>
    private int use_itemNumberCurrent = 0;
    private int use_itemNumberTotal = 0;


    public GameObject packageElementDetailUI_Daoju;
    public GameObject packageElementDetailUI_Zhuangbei;

    /// <summary>
    /// 0 for the item view and 1 for the equipment view. SetInfo and RefreshZhuangbeiUI set it, and
    /// Start and SetElementsUI branch on it.
    /// </summary>
    private int objIndex;
    /// <summary>
    /// Zero-based item page. It starts at 0, and page n is highlighted by obj_group_green[n].
    /// </summary>
    private int tableIndex_daoju;
    /// <summary>
    /// Zero-based gear tab, 0 to 5. It selects gameData_getzbbag_1 to gameData_getzbbag_6, and the
    /// tab name is read from gearTypeName at index + 1, so tab 2 uses gearTypeName[3].
    /// </summary>
    private int tableIndex_zhuangbei;
    /// <summary>
    /// Cached tab name, used to build the empty-tab message in Start and
    /// SetScrollViewElements_zhuangbei.
    /// </summary>
    private string gearTypeName_str;

    public UILabel label_noZhuangbei;
    public UILabel label_noDaoju;
    public GameObject Obj_daojuPanel;
    public GameObject Obj_zhuangbeiPanel;

    public GameObject scroll_zhuangbei_prefab;
    public GameObject scroll_zhuangbei_prefab_parent;
    public GameObject scroll_zhuangbei_scrollView_parent;

    /// <summary>
    /// Static value written before equipment requests: 0 when the equipment view is opened with the
    /// check button, 1 before a wear request. Nothing in this class reads it.
    /// </summary>
    public static int getRoleStatusReason;

    public UIButton btn_packageElementDetailUI_Zhuangbei_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_lock;
    public UIButton btn_packageElementDetailUI_Zhuangbei_unlock;

    public UIButton btn_packageElementDetailUI_Zhuangbei_compare;
    public UIButton btn_packageElementDetailUI_Zhuangbei_compare_close;
    public UILabel label_packageElementDetailUI_Zhuangbei_compare_info;
    
    public UIButton btn_packageElementDetailUI_Zhuangbei_sprite_kong1;
    public UIButton btn_packageElementDetailUI_Zhuangbei_sprite_kong2;
    public UIButton btn_packageElementDetailUI_Zhuangbei_sprite_kong3;

    public UIButton btn_packageElementDetailUI_Zhuangbei_empty_kong1;
    public UIButton btn_packageElementDetailUI_Zhuangbei_empty_kong2;
    public UIButton btn_packageElementDetailUI_Zhuangbei_empty_kong3;

    public UITexture texture_packageElementDetailUI_Zhuangbei_sprite_kong1;
    public UITexture texture_packageElementDetailUI_Zhuangbei_sprite_kong2;
    public UITexture texture_packageElementDetailUI_Zhuangbei_sprite_kong3;
    public UILabel label_packageElementDetailUI_Zhuangbei_kongName1;
    public UILabel label_packageElementDetailUI_Zhuangbei_kongName2;
    public UILabel label_packageElementDetailUI_Zhuangbei_kongName3;

    public GameObject obj_packageElementDetailUI_Zhuangbei_gem;
    public UIButton btn_packageElementDetailUI_Zhuangbei_gem_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_gem_no;
    /// <summary>
    /// Socket chosen in the gem picker, 1 to 3, set by the kong handlers and sent with the inlay
    /// request. It is 0 until a socket has been clicked.
    /// </summary>
    private int packageElementDetailUI_Zhuangbei_gemCellId;
    public UILabel label_packageElementDetailUI_Zhuangbei_infoHasGem;
    public UILabel label_packageElementDetailUI_Zhuangbei_infoHasNoGem;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent;

    public UIButton btn_packageElementDetailUI_Zhuangbei_1_duanzao;
    public UIButton btn_packageElementDetailUI_Zhuangbei_2_chongzhu;
    public UIButton btn_packageElementDetailUI_Zhuangbei_3_fumo;
    public UIButton btn_packageElementDetailUI_Zhuangbei_4_fenjie;    
    public UIButton btn_packageElementDetailUI_Zhuangbei_5_chuandai;
    public UIButton btn_packageElementDetailUI_Zhuangbei_6_qianghua;

    public UITexture label_packageElementDetailUI_Zhuangbei_icon;
    public UILabel label_packageElementDetailUI_Zhuangbei_iconName;
    public UILabel label_packageElementDetailUI_Zhuangbei_name;
    public UILabel label_packageElementDetailUI_Zhuangbei_type;
    public UILabel label_packageElementDetailUI_Zhuangbei_level;
    public UILabel label_packageElementDetailUI_Zhuangbei_rate;
    public UILabel label_packageElementDetailUI_Zhuangbei_fumo;
    public UILabel label_packageElementDetailUI_Zhuangbei_needLevel;
    public UILabel[] label_packageElementDetailUI_Zhuangbei_skill;

    public GameObject[] obj_packageElementDetailUI_Zhuangbei_table_green;
    public GameObject[] obj_packageElementDetailUI_Zhuangbei_table_white;
    public UIButton[] btn_packageElementDetailUI_Zhuangbei_table;

    /// <summary>
    /// Server id of the equipment shown in the detail view. Lock, inlay, forge, recast, enchant,
    /// salvage, wear and strengthen requests all send it.
    /// </summary>
    private int packageElementDetailUI_Zhuangbei_zbbagid = 0;
    /// <summary>
    /// Record last shown by ShowPackageElementDetail_Zhuangbei. RefreshGemXiangQianResultUI writes
    /// the new socket id and name into it.
    /// </summary>
    private GameData_zbbag chosenZbbag;

    public GameObject obj_packageElementDetailUI_Zhuangbei_1_duanzao;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_1_duanzao_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_1_duanzao_yes;
    public UIButton btn_packageElementDetailUI_Zhuangbei_1_duanzao_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_1_duanzao_info;
    public UILabel label_packageElementDetailUI_Zhuangbei_1_duanzao_materialNeed;
    public UILabel label_packageElementDetailUI_Zhuangbei_1_duanzao_materialHave;

    public GameObject obj_packageElementDetailUI_Zhuangbei_2_chongzhu;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_2_chongzhu_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_2_chongzhu_yes;
    public UIButton btn_packageElementDetailUI_Zhuangbei_2_chongzhu_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_2_chongzhu_info;
    public UILabel label_packageElementDetailUI_Zhuangbei_2_chongzhu_materialNeed;
    public UILabel label_packageElementDetailUI_Zhuangbei_2_chongzhu_materialHave;

    public GameObject obj_packageElementDetailUI_Zhuangbei_3_fumo;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_3_fumo_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_coin;
    public UIButton btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_diamond;
    public UIButton btn_packageElementDetailUI_Zhuangbei_3_fumo_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_3_fumo_info;
    public UILabel label_packageElementDetailUI_Zhuangbei_3_fumo_materialNeed;
    public UILabel label_packageElementDetailUI_Zhuangbei_3_fumo_materialHave;

    public GameObject obj_packageElementDetailUI_Zhuangbei_4_fenjie;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_4_fenjie_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_4_fenjie_yes;
    public UIButton btn_packageElementDetailUI_Zhuangbei_4_fenjie_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_4_fenjie_info_1;
    public UILabel label_packageElementDetailUI_Zhuangbei_4_fenjie_info_2;
    public UILabel label_packageElementDetailUI_Zhuangbei_4_fenjie_info_3;

    public GameObject obj_packageElementDetailUI_Zhuangbei_5_chuandai;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_5_chuandai_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_5_chuandai_yes;
    public UIButton btn_packageElementDetailUI_Zhuangbei_5_chuandai_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_5_chuandai_info_1;
    public UILabel label_packageElementDetailUI_Zhuangbei_5_chuandai_info_2;
    public UILabel label_packageElementDetailUI_Zhuangbei_5_chuandai_info_3;

    public GameObject obj_packageElementDetailUI_Zhuangbei_6_qianghua;
    //关闭 确定 取消
    public UIButton btn_packageElementDetailUI_Zhuangbei_6_qianghua_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_6_qianghua_yes;
    public UIButton btn_packageElementDetailUI_Zhuangbei_6_qianghua_no;
    public UILabel label_packageElementDetailUI_Zhuangbei_6_qianghua_info;
    public UILabel label_packageElementDetailUI_Zhuangbei_6_qianghua_info_materialNeed;
    public UILabel label_packageElementDetailUI_Zhuangbei_6_qianghua_info_materialHave;

    

    // Use this for initialization
    void Start()
    {
        // Static fields keep their value from an earlier panel instance, so the flag is reset on
        // each new panel.
        isScrollViewStay = false;

        //第1个模块
        btn_close = this.transform.Find("Info_1_Sprite").Find("Close_Button").GetComponent<UIButton>();
        // EventDelegate binds by method name on this component, so each string below must match a
        // method of this class exactly. Renaming a handler without updating its string leaves the
        // button with no working handler.
        EventDelegate ed;
        ed = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(ed);
        //第3个模块
        ed = new EventDelegate(this, "ClickBtn_checkDaoju");
        btn_checkDaoju.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_checkZhuangbe");
        btn_checkZhuangbe.onClick.Add(ed);

        //关闭页面
        ed = new EventDelegate(this, "ClickBtn_close_packageElementDetail_Daoju");
        btn_close_packageElementDetail_Daoju.onClick.Add(ed);

        #region packageElementDetailUI_Daoju_auction
        // The auction entry button and the five controls of the auction popup. The yes, no and
        // close handlers all reset the quantity to 1.
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju");
        btn_auction_packageElementDetail_Daoju.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju_yes");
        btn_packageElementDetailUI_Daoju_auction_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju_no");
        btn_packageElementDetailUI_Daoju_auction_no.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju_close");
        btn_packageElementDetailUI_Daoju_auction_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju_add");
        btn_packageElementDetailUI_Daoju_auction_add.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_auction_packageElementDetail_Daoju_minus");
        btn_packageElementDetailUI_Daoju_auction_minus.onClick.Add(ed);
        #endregion

        #region packageElementDetailUI_Daoju_use
        // The use popup is wired in the same way as the auction popup, but its handlers work on
        // the use_ counters.
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju");
        btn_use_packageElementDetail_Daoju.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju_yes");
        btn_packageElementDetailUI_Daoju_use_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju_no");
        btn_packageElementDetailUI_Daoju_use_no.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju_close");
        btn_packageElementDetailUI_Daoju_use_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju_add");
        btn_packageElementDetailUI_Daoju_use_add.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_use_packageElementDetail_Daoju_minus");
        btn_packageElementDetailUI_Daoju_use_minus.onClick.Add(ed);
        #endregion

        #region packageElementDetailUI_Zhuangbei
        //关闭页面
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_close");
        btn_packageElementDetailUI_Zhuangbei_close.onClick.Add(ed);

        //上锁
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_lock");
        btn_packageElementDetailUI_Zhuangbei_lock.onClick.Add(ed);
        //解除上锁
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_unlock");
        btn_packageElementDetailUI_Zhuangbei_unlock.onClick.Add(ed);


        //观察装备
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_compare");
        btn_packageElementDetailUI_Zhuangbei_compare.onClick.Add(ed);
        //结束对比
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_compare_close");
        btn_packageElementDetailUI_Zhuangbei_compare_close.onClick.Add(ed);


        //镶嵌宝石
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong1");
        // The filled sprite and the empty frame of a socket share a handler, so clicking either
        // one opens the gem picker for that socket number.
        btn_packageElementDetailUI_Zhuangbei_sprite_kong1.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong2");
        btn_packageElementDetailUI_Zhuangbei_sprite_kong2.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong3");
        btn_packageElementDetailUI_Zhuangbei_sprite_kong3.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong1");
        btn_packageElementDetailUI_Zhuangbei_empty_kong1.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong2");
        btn_packageElementDetailUI_Zhuangbei_empty_kong2.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong3");
        btn_packageElementDetailUI_Zhuangbei_empty_kong3.onClick.Add(ed);

        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_gem_close");
        btn_packageElementDetailUI_Zhuangbei_gem_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_gem_no");
        btn_packageElementDetailUI_Zhuangbei_gem_no.onClick.Add(ed);

        //锻造
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao");
        btn_packageElementDetailUI_Zhuangbei_1_duanzao.onClick.Add(ed);
        //重铸
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu");
        btn_packageElementDetailUI_Zhuangbei_2_chongzhu.onClick.Add(ed);
        ///附魔
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo");
        btn_packageElementDetailUI_Zhuangbei_3_fumo.onClick.Add(ed);
        //分解
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie");
        btn_packageElementDetailUI_Zhuangbei_4_fenjie.onClick.Add(ed);
        ///穿戴
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai");
        btn_packageElementDetailUI_Zhuangbei_5_chuandai.onClick.Add(ed);
        //强化
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua");
        btn_packageElementDetailUI_Zhuangbei_6_qianghua.onClick.Add(ed);

        #endregion

        #region 锻造ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_close");
        btn_packageElementDetailUI_Zhuangbei_1_duanzao_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_yes");
        btn_packageElementDetailUI_Zhuangbei_1_duanzao_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_no");
        btn_packageElementDetailUI_Zhuangbei_1_duanzao_no.onClick.Add(ed);
        #endregion

        #region 重铸ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_close");
        btn_packageElementDetailUI_Zhuangbei_2_chongzhu_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_yes");
        btn_packageElementDetailUI_Zhuangbei_2_chongzhu_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_no");
        btn_packageElementDetailUI_Zhuangbei_2_chongzhu_no.onClick.Add(ed);
        #endregion

        #region 附魔ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_close");
        btn_packageElementDetailUI_Zhuangbei_3_fumo_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_yes_coin");
        btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_coin.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_yes_diamond");
        btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_diamond.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_no");
        btn_packageElementDetailUI_Zhuangbei_3_fumo_no.onClick.Add(ed);
        #endregion

        #region 分解ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_close");
        btn_packageElementDetailUI_Zhuangbei_4_fenjie_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_yes");
        btn_packageElementDetailUI_Zhuangbei_4_fenjie_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_no");
        btn_packageElementDetailUI_Zhuangbei_4_fenjie_no.onClick.Add(ed);
        #endregion

        #region 穿戴ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_close");
        btn_packageElementDetailUI_Zhuangbei_5_chuandai_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_yes");
        btn_packageElementDetailUI_Zhuangbei_5_chuandai_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_no");
        btn_packageElementDetailUI_Zhuangbei_5_chuandai_no.onClick.Add(ed);
        #endregion

        #region 强化ui
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_close");
        btn_packageElementDetailUI_Zhuangbei_6_qianghua_close.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_yes");
        btn_packageElementDetailUI_Zhuangbei_6_qianghua_yes.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_no");
        btn_packageElementDetailUI_Zhuangbei_6_qianghua_no.onClick.Add(ed);
        #endregion

    

        // Handler names are built from one-based positions: btn_group[0] gets ClickBtn_daoju_1,
        // which opens page 0. Handlers exist only for 1 to 6, so btn_group may hold at most six
        // buttons.
        for (int i = 0; i < this.btn_group.Length; i++)
        {
            int index = i + 1;
            ed = new EventDelegate(this, "ClickBtn_daoju_" + index.ToString());
            btn_group[i].onClick.Add(ed);
        }

        // Same naming scheme for gear tabs: the button at index i calls ClickBtn_zhuangbei_{i+1},
        // which has handlers for 1 to 6.
        for (int i = 0; i < this.btn_packageElementDetailUI_Zhuangbei_table.Length; i++)
        {
            int index = i + 1;
            ed = new EventDelegate(this, "ClickBtn_zhuangbei_" + index.ToString());
            btn_packageElementDetailUI_Zhuangbei_table[i].onClick.Add(ed);
        }



        // Fills the auction popup with quantity 1 and, when the bag has entries, the total and
        // name of entry packageElementIndex, which is still 0 at this point.
        RefreshPackageElementDetailUI();

        // Must be set before SetElementsUI, which loops up to this count.
        totalElmentAmount_beibao = this.elementScripts.Length;
        // Both empty labels are hidden first. SetElementsUI and the branches below then turn on
        // the one that applies.
        label_noZhuangbei.gameObject.SetActive(false);
        label_noDaoju.gameObject.SetActive(false);
        this.SetElementsUI();

        // objIndex is nonzero here only if SetInfo ran before Start. In that case the equipment
        // count set by SetScrollViewElements_zhuangbei decides the empty message.
        if (objIndex == 1)
        {
            if (totalElmentAmount_zhuangbei == 0)
            {
                label_noZhuangbei.text = "暂时没有" + gearTypeName_str+"装备";
                label_noZhuangbei.gameObject.SetActive(true);
            }
            else
            {
                label_noZhuangbei.gameObject.SetActive(false);
            }
        }
        // In item mode the empty label follows the server bag list, not the number of fixed cells.
        // A bag with zero entries shows it even when cells exist.
        if (objIndex == 0)
        {
            if (GameDataManager.gameData_getbag.Count == 0)
            {
                label_noDaoju.gameObject.SetActive(true);
            }
            else
            {
                label_noDaoju.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Sets the view mode and, for equipment, the tab. Mode 1 rebuilds the list first and then sets
    /// the title: with theTableIndex 0 the title uses gearTypeName[1]. Mode 0 only updates the
    /// empty label. In both modes a salvage message is scheduled for one second later.
    /// </summary>
    public void SetInfo(int theObjIndex, int theTableIndex)
    {
        objIndex = theObjIndex;

        if (objIndex == 1)
        {
            tableIndex_zhuangbei = theTableIndex;
            RefreshZhuangbeiUI(theTableIndex);
            label_title.text = "装备: " + GameTextManager.gearTypeName[theTableIndex + 1];
            gearTypeName_str = GameTextManager.gearTypeName[theTableIndex + 1];
        }
        if (objIndex == 0)
        {
            if (GameDataManager.gameData_getbag.Count == 0)
            {
                label_noDaoju.gameObject.SetActive(true);
            }
            else
            {
                label_noDaoju.gameObject.SetActive(false);
            }
        }
        //显示分解成功的信息
        this.Invoke("ShowFenJieNews", 1f);
    }

    /// <summary>
    /// Shows the coins from the last salvage once. coinsEarn is cleared after the popup, so a later
    /// SetInfo shows nothing until another salvage sets it above zero.
    /// </summary>
    private void ShowFenJieNews()
    {
        if (GameDataManager.gameData_fenjie.coinsEarn > 0)
        {
            GamePlay_Panel.ShowPopInfo("分解装备成功，获得了" + GameDataManager.gameData_fenjie.coinsEarn + "金币");

            GameDataManager.gameData_fenjie.coinsEarn = 0;
        }
    }

    /// <summary>
    /// Redraws the item page. It highlights the tab of tableIndex_daoju, asks each fixed cell to
    /// show its slot for that page, and in item mode sets the title to a one-based page number:
    /// tableIndex_daoju 2 gives page 3.
    /// </summary>
    private void SetElementsUI()
    {
        //设置按钮颜色
        for (int i = 0; i < this.btn_group.Length; i++)
        {
            if (tableIndex_daoju == i)
            {
                this.obj_group_green[i].SetActive(true);
                this.obj_group_white[i].SetActive(false);
            }
            else
            {
                this.obj_group_green[i].SetActive(false);
                this.obj_group_white[i].SetActive(true);
            }
        }

        //开始遍历
        for (int i = 0; i < totalElmentAmount_beibao; i++)
        {
            // Each cell gets its slot index and the page and picks its own entry.
            elementScripts[i].SetInfo(i, tableIndex_daoju);

        }

        // With no cells at all the empty label is shown, whatever the bag holds.
        if (elementScripts.Length == 0)
        {
            label_noDaoju.gameObject.SetActive(true);
        }
        if (objIndex == 0)
        {
            int index = tableIndex_daoju + 1;
            label_title.text = "背包： 第" + index.ToString() + "页";
        }
    }

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so the call to GamePlay_Panel below still
    /// runs on this instance. Clearing isElementBtnClicked keeps the next view from restoring the
    /// old scroll position.
    /// </summary>
    private void ChangeCangKu(int index)
    {
        isElementBtnClicked = false;
        Destroy(this.gameObject);
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickCangKu(index);
    }

    #region 背包关闭、查看装备按钮处理
    /// <summary>
    /// Leaves the bag: resets GamePlay_Panel.currentIndex to -1 and switches GamePlay_Panel to the
    /// battle view. The static flag is cleared first, before the panel is destroyed.
    /// </summary>
    private void ClickBtn_close()
    {
        isElementBtnClicked = false;
        GameSoundManager.playTab();
        Destroy(this.gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }
    /// <summary>
    /// Only sends a bag request and resets currentIndex. Nothing on this panel changes until
    /// another component reacts to the reply.
    /// </summary>
    private void ClickBtn_checkDaoju()
    {
        GameSoundManager.playTab();
        GamePlay_Panel.currentIndex = -1;

        GameWWWManager.Order_getbag(GameDataManager.GetUserId());
    }
    /// <summary>
    /// Requests the equipment bag and the worn equipment, with getRoleStatusReason set to 0 just
    /// before the worn-gear request. It also hides the item empty label, since the item view is
    /// being left.
    /// </summary>
    private void ClickBtn_checkZhuangbe()
    {
        GameSoundManager.playTab();
        
        GameWWWManager.Order_getzbbag(GameDataManager.GetUserId());

        getRoleStatusReason = 0;
        GameWWWManager.Order_getzb(GameDataManager.GetUserId());

        label_noDaoju.gameObject.SetActive(false);
    }
    #endregion

    #region 道具详细页面

    /// <summary>
    /// Resets the auction quantity to 1 and loads the total and name of the selected entry. If the
    /// bag is null, empty or shorter than packageElementIndex + 1, the total and name labels keep
    /// their old text and auction_itemNumberTotal keeps its old value.
    /// </summary>
    public void RefreshPackageElementDetailUI()
    {
        auction_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();
        if (GameDataManager.gameData_getbag != null && GameDataManager.gameData_getbag.Count > 0
            && packageElementIndex < GameDataManager.gameData_getbag.Count)
        {
            auction_itemNumberTotal = GameDataManager.gameData_getbag[packageElementIndex].num;
            btn_packageElementDetailUI_Daoju_auction_itemNumberTotal.text = auction_itemNumberTotal.ToString();
            btn_packageElementDetailUI_Daoju_auction_itemName.text = GameDataManager.gameData_getbag[packageElementIndex].name;
        }
    }
    /// <summary>
    /// The use popup's counterpart of RefreshPackageElementDetailUI, with the same guard and the
    /// same handling of a missing entry.
    /// </summary>
    public void RefreshPackageElementDetailUI_use()
    {
        use_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
        if (GameDataManager.gameData_getbag != null && GameDataManager.gameData_getbag.Count > 0
            && packageElementIndex < GameDataManager.gameData_getbag.Count)
        {
            use_itemNumberTotal = GameDataManager.gameData_getbag[packageElementIndex].num;
            btn_packageElementDetailUI_Daoju_use_itemNumberTotal.text = use_itemNumberTotal.ToString();
            btn_packageElementDetailUI_Daoju_use_itemName.text = GameDataManager.gameData_getbag[packageElementIndex].name;
        }
    }

    #endregion

    #region  装备列表部分
    /// <summary>
    /// Switches the panel into equipment mode for a tab. It swaps the visible sub-panel, sets the
    /// title from gearTypeName[tab + 1], highlights the tab, then rebuilds the list. The tab index
    /// must be set before the rebuild, which reads it.
    /// </summary>
    public void RefreshZhuangbeiUI(int tableIndex)
    {
        objIndex = 1;
        tableIndex_zhuangbei = tableIndex;

        Obj_daojuPanel.SetActive(false);
        Obj_zhuangbeiPanel.SetActive(true);
        label_title.text = "装备: " + GameTextManager.gearTypeName[tableIndex_zhuangbei + 1];
        gearTypeName_str = GameTextManager.gearTypeName[tableIndex_zhuangbei + 1];

        //设置按钮颜色
        for (int i = 0; i < this.btn_packageElementDetailUI_Zhuangbei_table.Length; i++)
        {
            if (tableIndex_zhuangbei == i)
            {
                this.obj_packageElementDetailUI_Zhuangbei_table_green[i].SetActive(true);
                this.obj_packageElementDetailUI_Zhuangbei_table_white[i].SetActive(false);
            }
            else
            {
                this.obj_packageElementDetailUI_Zhuangbei_table_green[i].SetActive(false);
                this.obj_packageElementDetailUI_Zhuangbei_table_white[i].SetActive(true);
            }
        }

        // Rebuilding after the tab buttons are coloured keeps the empty message in line with the
        // tab just chosen.
        SetScrollViewElements_zhuangbei();
    }

    /// <summary>
    /// Rebuilds the equipment scroll list for tableIndex_zhuangbei. The count comes from that tab's
    /// GameDataManager list, the old cells are destroyed, new ones are created through
    /// UIRootManager, and each cell receives SetInfo(i, tab). If the tab's list is null, the
    /// previous count is reused.
    /// </summary>
    private void SetScrollViewElements_zhuangbei()
    {
        if (tableIndex_zhuangbei == 0 && GameDataManager.gameData_getzbbag_1 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_1.Count;
        }
        else if (tableIndex_zhuangbei == 1 && GameDataManager.gameData_getzbbag_2 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_2.Count;
        }
        else if (tableIndex_zhuangbei == 2 && GameDataManager.gameData_getzbbag_3 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_3.Count;
        }
        else if (tableIndex_zhuangbei == 3 && GameDataManager.gameData_getzbbag_4 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_4.Count;
        }
        else if (tableIndex_zhuangbei == 4 && GameDataManager.gameData_getzbbag_5 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_5.Count;
        }
        else if (tableIndex_zhuangbei == 5 && GameDataManager.gameData_getzbbag_6 != null)
        {
            totalElmentAmount_zhuangbei = GameDataManager.gameData_getzbbag_6.Count;
        }

        //先删除
        for (int i = 0; i < elementScripts_zhuangbei.Length; i++)
        {
            UnityEngine.Object.Destroy(elementScripts_zhuangbei[i].gameObject);
        }
        //再初始化
        int itemWidth = 90;//物品的宽度
        // The array allocated here is replaced by the array that SetScrollViewElements returns.
        GameObject[] obj_goods = new GameObject[totalElmentAmount_zhuangbei];

        // The returned array must hold at least totalElmentAmount_zhuangbei objects, each with a
        // Panel_ui_3_zhuangbeiElement component, or the loop below fails.
        obj_goods = UIRootManager.GetInstance().SetScrollViewElements(scroll_zhuangbei_prefab,
            scroll_zhuangbei_prefab_parent,
            scroll_zhuangbei_scrollView_parent,
            totalElmentAmount_zhuangbei,
            itemWidth);

        elementScripts_zhuangbei = new Panel_ui_3_zhuangbeiElement[totalElmentAmount_zhuangbei];

        for (int i = 0; i < totalElmentAmount_zhuangbei; i++)
        {
            elementScripts_zhuangbei[i] = obj_goods[i].GetComponent<Panel_ui_3_zhuangbeiElement>();

            elementScripts_zhuangbei[i].SetInfo(i, tableIndex_zhuangbei);
        }

        // A tab with no entries shows the empty message with the cached tab name. With 3 entries
        // the message is hidden.
        if (totalElmentAmount_zhuangbei == 0)
        {
            label_noZhuangbei.text = "暂时没有" + gearTypeName_str + "装备";
            label_noZhuangbei.gameObject.SetActive(true);
        }
        else
        {
            label_noZhuangbei.gameObject.SetActive(false);
        }

        // After a confirmed salvage the list is put back at the saved position, so it does not
        // jump to the top when it is rebuilt.
        if (Panel_ui_3_package.isElementBtnClicked == true)
        {
            SetScrollViewPos();

        }
    }

    #region 按钮处理

    /// <summary>
    /// Tab button 1 maps to index 0 and gearTypeName[1]. The other five handlers shift both values
    /// by one. ChangeZhuangbeiTable destroys this panel at the end of the frame, so the title and
    /// name set afterwards go to this instance, not to the view that opens next.
    /// </summary>
    private void ClickBtn_zhuangbei_1()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(0);
        label_title.text = "装备: " + GameTextManager.gearTypeName[1];
        gearTypeName_str = GameTextManager.gearTypeName[1];
    }
    private void ClickBtn_zhuangbei_2()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(1);
        label_title.text = "装备: " + GameTextManager.gearTypeName[2];
        gearTypeName_str = GameTextManager.gearTypeName[2];
    }
    private void ClickBtn_zhuangbei_3()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(2);
        label_title.text = "装备: " + GameTextManager.gearTypeName[3];
        gearTypeName_str = GameTextManager.gearTypeName[3];
    }
    private void ClickBtn_zhuangbei_4()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(3);
        label_title.text = "装备: " + GameTextManager.gearTypeName[4];
        gearTypeName_str = GameTextManager.gearTypeName[4];
    }
    private void ClickBtn_zhuangbei_5()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(4);
        label_title.text = "装备: " + GameTextManager.gearTypeName[5];
        gearTypeName_str = GameTextManager.gearTypeName[5];
    }
    private void ClickBtn_zhuangbei_6()
    {
        GameSoundManager.playTab();
        ChangeZhuangbeiTable(5);
        label_title.text = "装备: " + GameTextManager.gearTypeName[6];
        gearTypeName_str = GameTextManager.gearTypeName[6];
    }

    #endregion 

    #endregion

    #region 道具部分
    #region 道具详细处理
    /// <summary>
    /// Closes the item detail popup. The auction and use popups keep their own state.
    /// </summary>
    private void ClickBtn_close_packageElementDetail_Daoju()
    {
        GameSoundManager.playTab();
        HidePackageElementDetail_Daoju();
    }
    //拍卖
    private void ClickBtn_auction_packageElementDetail_Daoju()
    {
        GameSoundManager.playBtn();
        RefreshPackageElementDetailUI();
        obj_packageElementDetailUI_Daoju_auction.SetActive(true);
    }
    //确定拍卖
    private void ClickBtn_auction_packageElementDetail_Daoju_yes()
    {
        // packageElementIndex must be a valid bag index here, which ShowPackageElementDetail_Daoju
        // sets before the popup can be reached.
        int bagid = GameDataManager.gameData_getbag[packageElementIndex].id;
        int num = auction_itemNumberCurrent;
        int price = auction_itemTotalPrice;
        if (price <= 0)
        {
            GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().SetPopInfo("拍卖价格不能为0");
            return;
        }
        obj_packageElementDetailUI_Daoju_auction.SetActive(false);
        // The close handler resets the quantity to 1 and the price to 0, but num and price were
        // already copied into locals, so the request still sends the entered values.
        ClickBtn_auction_packageElementDetail_Daoju_close();
        GameWWWManager.Order_shangjia(GameDataManager.GetUserId(), bagid, num, price);
    }
    /// <summary>
    /// Cancel resets quantity and price, so reopening the popup starts from 1 and 0. Close does the
    /// same with a different sound.
    /// </summary>
    private void ClickBtn_auction_packageElementDetail_Daoju_no()
    {
        auction_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();

        auction_itemTotalPrice = 0;
        btn_packageElementDetailUI_Daoju_auction_itemPrice.text = auction_itemTotalPrice.ToString();

        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Daoju_auction.SetActive(false);
    }
    private void ClickBtn_auction_packageElementDetail_Daoju_close()
    {
        auction_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();

        auction_itemTotalPrice = 0;
        btn_packageElementDetailUI_Daoju_auction_itemPrice.text = auction_itemTotalPrice.ToString();

        GameSoundManager.playTab();
        obj_packageElementDetailUI_Daoju_auction.SetActive(false);
    }
    /// <summary>
    /// Raises the quantity by one up to the stack size: with total 5, a press at 5 changes nothing.
    /// </summary>
    private void ClickBtn_auction_packageElementDetail_Daoju_add()
    {
        GameSoundManager.playClick();
        if (auction_itemNumberCurrent < auction_itemNumberTotal)
        {
            auction_itemNumberCurrent = auction_itemNumberCurrent + 1;
            btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();
        }
    }
    /// <summary>
    /// Lowers the quantity by one, never below 1.
    /// </summary>
    private void ClickBtn_auction_packageElementDetail_Daoju_minus()
    {
        GameSoundManager.playClick();
        if (auction_itemNumberCurrent > 1)
        {
            auction_itemNumberCurrent = auction_itemNumberCurrent - 1;
            btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();

        }
    }
    /// <summary>
    /// Applies the typed quantity. A parse failure gives 0 and is raised to 1, and anything above
    /// the stack is lowered to it: with total 3, typing 10 gives 3. Only the label and the counter
    /// change; the input field keeps the typed text.
    /// </summary>
    public void OnInputVauleChanged_number()
    {
        int value;
        int.TryParse(numberInput.value, out value);
        if (value <= 0)
        {
            value = 1;
        }
        if (value > auction_itemNumberTotal)
        {
            value = auction_itemNumberTotal;
        }
        GameSoundManager.playClick();
        auction_itemNumberCurrent = value;
        btn_packageElementDetailUI_Daoju_auction_itemNumberCurrent.text = auction_itemNumberCurrent.ToString();
    }

    /// <summary>
    /// Takes the typed price with no bounds check. TryParse leaves 0 on failure, and the confirm
    /// handler enforces a price above zero.
    /// </summary>
    public void OnInputVauleChanged_price()
    {
        GameSoundManager.playClick();
        int.TryParse(priceInput.value, out auction_itemTotalPrice);
        btn_packageElementDetailUI_Daoju_auction_itemPrice.text = auction_itemTotalPrice.ToString();

    }

    //使用
    private void ClickBtn_use_packageElementDetail_Daoju()
    {
        GameSoundManager.playBtn();
        RefreshPackageElementDetailUI_use();
        obj_packageElementDetailUI_Daoju_use.SetActive(true);
    }
    //确定使用
    private void ClickBtn_use_packageElementDetail_Daoju_yes()
    {
        int bagid = GameDataManager.gameData_getbag[packageElementIndex].id;
        int num = use_itemNumberCurrent;
        

        obj_packageElementDetailUI_Daoju_use.SetActive(false);
        ClickBtn_use_packageElementDetail_Daoju_close();
        ClickBtn_close_packageElementDetail_Daoju();
        GameWWWManager.Order_useitem(GameDataManager.GetUserId(), bagid, num);
    }
    /// <summary>
    /// Cancel and close both reset the use quantity to 1 and hide the popup. Only the sound
    /// differs.
    /// </summary>
    private void ClickBtn_use_packageElementDetail_Daoju_no()
    {
        use_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Daoju_use.SetActive(false);
    }
    private void ClickBtn_use_packageElementDetail_Daoju_close()
    {
        use_itemNumberCurrent = 1;
        btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Daoju_use.SetActive(false);
    }
    /// <summary>
    /// The same one-step bounds as the auction add and minus handlers, applied to
    /// use_itemNumberTotal.
    /// </summary>
    private void ClickBtn_use_packageElementDetail_Daoju_add()
    {
        GameSoundManager.playClick();
        if (use_itemNumberCurrent < use_itemNumberTotal)
        {
            use_itemNumberCurrent = use_itemNumberCurrent + 1;
            btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
        }
    }
    private void ClickBtn_use_packageElementDetail_Daoju_minus()
    {
        GameSoundManager.playClick();
        if (use_itemNumberCurrent > 1)
        {
            use_itemNumberCurrent = use_itemNumberCurrent - 1;
            btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
        }
    }
    /// <summary>
    /// Same clamping as OnInputVauleChanged_number, applied to the use popup: non-numeric input
    /// gives 1, and values above the stack are lowered to the stack size.
    /// </summary>
    public void OnInputVauleChanged_number_use()
    {
        int value;
        int.TryParse(numberInput_use.value, out value);
        if (value <= 0)
        {
            value = 1;
        }
        if (value > use_itemNumberTotal)
        {
            value = use_itemNumberTotal;
        }
        GameSoundManager.playClick();
        use_itemNumberCurrent = value;
        btn_packageElementDetailUI_Daoju_use_itemNumberCurrent.text = use_itemNumberCurrent.ToString();
    }
    #endregion

    #region 按钮处理
    /// <summary>
    /// Item page handlers: button n opens page n - 1.
    /// </summary>
    private void ClickBtn_daoju_1()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(0);
    }
    private void ClickBtn_daoju_2()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(1);
    }
    private void ClickBtn_daoju_3()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(2);
    }
    private void ClickBtn_daoju_4()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(3);
    }
    private void ClickBtn_daoju_5()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(4);
    }
    private void ClickBtn_daoju_6()
    {
        GameSoundManager.playTab();
        RefreshPackageUI(5);
    }
    #endregion

    //刷新页面
    private void RefreshPackageUI(int index)
    {
        tableIndex_daoju = index;
        SetElementsUI();
    }

    /// <summary>
    /// 显示道具详细
    /// </summary>
    /// <param name="itemIndex"></param>
    public void ShowPackageElementDetail_Daoju(int itemIndex)
    {
        packageElementDetailUI_Daoju.SetActive(true);
        label_packageElementDetail_Daoju_title.text = GameDataManager.gameData_getbag[itemIndex].name;

        label_packageElementDetail_Daoju_amount.text = GameDataManager.gameData_getbag[itemIndex].num.ToString();
        label_packageElementDetail_Daoju_des.text = GameDataManager.gameData_getbag[itemIndex].des;

        label_packageElementDetail_Daoju_iconName.text = GameDataManager.gameData_getbag[itemIndex].name;

        packageElementIndex = itemIndex;
    }

    /// <summary>
    /// 隐藏道具详细
    /// </summary>
    public void HidePackageElementDetail_Daoju()
    {
        packageElementDetailUI_Daoju.SetActive(false);
    }

    #endregion

    #region 装备部分

    /// <summary>
    /// 显示装备详细
    /// </summary>
    /// <param name="itemIndex"></param>
    public void ShowPackageElementDetail_Zhuangbei(int itemIndex,int mode)
    {
        packageElementDetailUI_Zhuangbei.SetActive(true);
        scroll_zhuangbei_prefab_parent.SetActive(false);
        GameData_zbbag theZbbag = new GameData_zbbag();

        // In mode 0, itemIndex must be valid for the selected tab's list; there is no bounds check
        // on this path.
        if (mode == 0)//从列表进入详细
        {
            if (tableIndex_zhuangbei == 0)
            {
                theZbbag = GameDataManager.gameData_getzbbag_1[itemIndex];
            }
            else if (tableIndex_zhuangbei == 1)
            {
                theZbbag = GameDataManager.gameData_getzbbag_2[itemIndex];
            }
            else if (tableIndex_zhuangbei == 2)
            {
                theZbbag = GameDataManager.gameData_getzbbag_3[itemIndex];
            }
            else if (tableIndex_zhuangbei == 3)
            {
                theZbbag = GameDataManager.gameData_getzbbag_4[itemIndex];
            }
            else if (tableIndex_zhuangbei == 4)
            {
                theZbbag = GameDataManager.gameData_getzbbag_5[itemIndex];
            }
            else if (tableIndex_zhuangbei == 5)
            {
                theZbbag = GameDataManager.gameData_getzbbag_6[itemIndex];
            }
        }
        else if (mode == 1)//从已穿戴界面进入详细
        {
            if (itemIndex >= 0 && itemIndex < GameDataManager.gameData_getzb.Count)
            {
                theZbbag = GameDataManager.gameData_getzb[itemIndex];
            }
        }

        chosenZbbag = theZbbag;

        //获取附魔值
        label_packageElementDetailUI_Zhuangbei_fumo.text = theZbbag.fumo.ToString();
        label_packageElementDetailUI_Zhuangbei_needLevel.text = theZbbag.needlv.ToString();

        // The rank is computed from the skill strings and selects both a colour and an entry of
        // gearRateName, so every possible rank must be a valid index into gearRateName.
        int rank = GameDataManager.GetZhuangbeiRate(theZbbag.skillStr);
        string rate_color = GameDataManager.GetZhuangbeiColor(rank);
        string str_lv = GameTextManager.blue + "+" + theZbbag.lv.ToString();
        string str_rate = rate_color + GameTextManager.gearRateName[rank];

        // The name line is the coloured rate name, the coloured item name and a level suffix with
        // the blue prefix. With level 5 the suffix reads +5.
        label_packageElementDetailUI_Zhuangbei_name.text = str_rate + " "+rate_color + theZbbag.name + " " + str_lv;
        label_packageElementDetailUI_Zhuangbei_iconName.text = theZbbag.name;

        label_packageElementDetailUI_Zhuangbei_level.text = theZbbag.lv.ToString();

        // All skill labels are cleared first, so slots left over from a richer item do not show
        // old text.
        for (int i = 0; i < label_packageElementDetailUI_Zhuangbei_skill.Length; i++)
        {
            label_packageElementDetailUI_Zhuangbei_skill[i].text = "";
        }
        int index = 0;
        // Non-empty skill strings fill the labels in order, but the colour comes from the original
        // position: 0 to 1 white, 2 to 6 yellow, 7 to 11 red, 12 orange, and any other position
        // gets no colour. With entries only at 0 and 3, label 0 is white and label 1 is yellow.
        // The number of non-empty strings must not exceed the number of labels.
        for (int i = 0; i < theZbbag.skillStr.Length; i++)
        {
            if (theZbbag.skillStr[i] != "")
            {
                string color = "";
                if (i >= 0 && i < 2)
                {
                    color = GameTextManager.white;
                }
                else if (i >= 2 && i < 7)
                {
                    color = GameTextManager.yellow;
                }
                else if (i >= 7 && i < 12)
                {
                    color = GameTextManager.red;
                }
                else if (i == 12)
                {
                    color = GameTextManager.orange;
                }

                label_packageElementDetailUI_Zhuangbei_skill[index].text =color+ theZbbag.skillStr[i];
                index = index + 1;
            }
        }

        // The id is stored for every later request from this view, including views opened in mode
        // 1.
        packageElementDetailUI_Zhuangbei_zbbagid = theZbbag.zbbagid;

        // lockStatus 0 shows the unlock button and 1 shows the lock button. Other values leave
        // both buttons as they were. Mode 1 shows neither, so worn equipment cannot be locked from
        // here.
        if (mode == 0)
        {
            if (theZbbag.lockStatus == 0)//未锁定
            {
                btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(false);
                btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(true);
            }
            else if (theZbbag.lockStatus == 1)//锁定
            {
                btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(true);
                btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(false);
            }
           
        }
        else if (mode == 1)
        {
            btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(false);
        }

        // Sockets appear only for rank 3. A socket id of 0 shows the empty frame with a blank
        // label. A positive id with a name shows the first character of the gem name in the gem's
        // colour. The frame button stays visible in both cases, so the picker can always be
        // opened.
        if (rank == 3)//只有紫色装备才有宝石镶嵌
        {
            if(theZbbag.kong1 == 0)
            {
                btn_packageElementDetailUI_Zhuangbei_empty_kong1.gameObject.SetActive(true);

                label_packageElementDetailUI_Zhuangbei_kongName1.text = "";
                label_packageElementDetailUI_Zhuangbei_kongName1.gameObject.SetActive(false);
            }
            else
            {
                if (theZbbag.kong1 > 0 && theZbbag.kongname1 != null && theZbbag.kongname1 != "")
                {
                    string color1 = GameDataManager.GetGemColor(theZbbag.kong1);
                    label_packageElementDetailUI_Zhuangbei_kongName1.text = color1+theZbbag.kongname1.Substring(0,1);
                    label_packageElementDetailUI_Zhuangbei_kongName1.gameObject.SetActive(true);
                }
                btn_packageElementDetailUI_Zhuangbei_empty_kong1.gameObject.SetActive(true);
            }

            if (theZbbag.kong2 == 0)
            {
                btn_packageElementDetailUI_Zhuangbei_empty_kong2.gameObject.SetActive(true);

                label_packageElementDetailUI_Zhuangbei_kongName2.text = "";
                label_packageElementDetailUI_Zhuangbei_kongName2.gameObject.SetActive(false);
            }
            else
            {
                if (theZbbag.kong2 > 0 && theZbbag.kongname2 != null && theZbbag.kongname2 != "")
                {
                    string color2 = GameDataManager.GetGemColor(theZbbag.kong2);
                    label_packageElementDetailUI_Zhuangbei_kongName2.text = color2 + theZbbag.kongname2.Substring(0, 1);
                    label_packageElementDetailUI_Zhuangbei_kongName2.gameObject.SetActive(true);
                }
                btn_packageElementDetailUI_Zhuangbei_empty_kong2.gameObject.SetActive(true);
            }

            if (theZbbag.kong3 == 0)
            {
                btn_packageElementDetailUI_Zhuangbei_empty_kong3.gameObject.SetActive(true);

                label_packageElementDetailUI_Zhuangbei_kongName3.text = "";
                label_packageElementDetailUI_Zhuangbei_kongName3.gameObject.SetActive(false);
            }
            else
            {
                if (theZbbag.kong3 > 0 && theZbbag.kongname3 != null && theZbbag.kongname3 != "")
                {
                    string color3 = GameDataManager.GetGemColor(theZbbag.kong3);
                    label_packageElementDetailUI_Zhuangbei_kongName3.text = color3 + theZbbag.kongname3.Substring(0, 1);
                    label_packageElementDetailUI_Zhuangbei_kongName3.gameObject.SetActive(true);
                }


                btn_packageElementDetailUI_Zhuangbei_empty_kong3.gameObject.SetActive(true);
            }
        }
        else
        {
            btn_packageElementDetailUI_Zhuangbei_empty_kong1.gameObject.SetActive(false);
            label_packageElementDetailUI_Zhuangbei_kongName1.text = "";
            label_packageElementDetailUI_Zhuangbei_kongName1.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_empty_kong2.gameObject.SetActive(false);
            label_packageElementDetailUI_Zhuangbei_kongName2.text = "";
            label_packageElementDetailUI_Zhuangbei_kongName2.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_empty_kong3.gameObject.SetActive(false);
            label_packageElementDetailUI_Zhuangbei_kongName3.text = "";
            label_packageElementDetailUI_Zhuangbei_kongName3.gameObject.SetActive(false);

        }

        // Only mode 0 stores the index. After a compare view in mode 1, packageElementIndex still
        // points at the list item, so compare close can reopen it.
        if (mode == 0)
        {
            packageElementIndex = itemIndex;
        }
    }

    /// <summary>
    /// 隐藏装备详细
    /// </summary>
    public void HidePackageElementDetail_Zhuangbei()
    {
        packageElementDetailUI_Zhuangbei.SetActive(false);
        scroll_zhuangbei_prefab_parent.SetActive(true);
    }

    /// <summary>
    /// Clears the icon name label, so a later detail view whose refresh does not set it starts
    /// blank.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_close()
    {
        isScrollViewStay = false;
        label_packageElementDetailUI_Zhuangbei_iconName.text = "";
        GameSoundManager.playTab();
        HidePackageElementDetail_Zhuangbei();
    }
    /// <summary>
    /// The lock button sends 0 and the unlock button sends 1, matching RefreshLockUI, where 0
    /// brings back the unlock button. The id sent is the one of the equipment shown in the detail.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_lock()
    {
        isScrollViewStay = true;
        GameWWWManager.Order_lock(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid, 0);
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_unlock()
    {
        isScrollViewStay = true;
        GameWWWManager.Order_lock(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid, 1);
    }
    /// <summary>
    /// Finds the worn item in the same slot as the current tab, where the slot number is the tab
    /// index plus 1: tab 2 matches buwei 3. If several worn items match, the last one wins. When
    /// one is found, the action buttons are hidden and that item is shown in mode 1. Otherwise a
    /// popup reports that the slot has nothing worn.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_compare()
    {
        int bw_lastIndex = -1;
        for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
        {
            if (GameDataManager.gameData_getzb[i].buwei == tableIndex_zhuangbei + 1)
            {
                bw_lastIndex = i;
            }
        }
        if (bw_lastIndex >= 0)
        {
            btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_close.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_1_duanzao.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_2_chongzhu.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_3_fumo.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_4_fenjie.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_5_chuandai.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_6_qianghua.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_compare.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_compare_close.gameObject.SetActive(true);
            label_packageElementDetailUI_Zhuangbei_compare_info.gameObject.SetActive(true);
            ShowPackageElementDetail_Zhuangbei(bw_lastIndex, 1);
        }
        else
        {
            GamePlay_Panel.ShowPopInfo("该部位暂无已穿戴的装备");
        }
    }
    /// <summary>
    /// Restores the action buttons hidden by the compare view and redraws the list item at
    /// packageElementIndex in mode 0. Mode 1 did not change that index.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_compare_close()
    {
        btn_packageElementDetailUI_Zhuangbei_close.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_1_duanzao.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_2_chongzhu.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_3_fumo.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_4_fenjie.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_5_chuandai.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_6_qianghua.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_compare.gameObject.SetActive(true);
        btn_packageElementDetailUI_Zhuangbei_compare_close.gameObject.SetActive(false);
        label_packageElementDetailUI_Zhuangbei_compare_info.gameObject.SetActive(false);

        ShowPackageElementDetail_Zhuangbei(packageElementIndex,0);
    }

    /// <summary>
    /// 刷新上锁ui信息
    /// </summary>
    /// <param name="lockStatus"></param>
    public void RefreshLockUI(int lockStatus)
    {
        if (lockStatus == 0)//之前是锁住的，现马上解锁
        {
            btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(false);
            btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(true);

        }
        else if (lockStatus == 1)//之前是解锁的，现马上锁住
        {
            btn_packageElementDetailUI_Zhuangbei_lock.gameObject.SetActive(true);
            btn_packageElementDetailUI_Zhuangbei_unlock.gameObject.SetActive(false);

        }
    }

    //镶嵌宝石
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong1()
    {
        RefreshGemHaveUI();

        packageElementDetailUI_Zhuangbei_gemCellId = 1;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive(true);
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong2()
    {
        RefreshGemHaveUI();

        packageElementDetailUI_Zhuangbei_gemCellId = 2;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive(true);
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong3()
    {
        RefreshGemHaveUI();

        packageElementDetailUI_Zhuangbei_gemCellId = 3;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds GameDataManager.gameData_itemGem from the bag, keeping entries whose tu field
    /// parses to an id from 101 to 299, then creates one picker cell per gem. int.Parse throws on a
    /// non-empty tu that is not a number. Cells from an earlier call are removed only by the gem
    /// close and gem no handlers.
    /// </summary>
    private void RefreshGemHaveUI()
    {
        // The shared gem list is replaced with a new one, so it never holds stale gems from an
        // earlier bag.
        GameDataManager.gameData_itemGem = new List<GameData_itemGem>();

        for (int i = 0; i < GameDataManager.gameData_getbag.Count; i++)
        {
            if (GameDataManager.gameData_getbag[i].tu != null && GameDataManager.gameData_getbag[i].tu != "")
            {
                int id = int.Parse(GameDataManager.gameData_getbag[i].tu);
                //101-299宝石
                if (id >= 101 && id <= 299)
                {
                    GameData_itemGem theTempGem = new GameData_itemGem();
                    theTempGem.id = id;
                    theTempGem.tu = GameDataManager.gameData_getbag[i].tu;
                    theTempGem.name = GameDataManager.gameData_getbag[i].name;
                    theTempGem.haveNum = GameDataManager.gameData_getbag[i].num;
                    theTempGem.des = GameDataManager.gameData_getbag[i].des;
                    GameDataManager.gameData_itemGem.Add(theTempGem);
                }
            }
        }

        int totalAmount = GameDataManager.gameData_itemGem.Count;
        //再初始化
        int itemWidth = 90;//物品的宽度
        GameObject[] obj_goods = new GameObject[totalAmount];

        // As with the equipment list, the returned array must hold totalAmount objects, each with
        // a Panel_ui_3_zhuangbeiGemElement component.
        obj_goods = UIRootManager.GetInstance().SetScrollViewElements(obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab,
            obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent,
            obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent,
            totalAmount,
            itemWidth);

        elementScripts_zhuangbeiGem = new Panel_ui_3_zhuangbeiGemElement[totalAmount];

        for (int i = 0; i < totalAmount; i++)
        {
            elementScripts_zhuangbeiGem[i] = obj_goods[i].GetComponent<Panel_ui_3_zhuangbeiGemElement>();

            elementScripts_zhuangbeiGem[i].SetInfo(i);
        }

        // Shows the message for a non-empty gem list and hides the one for an empty list, or the
        // reverse.
        if (GameDataManager.gameData_itemGem != null && GameDataManager.gameData_itemGem.Count > 0)
        {
            label_packageElementDetailUI_Zhuangbei_infoHasGem.gameObject.SetActive(true);
            label_packageElementDetailUI_Zhuangbei_infoHasNoGem.gameObject.SetActive(false);
        }
        else
        {
            label_packageElementDetailUI_Zhuangbei_infoHasGem.gameObject.SetActive(false);
            label_packageElementDetailUI_Zhuangbei_infoHasNoGem.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the picker and destroys each cell through the cell's own method. The array is not
    /// cleared, so it still holds references to the destroyed cells until the next
    /// RefreshGemHaveUI.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_gem_close()
    {
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive(false);
        if (elementScripts_zhuangbeiGem != null && elementScripts_zhuangbeiGem.Length > 0)
        {
            for (int i = 0; i < elementScripts_zhuangbeiGem.Length; i++)
            {
                elementScripts_zhuangbeiGem[i].DestroyThisGameobject();
            }

        }

    }
    /// <summary>
    /// Same effect as the gem close handler.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_gem_no()
    {
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive(false);
        if (elementScripts_zhuangbeiGem != null && elementScripts_zhuangbeiGem.Length > 0)
        {
            for (int i = 0; i < elementScripts_zhuangbeiGem.Length; i++)
            {
                elementScripts_zhuangbeiGem[i].DestroyThisGameobject();
            }


        }

    }

    /// <summary>
    /// Called by a gem cell. The request carries the equipment id, the gem id and the socket
    /// picked earlier.
    /// </summary>
    public void ClickBtn_packageElementDetailUI_Zhuangbei_gem_xiangQian(int gemId)
    {
        // Set before sending the inlay request, as the lock handlers do. The socket is 0 if no
        // kong handler has run yet on this instance.
        isScrollViewStay = true;
        GameWWWManager.Order_xiangqian(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid,gemId, packageElementDetailUI_Zhuangbei_gemCellId);        
    }

    //刷新镶嵌后的ui
    public void RefreshGemXiangQianResultUI(int kong,int baoshiId,string baoshiName)
    {
        ClickBtn_packageElementDetailUI_Zhuangbei_gem_close();

        if (kong == 1)
        {
            chosenZbbag.kong1 = baoshiId;
            chosenZbbag.kongname1 = baoshiName;
            if (chosenZbbag.kong1 > 0 && chosenZbbag.kongname1 != null && chosenZbbag.kongname1 != "")
            {
                string color1 = GameDataManager.GetGemColor(chosenZbbag.kong1);
                label_packageElementDetailUI_Zhuangbei_kongName1.text = color1 + chosenZbbag.kongname1.Substring(0, 1);
                label_packageElementDetailUI_Zhuangbei_kongName1.gameObject.SetActive(true);
            }
            btn_packageElementDetailUI_Zhuangbei_empty_kong1.gameObject.SetActive(true);
        }
        else if (kong == 2)
        {
            chosenZbbag.kong2 = baoshiId;
            chosenZbbag.kongname2 = baoshiName;
            if (chosenZbbag.kong2 > 0 && chosenZbbag.kongname2 != null && chosenZbbag.kongname2 != "")
            {
                string color2 = GameDataManager.GetGemColor(chosenZbbag.kong2);
                label_packageElementDetailUI_Zhuangbei_kongName2.text = color2 + chosenZbbag.kongname2.Substring(0, 1);
                label_packageElementDetailUI_Zhuangbei_kongName2.gameObject.SetActive(true);
            }
            btn_packageElementDetailUI_Zhuangbei_empty_kong2.gameObject.SetActive(true);
        }
        else if (kong == 3)
        {
            chosenZbbag.kong3 = baoshiId;
            chosenZbbag.kongname3 = baoshiName;
            if (chosenZbbag.kong3 > 0 && chosenZbbag.kongname3 != null && chosenZbbag.kongname3 != "")
            {
                string color3 = GameDataManager.GetGemColor(chosenZbbag.kong3);
                label_packageElementDetailUI_Zhuangbei_kongName3.text = color3 + chosenZbbag.kongname3.Substring(0, 1);
                label_packageElementDetailUI_Zhuangbei_kongName3.gameObject.SetActive(true);
            }
            btn_packageElementDetailUI_Zhuangbei_empty_kong3.gameObject.SetActive(true);
        }

    }

    //打开【锻造】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao()
    {
        isScrollViewStay = false;
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_1_duanzao.SetActive(true);
        string iconName = label_packageElementDetailUI_Zhuangbei_name.text;
        label_packageElementDetailUI_Zhuangbei_1_duanzao_info.text = "[ffffff]是否对\r\n\r\n" +iconName + "\r\n\r\n[ffffff]进行锻造?";

    }
    //重铸
    private void ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu()
    {
        isScrollViewStay = false;
        GameSoundManager.playBtn();

        GameWWWManager.Order_chongzhu(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);

    }
    //打开【附魔】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo()
    {
        isScrollViewStay = false;
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_3_fumo.SetActive(true);
        string iconName = label_packageElementDetailUI_Zhuangbei_name.text;
        label_packageElementDetailUI_Zhuangbei_3_fumo_info.text = "[ffffff]是否对\r\n\r\n" + iconName + "\r\n\r\n[ffffff]进行附魔?";

    }
    //打开【分解】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie()
    {
        isScrollViewStay = false;
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_4_fenjie.SetActive(true);
        string iconName = label_packageElementDetailUI_Zhuangbei_name.text;
        label_packageElementDetailUI_Zhuangbei_4_fenjie_info_1.text = "[ffffff]\r\n\r\n是否对 " + iconName + "\r\n\r\n[ffffff]进行分解?";

    }
    //装备穿戴
    private void ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai()
    {
        isScrollViewStay = false;
        getRoleStatusReason = 1;
        GameWWWManager.Order_chuan(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);
        
    }
    //打开【强化】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua()
    {
        isScrollViewStay = false;
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_6_qianghua.SetActive(true);
        string iconName = label_packageElementDetailUI_Zhuangbei_name.text;
        label_packageElementDetailUI_Zhuangbei_6_qianghua_info.text = "[ffffff]是否对\r\n\r\n" + iconName + "\r\n\r\n[ffffff]进行强化?";

    }

    //关闭【锻造】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_1_duanzao.SetActive(false);
    }
    //锻造【确定】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_yes()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_shenqi(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);

    }
    //锻造【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_1_duanzao_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_1_duanzao.SetActive(false);
    }

    /// <summary>
    /// Applies a forge result. It writes gameData_duanzao.zhuangbei into the current tab's list at
    /// packageElementIndex, redraws every list cell, refreshes the detail labels and hides the
    /// forge popup. packageElementIndex must still point at the item opened in mode 0 on this tab.
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_1_duanzao()
    {
        GameData_duanzao data = GameDataManager.gameData_duanzao;
        int packageElementIndex_temp = packageElementIndex;
        // The six checks are separate ifs, but tableIndex_zhuangbei holds one value, so only one
        // list is written.
        if (tableIndex_zhuangbei == 0)
        {
            GameDataManager.gameData_getzbbag_1[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 1)
        {
            GameDataManager.gameData_getzbbag_2[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 2)
        {
            GameDataManager.gameData_getzbbag_3[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 3)
        {
            GameDataManager.gameData_getzbbag_4[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 4)
        {
            GameDataManager.gameData_getzbbag_5[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 5)
        {
            GameDataManager.gameData_getzbbag_6[packageElementIndex_temp] = data.zhuangbei;

        }
        // Every cell is redrawn, not just the changed one. The loop bound must match the cell
        // array from the last rebuild.
        for (int i = 0; i < totalElmentAmount_zhuangbei; i++)
        {
            elementScripts_zhuangbei[i].SetInfo(i, tableIndex_zhuangbei);

        }
        // The type label is indexed by the item's own buwei, which uses the same one-based
        // numbering as the tab index plus 1.
        label_packageElementDetailUI_Zhuangbei_type.text = GameTextManager.gearTypeName[data.zhuangbei.buwei];
        label_packageElementDetailUI_Zhuangbei_level.text = data.zhuangbei.lv.ToString();
        label_packageElementDetailUI_Zhuangbei_fumo.text = data.zhuangbei.fumo.ToString();
        label_packageElementDetailUI_Zhuangbei_needLevel.text = data.zhuangbei.needlv.ToString();

        // The rank is recomputed from the new skill strings, because forging can change them and
        // with them the rate colour.
        int rank = GameDataManager.GetZhuangbeiRate(data.zhuangbei.skillStr);
        string rate_color = GameDataManager.GetZhuangbeiColor(rank);
        label_packageElementDetailUI_Zhuangbei_rate.text = rate_color + GameTextManager.gearRateName[rank];

        string str_lv = GameTextManager.blue + "+" + data.zhuangbei.lv.ToString();
        string str_rate = rate_color + GameTextManager.gearRateName[rank];
        label_packageElementDetailUI_Zhuangbei_name.text = str_rate + " " + rate_color + data.zhuangbei.name + " " + str_lv;

        // The same clearing and colour-by-position skill layout as
        // ShowPackageElementDetail_Zhuangbei.
        for (int i = 0; i < label_packageElementDetailUI_Zhuangbei_skill.Length; i++)
        {
            label_packageElementDetailUI_Zhuangbei_skill[i].text = "";
        }
        int index = 0;
        for (int i = 0; i < data.zhuangbei.skillStr.Length; i++)
        {
            if (data.zhuangbei.skillStr[i] != "")
            {
                string color = "";
                if (i >= 0 && i < 2)
                {
                    color = GameTextManager.white;
                }
                else if (i >= 2 && i < 7)
                {
                    color = GameTextManager.yellow;
                }
                else if (i >= 7 && i < 12)
                {
                    color = GameTextManager.red;
                }
                else if (i == 12)
                {
                    color = GameTextManager.orange;
                }
                label_packageElementDetailUI_Zhuangbei_skill[index].text = color + data.zhuangbei.skillStr[i];
                index = index + 1;
            }
        }

        obj_packageElementDetailUI_Zhuangbei_1_duanzao.SetActive(false);
    }



    //关闭【重铸】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_2_chongzhu.SetActive(false);
    }
    //重铸【确定】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_yes()
    {
        GameSoundManager.playBtn();
        //重铸接口
        GameWWWManager.Order_chongzhu(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);

    }
    //重铸【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_2_chongzhu_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_2_chongzhu.SetActive(false);
    }

    /// <summary>
    /// Applies a recast result in the same order as the forge refresh, reading gameData_chongzhu.
    /// It also refreshes the icon name label.
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_2_chongzhu()
    {
        GameData_chongzhu data = GameDataManager.gameData_chongzhu;
        int packageElementIndex_temp = packageElementIndex;
        if (tableIndex_zhuangbei == 0)
        {
            GameDataManager.gameData_getzbbag_1[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 1)
        {
            GameDataManager.gameData_getzbbag_2[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 2)
        {
            GameDataManager.gameData_getzbbag_3[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 3)
        {
            GameDataManager.gameData_getzbbag_4[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 4)
        {
            GameDataManager.gameData_getzbbag_5[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 5)
        {
            GameDataManager.gameData_getzbbag_6[packageElementIndex_temp] = data.zhuangbei;

        }
        for (int i = 0; i < totalElmentAmount_zhuangbei; i++)
        {
            elementScripts_zhuangbei[i].SetInfo(i, tableIndex_zhuangbei);

        }
        label_packageElementDetailUI_Zhuangbei_iconName.text = data.zhuangbei.name;
        label_packageElementDetailUI_Zhuangbei_type.text = GameTextManager.gearTypeName[data.zhuangbei.buwei];
        label_packageElementDetailUI_Zhuangbei_level.text = data.zhuangbei.lv.ToString();
        label_packageElementDetailUI_Zhuangbei_fumo.text = data.zhuangbei.fumo.ToString();
        label_packageElementDetailUI_Zhuangbei_needLevel.text = data.zhuangbei.needlv.ToString();

        int rank = GameDataManager.GetZhuangbeiRate(data.zhuangbei.skillStr);
        string rate_color = GameDataManager.GetZhuangbeiColor(rank);
        label_packageElementDetailUI_Zhuangbei_rate.text = rate_color + GameTextManager.gearRateName[rank];

        string str_lv = GameTextManager.blue + "+" + data.zhuangbei.lv.ToString();
        string str_rate = rate_color + GameTextManager.gearRateName[rank];
        label_packageElementDetailUI_Zhuangbei_name.text = str_rate + " " + rate_color + data.zhuangbei.name + " " + str_lv;

        for (int i = 0; i < label_packageElementDetailUI_Zhuangbei_skill.Length; i++)
        {
            label_packageElementDetailUI_Zhuangbei_skill[i].text = "";
        }
        int index = 0;
        for (int i = 0; i < data.zhuangbei.skillStr.Length; i++)
        {
            if (data.zhuangbei.skillStr[i] != "")
            {
                string color = "";
                if (i >= 0 && i < 2)
                {
                    color = GameTextManager.white;
                }
                else if (i >= 2 && i < 7)
                {
                    color = GameTextManager.yellow;
                }
                else if (i >= 7 && i < 12)
                {
                    color = GameTextManager.red;
                }
                else if (i == 12)
                {
                    color = GameTextManager.orange;
                }
                label_packageElementDetailUI_Zhuangbei_skill[index].text = color + data.zhuangbei.skillStr[i];
                index = index + 1;
            }
        }
        obj_packageElementDetailUI_Zhuangbei_2_chongzhu.SetActive(false);
    }


    //关闭【附魔】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_3_fumo.SetActive(false);
    }
    //附魔【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_3_fumo.SetActive(false);
    }
    //粉末附魔
    private void ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_yes_coin()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_coinfumo(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);

    }
    //魔晶石附魔
    private void ClickBtn_packageElementDetailUI_Zhuangbei_3_fumo_yes_diamond()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_diamondfumo(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);

    }

    /// <summary>
    /// fumoType 0 reads the coin enchant result and 1 the diamond one. Any other value keeps a
    /// fresh GameData_fumo. The chosen result is then written back and drawn in the same order as
    /// the forge refresh.
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_3_fumo(int fumoType)
    {
        GameData_fumo data = new GameData_fumo();

        if (fumoType == 0)//粉末附魔
        {
            data = GameDataManager.gameData_coinfumo;
        }
        else if (fumoType == 1)//魔晶石附魔
        {
            data = GameDataManager.gameData_diamondfumo;
        }
        

        int packageElementIndex_temp = packageElementIndex;
        if (tableIndex_zhuangbei == 0)
        {
            GameDataManager.gameData_getzbbag_1[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 1)
        {
            GameDataManager.gameData_getzbbag_2[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 2)
        {
            GameDataManager.gameData_getzbbag_3[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 3)
        {
            GameDataManager.gameData_getzbbag_4[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 4)
        {
            GameDataManager.gameData_getzbbag_5[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 5)
        {
            GameDataManager.gameData_getzbbag_6[packageElementIndex_temp] = data.zhuangbei;

        }
        for (int i = 0; i < totalElmentAmount_zhuangbei; i++)
        {
            elementScripts_zhuangbei[i].SetInfo(i, tableIndex_zhuangbei);
        }
        label_packageElementDetailUI_Zhuangbei_iconName.text = data.zhuangbei.name;
        label_packageElementDetailUI_Zhuangbei_type.text = GameTextManager.gearTypeName[data.zhuangbei.buwei];
        label_packageElementDetailUI_Zhuangbei_level.text = data.zhuangbei.lv.ToString();
        label_packageElementDetailUI_Zhuangbei_fumo.text = data.zhuangbei.fumo.ToString();
        label_packageElementDetailUI_Zhuangbei_needLevel.text = data.zhuangbei.needlv.ToString();

        int rank = GameDataManager.GetZhuangbeiRate(data.zhuangbei.skillStr);
        string rate_color = GameDataManager.GetZhuangbeiColor(rank);
        label_packageElementDetailUI_Zhuangbei_rate.text = rate_color + GameTextManager.gearRateName[rank];

        string str_lv = GameTextManager.blue + "+" + data.zhuangbei.lv.ToString();
        string str_rate = rate_color + GameTextManager.gearRateName[rank];
        label_packageElementDetailUI_Zhuangbei_name.text = str_rate + " " + rate_color + data.zhuangbei.name + " " + str_lv;

        for (int i = 0; i < label_packageElementDetailUI_Zhuangbei_skill.Length; i++)
        {
            label_packageElementDetailUI_Zhuangbei_skill[i].text = "";
        }
        int index = 0;
        for (int i = 0; i < data.zhuangbei.skillStr.Length; i++)
        {
            if (data.zhuangbei.skillStr[i] != "")
            {
                string color = "";
                if (i >= 0 && i < 2)
                {
                    color = GameTextManager.white;
                }
                else if (i >= 2 && i < 7)
                {
                    color = GameTextManager.yellow;
                }
                else if (i >= 7 && i < 12)
                {
                    color = GameTextManager.red;
                }
                else if (i == 12)
                {
                    color = GameTextManager.orange;
                }
                label_packageElementDetailUI_Zhuangbei_skill[index].text = color + data.zhuangbei.skillStr[i];
                index = index + 1;
            }
        }
        obj_packageElementDetailUI_Zhuangbei_3_fumo.SetActive(false);
    }


    //关闭【分解】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_4_fenjie.SetActive(false);
    }
    //分解【确定】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_yes()
    {
        RefreshScrollViewPos(scrollViewUI.transform.localPosition, scrollViewUI.GetComponent<UIPanel>().clipOffset);

        isElementBtnClicked = true;
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_4_fenjie.SetActive(false);
        HidePackageElementDetail_Zhuangbei();
        //请求分解接口
        GameWWWManager.Order_fenjie(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);
    }
    //分解【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_4_fenjie.SetActive(false);
    }

    /// <summary>
    /// On success (1) the salvage popup and detail view close, which also resets isScrollViewStay.
    /// In every case GamePlay_Panel is asked to reopen the current tab, and ShowFenJieNews later
    /// reports the coins earned.
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_4_fenjie()
    {
        if (GameDataManager.gameData_fenjie.success == 1)
        {
            ClickBtn_packageElementDetailUI_Zhuangbei_4_fenjie_close();
            ClickBtn_packageElementDetailUI_Zhuangbei_close();
        }
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickZhuangbeiTable(tableIndex_zhuangbei);
    }


    //关闭【穿戴】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_5_chuandai.SetActive(false);
    }
    //穿戴【确定】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_yes()
    {


    }
    //穿戴【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_5_chuandai_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_5_chuandai.SetActive(false);
    }

    /// <summary>
    /// Applies a wear result by destroying this panel and telling GamePlay_Panel to show the gear
    /// view. The static flag is cleared first.
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_5_chuandai()
    {
        isElementBtnClicked = false;
        Destroy(this.gameObject);
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ShowGear();
    }

    //关闭【强化】界面
    private void ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_close()
    {
        GameSoundManager.playTab();
        obj_packageElementDetailUI_Zhuangbei_6_qianghua.SetActive(false);
    }
    //强化【确定】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_yes()
    {
        GameSoundManager.playBtn();
        //强化装备
        GameWWWManager.Order_qianghua(GameDataManager.GetUserId(), packageElementDetailUI_Zhuangbei_zbbagid);
    }
    //强化【取消】按钮监听
    private void ClickBtn_packageElementDetailUI_Zhuangbei_6_qianghua_no()
    {
        GameSoundManager.playBtn();
        obj_packageElementDetailUI_Zhuangbei_6_qianghua.SetActive(false);

    }

    /// <summary>
    /// 刷新装备强化后的结果
    /// </summary>
    public void RefreshInfo_packageElementDetailUI_Zhuangbei_6_qianghua()
    {
        GameData_qianghua data = GameDataManager.gameData_qianghua;
        int packageElementIndex_temp = packageElementIndex;
        if (tableIndex_zhuangbei == 0)
        {
            GameDataManager.gameData_getzbbag_1[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 1)
        {
            GameDataManager.gameData_getzbbag_2[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 2)
        {
            GameDataManager.gameData_getzbbag_3[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 3)
        {
            GameDataManager.gameData_getzbbag_4[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 4)
        {
            GameDataManager.gameData_getzbbag_5[packageElementIndex_temp] = data.zhuangbei;

        }
        if (tableIndex_zhuangbei == 5)
        {
            GameDataManager.gameData_getzbbag_6[packageElementIndex_temp] = data.zhuangbei;

        }
        for (int i = 0; i < totalElmentAmount_zhuangbei; i++)
        {
            elementScripts_zhuangbei[i].SetInfo(i, tableIndex_zhuangbei);
        }
        label_packageElementDetailUI_Zhuangbei_iconName.text = data.zhuangbei.name;
        label_packageElementDetailUI_Zhuangbei_type.text = GameTextManager.gearTypeName[data.zhuangbei.buwei];
        label_packageElementDetailUI_Zhuangbei_level.text = data.zhuangbei.lv.ToString();
        label_packageElementDetailUI_Zhuangbei_fumo.text = data.zhuangbei.fumo.ToString();
        label_packageElementDetailUI_Zhuangbei_needLevel.text = data.zhuangbei.needlv.ToString();

        int rank = GameDataManager.GetZhuangbeiRate(data.zhuangbei.skillStr);
        string rate_color = GameDataManager.GetZhuangbeiColor(rank);
        label_packageElementDetailUI_Zhuangbei_rate.text = rate_color + GameTextManager.gearRateName[rank];

        string str_lv = GameTextManager.blue + "+" + data.zhuangbei.lv.ToString();
        string str_rate = rate_color + GameTextManager.gearRateName[rank];
        label_packageElementDetailUI_Zhuangbei_name.text = str_rate + " " + rate_color + data.zhuangbei.name + " " + str_lv;

        for (int i = 0; i < label_packageElementDetailUI_Zhuangbei_skill.Length; i++)
        {
            label_packageElementDetailUI_Zhuangbei_skill[i].text = "";
        }
        int index = 0;
        for (int i = 0; i < data.zhuangbei.skillStr.Length; i++)
        {
            if (data.zhuangbei.skillStr[i] != "")
            {
                string color = "";
                if (i >= 0 && i < 2)
                {
                    color = GameTextManager.white;
                }
                else if (i >= 2 && i < 7)
                {
                    color = GameTextManager.yellow;
                }
                else if (i >= 7 && i < 12)
                {
                    color = GameTextManager.red;
                }
                else if (i == 12)
                {
                    color = GameTextManager.orange;
                }
                label_packageElementDetailUI_Zhuangbei_skill[index].text = color + data.zhuangbei.skillStr[i];
                index = index + 1;
            }
        }

        obj_packageElementDetailUI_Zhuangbei_6_qianghua.SetActive(false);
    }


    #region 按钮处理
    /// <summary>
    /// Switches gear tabs by destroying this panel and asking GamePlay_Panel to open the new tab.
    /// Clearing isElementBtnClicked keeps the new list from restoring a scroll position saved for
    /// the old tab.
    /// </summary>
    private void ChangeZhuangbeiTable(int index)
    {
        isElementBtnClicked = false;

        Destroy(this.gameObject);
        GameObject gamePlayPanel = GameObject.Find("GamePlay_Panel");
        gamePlayPanel.GetComponent<GamePlay_Panel>().ClickZhuangbeiTable(index);
    }
    #endregion


    #endregion

    #region 锁定、穿戴装备等效果
    /// <summary>
    /// Only result 1 is acted on: it shows a success popup and switches GamePlay_Panel to the gear
    /// view. Other results do nothing here.
    /// </summary>
    public void Res_zhuangbei(int result)
    {
        if (result == 1)
        {
            GamePlay_Panel.ShowPopInfo("该装备已经成功穿戴");
            GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_4_gear();
        }
    }

    #region 宠物状态恢复
    public void RefreshRoleStatus()
    {
    }
    #endregion

    #region 停留在当前位置
    /// <summary>
    /// Stores into static fields, so the values survive the panel being destroyed and rebuilt.
    /// </summary>
    public void RefreshScrollViewPos(Vector3 pos, Vector2 clipOffset)
    {
        scrollView_pos = pos;
        scrollView_clipOffset = clipOffset;
    }
    /// <summary>
    /// Applies the saved position and clip offset. scrollViewUI must carry a UIPanel component.
    /// Before anything has been saved, both values are zero vectors.
    /// </summary>
    public void SetScrollViewPos()
    {
        scrollViewUI.transform.localPosition = scrollView_pos;
        scrollViewUI.GetComponent<UIPanel>().clipOffset = scrollView_clipOffset;
    }
    #endregion

    #endregion

}
