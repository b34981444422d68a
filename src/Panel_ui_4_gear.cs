/*
 * Renders a character's six equipment slots and role stat labels, and opens a detail panel for the
 * item equipped in a slot, with confirm popups for the duanzao, chongzhu, fumo and qianghua
 * operations, a gem picker for three kong cells, a vip panel with paging, a chongzhi panel and a
 * yijianfenjie options panel. Start binds the buttons to handlers by method name. SetInfo must
 * then run before any slot is clicked, because it builds chosenGearPos from
 * GameDataManager.gameData_getzb. Handlers read the static data held by GameDataManager and send
 * requests through static GameWWWManager methods. chosenGearIndex,
 * packageElementDetailUI_Zhuangbei_zbbagid and packageElementDetailUI_Zhuangbei_gemCellId carry
 * the current selection between the detail panel, its popups and the gem picker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State is held per instance except gearTypeIndex, which is static and so can be read or written
/// through the class name without a reference to this component.
/// </summary>
public class Panel_ui_4_gear : MonoBehaviour 
{
    /// <summary>
    /// btn_gear[i] is bound to ClickBtn_gear_{i+1}. The slot arrays below are all indexed by the
    /// 0-based slot, which is an item's buwei minus one.
    /// </summary>
    public UIButton[] btn_gear;
    public UITexture[] texture_gearIcon;
    /// <summary>
    /// An active obj_none[i] marks slot i as empty. SetInfo turns it off for filled slots and on
    /// for the rest.
    /// </summary>
    public GameObject[] obj_none;
    public UILabel[] label_gearName;
    public UILabel[] label_gearSkill_1;
    public UILabel[] label_gearSkill_2;

    public GameObject packageElementDetailUI;
    public UIButton btn_close;

    /// <summary>
    /// Index into GameDataManager.gameData_getzb, not a slot number. Every detail popup handler
    /// reads the item at this index, so ShowPackageElementDetail or ShowPackageElementDetailAction
    /// must set it before those handlers run.
    /// </summary>
    public int chosenGearIndex;

    public UIButton btn_chosenGear_detail_xiezai;
    public UIButton btn_chosenGear_detail_duanzao;
    public UIButton btn_chosenGear_detail_chongzhu;
    public UIButton btn_chosenGear_detail_fumo;
    public UIButton btn_chosenGear_detail_qianghua;

    public UITexture texture_chosenGear_detail_icon;
    public UILabel label_chosenGear_detail_iconName;
    public UILabel label_chosenGear_detail_name;
    public UILabel label_chosenGear_detail_type;
    public UILabel label_chosenGear_detail_level;
    public UILabel label_chosenGear_detail_needLevel;
    public UILabel[] label_chosenGear_detail_skill;
    public UILabel label_chosenGear_detail_rate;

    public GameObject obj_chosenGear_detail_1_duanzao;
    public UIButton btn_chosenGear_detail_1_duanzao_close;
    public UIButton btn_chosenGear_detail_1_duanzao_yes;
    public UIButton btn_chosenGear_detail_1_duanzao_no;
    public UILabel label_chosenGear_detail_1_duanzao_info;

    public GameObject obj_chosenGear_detail_2_chongzhu;
    public UIButton btn_chosenGear_detail_2_chongzhu_close;
    public UIButton btn_chosenGear_detail_2_chongzhu_yes;
    public UIButton btn_chosenGear_detail_2_chongzhu_no;
    public UILabel label_chosenGear_detail_2_chongzhu_info;

    public GameObject obj_chosenGear_detail_3_fumo;
    public UIButton btn_chosenGear_detail_3_fumo_close;
    public UIButton btn_chosenGear_detail_3_fumo_yes_coin;
    public UIButton btn_chosenGear_detail_3_fumo_yes_diamond;
    public UIButton btn_chosenGear_detail_3_fumo_no;
    public UILabel label_chosenGear_detail_3_fumo_info;

    public GameObject obj_chosenGear_detail_4_qianghua;
    public UIButton btn_chosenGear_detail_4_qianghua_close;
    public UIButton btn_chosenGear_detail_4_qianghua_yes;
    public UIButton btn_chosenGear_detail_4_qianghua_no;
    public UILabel label_chosenGear_detail_4_qianghua_info;

    public GameObject obj_chosenGear_detail_sprite_kong1;
    public GameObject obj_chosenGear_detail_sprite_kong2;
    public GameObject obj_chosenGear_detail_sprite_kong3;
    /// <summary>
    /// ShowPackageElementDetail shows these per-cell markers only for items whose rate index is 3,
    /// and hides all three otherwise.
    /// </summary>
    public GameObject obj_chosenGear_detail_empty_kong1;
    public GameObject obj_chosenGear_detail_empty_kong2;
    public GameObject obj_chosenGear_detail_empty_kong3;
    public UITexture texture_chosenGear_detail_kong1;
    public UITexture texture_chosenGear_detail_kong2;
    public UITexture texture_chosenGear_detail_kong3;
    public UILabel label_chosenGear_detail_kongName_1;
    public UILabel label_chosenGear_detail_kongName_2;
    public UILabel label_chosenGear_detail_kongName_3;
    /// <summary>
    /// Bound to the kong picker handlers. RefreshGemXiangQianResultUI makes the matching button
    /// visible again after an insert.
    /// </summary>
    public UIButton btn_obj_chosenGear_detail_kong1;
    public UIButton btn_obj_chosenGear_detail_kong2;
    public UIButton btn_obj_chosenGear_detail_kong3;
    /// <summary>
    /// Rebuilt by RefreshGemHaveUI on each picker open. The picker's close and no handlers destroy
    /// the elements it lists.
    /// </summary>
    public Panel_ui_4_gearGemElement[] elementScripts_zhuangbeiGem;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem;
    public UIButton btn_packageElementDetailUI_Zhuangbei_gem_close;
    public UIButton btn_packageElementDetailUI_Zhuangbei_gem_no;
    /// <summary>
    /// Cell number 1 to 3 stored by the kong click handlers and sent with the insert order.
    /// </summary>
    private int packageElementDetailUI_Zhuangbei_gemCellId;
    public UILabel label_packageElementDetailUI_Zhuangbei_infoHasGem;
    public UILabel label_packageElementDetailUI_Zhuangbei_infoHasNoGem;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent;
    public GameObject obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent;
    /// <summary>
    /// Id of the item shown in the detail panel, saved by ShowPackageElementDetail for the gem
    /// insert order.
    /// </summary>
    private int packageElementDetailUI_Zhuangbei_zbbagid;

    /// <summary>
    /// Six flags, one per 0-based slot: 1 when an equipped entry fills the slot, 0 when it is
    /// empty. Created only in SetInfo.
    /// </summary>
    private int[] chosenGearPos;

    public UIButton btn_chosenGear_detail_close;

    public GameObject packageElementDetailActionUI;
    public UILabel label_chosenGear_detailAction_info_next_1;
    public UILabel label_chosenGear_detailAction_info_next_2;
    public UILabel label_chosenGear_detailAction_info_next_3;
    public UIButton btn_chosenGear_detailAction_add;
    public UIButton btn_chosenGear_detailAction_minus;
    public UIButton btn_chosenGear_detailAction_yes;
    public UIButton btn_chosenGear_detailAction_no;
    /// <summary>
    /// Step counter for the detailAction preview. It starts at 1 and never goes below 1.
    /// </summary>
    private int chosenGear_info_1_next;
    /// <summary>
    /// Preview value that moves by 4 per step from 200.
    /// </summary>
    private float chosenGear_info_2_next;
    /// <summary>
    /// Preview value that moves by 0.13 per step from 0.13. It is kept as a float, so it
    /// accumulates rounding noise that UpdateUI_chosenGear_detailAction strips.
    /// </summary>
    private float chosenGear_info_3_next;
    public UILabel label_name;
    public UILabel label_level;
    public UILabel label_zhanli;
    public UILabel label_wuli;
    public UILabel label_minjie;
    public UILabel label_dingli;
    public UILabel label_tizhi;
    public UILabel label_gongji;
    public UILabel label_mingzhong;
    public UILabel label_qixue;
    public UILabel label_fangyu;
    public UILabel label_shanbi;
    public UILabel label_baoji;
    public UILabel label_jianren;
    public UILabel label_fali;
    public UILabel label_zhiye;

    public GameObject Obj_expBar;
    public UILabel label_coinNum;
    public UILabel label_diamondNum;

    /// <summary>
    /// Static, so the slot index stored by an empty-slot click stays readable after this panel is
    /// destroyed.
    /// </summary>
    public static int gearTypeIndex;

    private GameObject obj_GamePlay_Panel;

    public UIButton btn_vip;
    public UIButton btn_vip_close;
    public GameObject obj_vip;
    public GameObject obj_vipBar;
    public UILabel label_vip_title;
    public UILabel label_vipLevel_1;
    public UILabel label_vipLevel_2;
    public UILabel label_vip_info;
    public UILabel[] label_vip_des;
    public UIButton btn_vip_question;
    public UIButton btn_vip_question_close;
    public GameObject obj_vip_question;
    public UILabel[] label_vip_question_des;
    public UILabel label_vip_question_info;
    public UIButton btn_vip_question_next;
    public UIButton btn_vip_question_previous;
    /// <summary>
    /// Page shown in the vip question panel. It is kept within 1 to 10 by the next and previous
    /// handlers.
    /// </summary>
    private int vipQuestionIndex;

    public UIButton btn_chongzhi;
    public GameObject panel_chongzhi;
 
    public UIButton btn_chongzhi_1;
    public UIButton btn_chongzhi_2;
    public UIButton btn_chongzhi_3;
    public UIButton btn_chongzhi_4;
    public UIButton btn_chongzhi_5;
    public UIButton btn_chongzhi_6;
    public UIButton btn_chongzhi_close;

    public UIButton btn_yijianfenjie;
    public GameObject panel_yijianfenjie;
    public UIButton btn_yijianfenjie_close;
    public UIButton btn_yijianfenjie_ok;
    public UIButton btn_yijianfenjie_yes;
    public UIButton btn_yijianfenjie_no;
    public UIButton btn_yijianfenjie_1;
    public GameObject obj_yijianfenjie_check_1;
    public UILabel label_yijianfenjie_info_1;
    public UIButton btn_yijianfenjie_2;
    public GameObject obj_yijianfenjie_check_2;
    public UILabel label_yijianfenjie_info_2;
    public UIButton btn_yijianfenjie_3;
    public GameObject obj_yijianfenjie_check_3;
    public UILabel label_yijianfenjie_info_3;
    public UIButton btn_yijianfenjie_4;
    public GameObject obj_yijianfenjie_check_4;
    public UILabel label_yijianfenjie_info_4;
    public UIButton btn_yijianfenjie_5;
    public GameObject obj_yijianfenjie_check_5;
    public UILabel label_yijianfenjie_info_5;
    public UIButton btn_yijianfenjie_6;
    public GameObject obj_yijianfenjie_check_6;
    public UILabel label_yijianfenjie_info_6;

    /// <summary>
    /// Wires every click handler, seeds the detailAction preview values and finds GamePlay_Panel.
    /// </summary>
    void Start () 
    {
        // Handlers exist for ClickBtn_gear_1 through ClickBtn_gear_6, so btn_gear should hold six
        // buttons. A seventh would name a handler this class lacks.
        for (int i = 0; i < btn_gear.Length; i++) 
        {
            int index = i + 1;
            // The handler is bound by its name string, so the string must match a method in this
            // class exactly. Renaming a handler without updating its string breaks the binding.
            EventDelegate ed_btn_gear = new EventDelegate(this, "ClickBtn_gear_" + index);
            btn_gear [i].onClick.Add (ed_btn_gear);
        }

        // The remaining bindings follow the same pattern. onClick.Add appends, so any delegates
        // already on a button's list stay and run as well.
        EventDelegate ed_btn_close = new EventDelegate (this, "ClickBtn_close");
        btn_close.onClick.Add (ed_btn_close);

        EventDelegate ed_btn_chosenGear_detail_xiezai = new EventDelegate (this, "ClickBtn_chosenGear_detail_xiezai");
        btn_chosenGear_detail_xiezai.onClick.Add (ed_btn_chosenGear_detail_xiezai);

        EventDelegate ed_btn_packageElementDetailUI_Zhuangbei_kong1 = new EventDelegate (this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong1");
        btn_obj_chosenGear_detail_kong1.onClick.Add (ed_btn_packageElementDetailUI_Zhuangbei_kong1);
        EventDelegate ed_btn_packageElementDetailUI_Zhuangbei_kong2 = new EventDelegate (this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong2");
        btn_obj_chosenGear_detail_kong2.onClick.Add (ed_btn_packageElementDetailUI_Zhuangbei_kong2);
        EventDelegate ed_btn_packageElementDetailUI_Zhuangbei_kong3 = new EventDelegate (this, "ClickBtn_packageElementDetailUI_Zhuangbei_kong3");
        btn_obj_chosenGear_detail_kong3.onClick.Add (ed_btn_packageElementDetailUI_Zhuangbei_kong3);
        EventDelegate ed_btn_packageElementDetailUI_Zhuangbei_gem_close = new EventDelegate (this, "ClickBtn_packageElementDetailUI_Zhuangbei_gem_close");
        btn_packageElementDetailUI_Zhuangbei_gem_close.onClick.Add (ed_btn_packageElementDetailUI_Zhuangbei_gem_close);
        EventDelegate ed_btn_packageElementDetailUI_Zhuangbei_gem_no = new EventDelegate (this, "ClickBtn_packageElementDetailUI_Zhuangbei_gem_no");
        btn_packageElementDetailUI_Zhuangbei_gem_no.onClick.Add (ed_btn_packageElementDetailUI_Zhuangbei_gem_no);

        EventDelegate ed_chosenGear_detail_duanzao = new EventDelegate (this, "ClickBtn_chosenGear_detail_duanzao");
        btn_chosenGear_detail_duanzao.onClick.Add (ed_chosenGear_detail_duanzao);
        EventDelegate ed_chosenGear_detail_chongzhu = new EventDelegate (this, "ClickBtn_chosenGear_detail_chongzhu");
        btn_chosenGear_detail_chongzhu.onClick.Add (ed_chosenGear_detail_chongzhu);
        EventDelegate ed_chosenGear_detail_fumo = new EventDelegate (this, "ClickBtn_chosenGear_detail_fumo");
        btn_chosenGear_detail_fumo.onClick.Add (ed_chosenGear_detail_fumo);
        EventDelegate ed_chosenGear_detail_qianghua = new EventDelegate (this, "ClickBtn_chosenGear_detail_qianghua");
        btn_chosenGear_detail_qianghua.onClick.Add (ed_chosenGear_detail_qianghua);
        EventDelegate ed_chosenGear_detail_1_duanzao_close = new EventDelegate (this, "ClickBtn_chosenGear_detail_1_duanzao_close");
        btn_chosenGear_detail_1_duanzao_close.onClick.Add (ed_chosenGear_detail_1_duanzao_close);
        EventDelegate ed_chosenGear_detail_1_duanzao_yes = new EventDelegate (this, "ClickBtn_chosenGear_detail_1_duanzao_yes");
        btn_chosenGear_detail_1_duanzao_yes.onClick.Add (ed_chosenGear_detail_1_duanzao_yes);
        EventDelegate ed_chosenGear_detail_1_duanzao_no = new EventDelegate (this, "ClickBtn_chosenGear_detail_1_duanzao_no");
        btn_chosenGear_detail_1_duanzao_no.onClick.Add (ed_chosenGear_detail_1_duanzao_no);

        EventDelegate ed_chosenGear_detail_2_chongzhu_close = new EventDelegate (this, "ClickBtn_chosenGear_detail_2_chongzhu_close");
        btn_chosenGear_detail_2_chongzhu_close.onClick.Add (ed_chosenGear_detail_2_chongzhu_close);
        EventDelegate ed_chosenGear_detail_2_chongzhu_yes = new EventDelegate (this, "ClickBtn_chosenGear_detail_2_chongzhu_yes");
        btn_chosenGear_detail_2_chongzhu_yes.onClick.Add (ed_chosenGear_detail_2_chongzhu_yes);
        EventDelegate ed_chosenGear_detail_2_chongzhu_no = new EventDelegate (this, "ClickBtn_chosenGear_detail_2_chongzhu_no");
        btn_chosenGear_detail_2_chongzhu_no.onClick.Add (ed_chosenGear_detail_2_chongzhu_no);

        EventDelegate ed_chosenGear_detail_3_fumo_close = new EventDelegate (this, "ClickBtn_chosenGear_detail_3_fumo_close");
        btn_chosenGear_detail_3_fumo_close.onClick.Add (ed_chosenGear_detail_3_fumo_close);
        EventDelegate ed_chosenGear_detail_3_fumo_yes_coin = new EventDelegate (this, "ClickBtn_chosenGear_detail_3_fumo_yes_coin");
        btn_chosenGear_detail_3_fumo_yes_coin.onClick.Add (ed_chosenGear_detail_3_fumo_yes_coin);
        EventDelegate ed_chosenGear_detail_3_fumo_yes_diamond = new EventDelegate (this, "ClickBtn_chosenGear_detail_3_fumo_yes_diamond");
        btn_chosenGear_detail_3_fumo_yes_diamond.onClick.Add (ed_chosenGear_detail_3_fumo_yes_diamond);
        EventDelegate ed_chosenGear_detail_3_fumo_no = new EventDelegate (this, "ClickBtn_chosenGear_detail_3_fumo_no");
        btn_chosenGear_detail_3_fumo_no.onClick.Add (ed_chosenGear_detail_3_fumo_no);

        EventDelegate ed_chosenGear_detail_4_qianghua_close = new EventDelegate (this, "ClickBtn_chosenGear_detail_4_qianghua_close");
        btn_chosenGear_detail_4_qianghua_close.onClick.Add (ed_chosenGear_detail_4_qianghua_close);
        EventDelegate ed_chosenGear_detail_4_qianghua_yes = new EventDelegate (this, "ClickBtn_chosenGear_detail_4_qianghua_yes");
        btn_chosenGear_detail_4_qianghua_yes.onClick.Add (ed_chosenGear_detail_4_qianghua_yes);
        EventDelegate ed_chosenGear_detail_4_qianghua_no = new EventDelegate (this, "ClickBtn_chosenGear_detail_4_qianghua_no");
        btn_chosenGear_detail_4_qianghua_no.onClick.Add (ed_chosenGear_detail_4_qianghua_no);


        EventDelegate ed_btn_chosenGear_detail_close = new EventDelegate (this, "ClickBtn_chosenGear_detail_close");
        btn_chosenGear_detail_close.onClick.Add (ed_btn_chosenGear_detail_close);

        EventDelegate ed_btn_chosenGear_detailAction_add = new EventDelegate (this, "ClickBtn_chosenGear_detailAction_add");
        btn_chosenGear_detailAction_add.onClick.Add (ed_btn_chosenGear_detailAction_add);
        EventDelegate ed_btn_chosenGear_detailAction_minus = new EventDelegate (this, "ClickBtn_chosenGear_detailAction_minus");
        btn_chosenGear_detailAction_minus.onClick.Add (ed_btn_chosenGear_detailAction_minus);
        EventDelegate ed_btn_chosenGear_detailAction_yes = new EventDelegate (this, "ClickBtn_chosenGear_detailAction_yes");
        btn_chosenGear_detailAction_yes.onClick.Add (ed_btn_chosenGear_detailAction_yes);
        EventDelegate ed_btn_chosenGear_detailAction_no = new EventDelegate (this, "ClickBtn_chosenGear_detailAction_no");
        btn_chosenGear_detailAction_no.onClick.Add (ed_btn_chosenGear_detailAction_no);

        EventDelegate ed_btn_vip = new EventDelegate (this, "ClickBtn_vip");
        btn_vip.onClick.Add (ed_btn_vip);
        EventDelegate ed_btn_vipClose = new EventDelegate (this, "ClickBtn_vipClose");
        btn_vip_close.onClick.Add (ed_btn_vipClose);

        EventDelegate ed_btn_vip_question = new EventDelegate (this, "ClickBtn_vip_question");
        btn_vip_question.onClick.Add (ed_btn_vip_question);
        EventDelegate ed_btn_vip_question_close = new EventDelegate (this, "ClickBtn_vip_question_close");
        btn_vip_question_close.onClick.Add (ed_btn_vip_question_close);
        EventDelegate ed_btn_vip_question_next = new EventDelegate (this, "ClickBtn_vip_question_next");
        btn_vip_question_next.onClick.Add (ed_btn_vip_question_next);
        EventDelegate ed_btn_vip_question_previous = new EventDelegate (this, "ClickBtn_vip_question_previous");
        btn_vip_question_previous.onClick.Add (ed_btn_vip_question_previous);

        EventDelegate ed_btn_chongzhi = new EventDelegate (this, "ClickBtn_chongzhi");
        btn_chongzhi.onClick.Add (ed_btn_chongzhi);

        EventDelegate ed_btn_chongzhi_1 = new EventDelegate (this, "ClickBtn_chongzhi_1");
        btn_chongzhi_1.onClick.Add (ed_btn_chongzhi_1);
        EventDelegate ed_btn_chongzhi_2 = new EventDelegate (this, "ClickBtn_chongzhi_2");
        btn_chongzhi_2.onClick.Add (ed_btn_chongzhi_2);
        EventDelegate ed_btn_chongzhi_3 = new EventDelegate (this, "ClickBtn_chongzhi_3");
        btn_chongzhi_3.onClick.Add (ed_btn_chongzhi_3);
        EventDelegate ed_btn_chongzhi_4 = new EventDelegate (this, "ClickBtn_chongzhi_4");
        btn_chongzhi_4.onClick.Add (ed_btn_chongzhi_4);
        EventDelegate ed_btn_chongzhi_5 = new EventDelegate (this, "ClickBtn_chongzhi_5");
        btn_chongzhi_5.onClick.Add (ed_btn_chongzhi_5);
        EventDelegate ed_btn_chongzhi_6 = new EventDelegate (this, "ClickBtn_chongzhi_6");
        btn_chongzhi_6.onClick.Add (ed_btn_chongzhi_6);
        EventDelegate ed_btn_chongzhi_close = new EventDelegate (this, "ClickBtn_chongzhi_close");
        btn_chongzhi_close.onClick.Add (ed_btn_chongzhi_close);

        EventDelegate ed_btn_yijianfenjie = new EventDelegate (this, "ClickBtn_yijianfenjie");
        btn_yijianfenjie.onClick.Add (ed_btn_yijianfenjie);

        EventDelegate ed_btn_yijianfenjie_close = new EventDelegate (this, "ClickBtn_yijianfenjie_close");
        btn_yijianfenjie_close.onClick.Add (ed_btn_yijianfenjie_close);
        EventDelegate ed_btn_yijianfenjie_ok = new EventDelegate (this, "ClickBtn_yijianfenjie_ok");
        btn_yijianfenjie_ok.onClick.Add (ed_btn_yijianfenjie_ok);
        EventDelegate ed_btn_yijianfenjie_yes = new EventDelegate (this, "ClickBtn_yijianfenjie_yes");
        btn_yijianfenjie_yes.onClick.Add (ed_btn_yijianfenjie_yes);
        EventDelegate ed_btn_yijianfenjie_no = new EventDelegate (this, "ClickBtn_yijianfenjie_no");
        btn_yijianfenjie_no.onClick.Add (ed_btn_yijianfenjie_no);
        EventDelegate ed_btn_yijianfenjie_1 = new EventDelegate (this, "ClickBtn_yijianfenjie_1");
        btn_yijianfenjie_1.onClick.Add (ed_btn_yijianfenjie_1);
        EventDelegate ed_btn_yijianfenjie_2 = new EventDelegate (this, "ClickBtn_yijianfenjie_2");
        btn_yijianfenjie_2.onClick.Add (ed_btn_yijianfenjie_2);
        EventDelegate ed_btn_yijianfenjie_3 = new EventDelegate (this, "ClickBtn_yijianfenjie_3");
        btn_yijianfenjie_3.onClick.Add (ed_btn_yijianfenjie_3);
        EventDelegate ed_btn_yijianfenjie_4 = new EventDelegate (this, "ClickBtn_yijianfenjie_4");
        btn_yijianfenjie_4.onClick.Add (ed_btn_yijianfenjie_4);
        EventDelegate ed_btn_yijianfenjie_5 = new EventDelegate (this, "ClickBtn_yijianfenjie_5");
        btn_yijianfenjie_5.onClick.Add (ed_btn_yijianfenjie_5);
        EventDelegate ed_btn_yijianfenjie_6 = new EventDelegate (this, "ClickBtn_yijianfenjie_6");
        btn_yijianfenjie_6.onClick.Add (ed_btn_yijianfenjie_6);

        // Starting preview values: step 1, value 200 and 0.13. The add and minus handlers move
        // them together by 1, 4 and 0.13.
        chosenGear_info_1_next = 1;
        chosenGear_info_2_next = 200;
        chosenGear_info_3_next = 0.13f;

        // GameObject.Find returns only an active object with exactly this name, and null
        // otherwise. ClickBtn_close relies on this reference to hand control back to
        // GamePlay_Panel.
        obj_GamePlay_Panel = GameObject.Find ("GamePlay_Panel");
    }

    /// <summary>
    /// Closes the whole panel and hands back to GamePlay_Panel's battle view.
    /// </summary>
    private void ClickBtn_close()
    {
        // Unity defers Destroy until after the current frame's update, so the two lines after it
        // still run on this live instance.
        Destroy (gameObject);

        // currentIndex is reset before ClickBtn_1_battle runs, so that call already sees -1.
        GamePlay_Panel.currentIndex = -1;
        obj_GamePlay_Panel.GetComponent<GamePlay_Panel> ().ClickBtn_1_battle ();
    }

    /// <summary>
    /// Rebuilds the slot overview and role labels from GameDataManager. The first pass marks and
    /// fills each slot that has an equipped entry. The second pass gives every unmarked slot its
    /// empty look, so a slot emptied since the last call is reset instead of keeping old text.
    /// </summary>
    public void SetInfo()
    {
        // A fresh array on each call, so flags from an earlier call never carry over.
        chosenGearPos = new int[6];
        for(int i = 0; i < chosenGearPos.Length; i++)
        {
            chosenGearPos [i] = 0;
        }

        // When gameData_getzb is null, no slot is marked and the second pass shows all six slots
        // as empty.
        if (GameDataManager.gameData_getzb != null)
        {
            for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
            {
                // buwei is 1-based, so an entry with buwei 3 fills slot index 2. A buwei outside 1
                // to 6 throws IndexOutOfRangeException here. When two entries share a buwei, the
                // later entry's text overwrites the earlier one.
                int posIndex = GameDataManager.gameData_getzb [i].buwei - 1;
                chosenGearPos [posIndex] = 1;
                obj_none [posIndex].SetActive (false);

                // The color prefix comes from the rate index that GetZhuangbeiRate computes from
                // skillStr. The label ends with "+" and the lv, so lv 5 gives "...+5".
                string zhuangbeiColor = GameDataManager.GetZhuangbeiColor (GameDataManager.GetZhuangbeiRate (GameDataManager.gameData_getzb [i].skillStr));
                GameTextManager.Set_gearTypeName ();
                label_gearName [posIndex].text = zhuangbeiColor + GameDataManager.gameData_getzb [i].name + "+" + GameDataManager.gameData_getzb [i].lv;
                // Each equipped entry's skillStr must hold at least two strings. The first two are
                // shown on the slot card.
                label_gearSkill_1 [posIndex].text = GameDataManager.gameData_getzb [i].skillStr [0];
                label_gearSkill_2 [posIndex].text = GameDataManager.gameData_getzb [i].skillStr [1];
                label_gearSkill_1 [posIndex].gameObject.SetActive (true);
                label_gearSkill_2 [posIndex].gameObject.SetActive (true);
            }
        }

        // Second pass: only slots left at 0 by the first pass are changed.
        for (int i = 0; i < chosenGearPos.Length; i++)
        {
            if (chosenGearPos [i] == 0)
            {
                int typeIndex = i + 1;
                obj_none [i].SetActive (true);
                // gearTypeName is keyed by the 1-based slot, so empty slot index 0 shows
                // gearTypeName[1].
                label_gearName [i].text = GameTextManager.gearTypeName [typeIndex];
                label_gearSkill_1 [i].gameObject.SetActive (false);
                label_gearSkill_2 [i].gameObject.SetActive (false);
            }
        }

        // An unknown zhiye falls back to key 1, so the roleName lookups below use a key that
        // roleName is known to contain. roleInfo must contain the same key.
        int zhiye = GameDataManager.gameData_getrolestatus.zhiye;
        if (GameTextManager.roleName.ContainsKey (zhiye) == false)
        {
            zhiye = 1;
        }
        label_zhiye.text = GameTextManager.roleName [zhiye] + "  " + GameTextManager.roleInfo [zhiye];

        label_name.text = GameDataManager.gameData_getrolestatus.name + " " + GameTextManager.roleName [zhiye];
        // The level label is a fixed prefix text followed by lv.
        label_level.text = "等级 " + GameDataManager.gameData_getrolestatus.lv.ToString ();
        label_zhanli.text = GameDataManager.gameData_getrolestatus.zhanli.ToString ();
        label_wuli.text = GameDataManager.gameData_getrolestatus.wulis;
        label_minjie.text = GameDataManager.gameData_getrolestatus.minjies;
        label_dingli.text = GameDataManager.gameData_getrolestatus.dinglis;
        label_tizhi.text = GameDataManager.gameData_getrolestatus.tizhis;
        label_gongji.text = GameDataManager.gameData_getrolestatus.gongjis;
        label_mingzhong.text = GameDataManager.gameData_getrolestatus.mingzhongs;
        label_qixue.text = GameDataManager.gameData_getrolestatus.qixues;
        label_fangyu.text = GameDataManager.gameData_getrolestatus.fangyus;
        label_shanbi.text = GameDataManager.gameData_getrolestatus.shanbis;
        label_baoji.text = GameDataManager.gameData_getrolestatus.baojis;
        label_jianren.text = GameDataManager.gameData_getrolestatus.jianrens;
        label_fali.text = GameDataManager.gameData_getrolestatus.falis;

        // guizu 0 hides the vip button and 1 shows it. Any other value leaves the button as it
        // was.
        if (GameDataManager.gameData_getrolestatus.guizu == 0)
        {
            btn_vip.gameObject.SetActive (false);
        }
        else if (GameDataManager.gameData_getrolestatus.guizu == 1)
        {
            btn_vip.gameObject.SetActive (true);
        }
          
        // Also refreshes the bar and currency labels, so SetInfo alone brings the whole screen up
        // to date.
        RefreshExpBar ();
    }

    /// <summary>
    /// Scales the bar object horizontally by gameData_getpercent and rewrites the coin and diamond
    /// labels from the role status.
    /// </summary>
    public void RefreshExpBar()
    {
        // The percent becomes a scale factor. 45 gives 0.45, while 130 gives 1.3, which is capped
        // to 1 so the bar is never wider than full.
        float multi = GameDataManager.gameData_getpercent / 100f;
        if (multi > 1)
        {
            multi = 1;
        }
        Obj_expBar.transform.localScale = new Vector3 (multi, 1, 1);
        label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString ();
        label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString ();
    }
    /// <summary>
    /// Slot 0 handler. A filled slot opens its detail panel. An empty slot stores 0 in the static
    /// gearTypeIndex and then calls Order_getbag for the user, so gearTypeIndex already holds the
    /// slot when that order is sent.
    /// </summary>
    private void ClickBtn_gear_1()
    {
        GameSoundManager.playBtn ();
        // Reads chosenGearPos, so SetInfo must have run first or this throws
        // NullReferenceException.
        if (chosenGearPos [0] == 1)
        {
            ShowPackageElementDetail (0);
        }
        else if (chosenGearPos [0] == 0)
        {
            gearTypeIndex = 0;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }
    /// <summary>
    /// Same flow as ClickBtn_gear_1, for slot index 1 (buwei 2).
    /// </summary>
    private void ClickBtn_gear_2()
    {
        GameSoundManager.playBtn ();
        if (chosenGearPos [1] == 1)
        {
            ShowPackageElementDetail (1);
        }
        else if (chosenGearPos [1] == 0)
        {
            gearTypeIndex = 1;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }
    /// <summary>
    /// Same flow as ClickBtn_gear_1, for slot index 2 (buwei 3).
    /// </summary>
    private void ClickBtn_gear_3()
    {
        GameSoundManager.playBtn ();
        if (chosenGearPos [2] == 1)
        {
            ShowPackageElementDetail (2);
        }
        else if (chosenGearPos [2] == 0)
        {
            gearTypeIndex = 2;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }
    /// <summary>
    /// Same flow as ClickBtn_gear_1, for slot index 3 (buwei 4).
    /// </summary>
    private void ClickBtn_gear_4()
    {
        GameSoundManager.playBtn ();
        if (chosenGearPos [3] == 1)
        {
            ShowPackageElementDetail (3);
        }
        else if (chosenGearPos [3] == 0)
        {
            gearTypeIndex = 3;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }
    /// <summary>
    /// Same flow as ClickBtn_gear_1, for slot index 4 (buwei 5).
    /// </summary>
    private void ClickBtn_gear_5()
    {
        GameSoundManager.playBtn ();
        if (chosenGearPos [4] == 1)
        {
            ShowPackageElementDetail (4);
        }
        else if (chosenGearPos [4] == 0)
        {
            gearTypeIndex = 4;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }
    /// <summary>
    /// Same flow as ClickBtn_gear_1, for slot index 5 (buwei 6).
    /// </summary>
    private void ClickBtn_gear_6()
    {
        GameSoundManager.playBtn ();
        if (chosenGearPos [5] == 1)
        {
            ShowPackageElementDetail (5);
        }
        else if (chosenGearPos [5] == 0)
        {
            gearTypeIndex = 5;

            GameWWWManager.Order_getbag (GameDataManager.GetUserId ());
        }
    }



    /// <summary>
    /// Fills and opens the detail panel for the item in the given 0-based slot. It finds the entry
    /// whose buwei equals index + 1, stores its list position in chosenGearIndex and its id in
    /// zbbagid, then writes the type, level requirement, colored name, gem cells and skill lines.
    /// The RefreshInfo_ methods call it again with buwei - 1, which maps back to the same slot.
    /// </summary>
    public void ShowPackageElementDetail(int index)
	{
        // Order_getbag is called first. The rest of this method reads the gameData_getzb that
        // GameDataManager already holds.
        GameWWWManager.Order_getbag (GameDataManager.GetUserId ());

        // When several entries share the buwei, the last match wins. When none matches,
        // chosenGearIndex keeps its previous value.
        for (int i = 0; i < GameDataManager.gameData_getzb.Count; i++)
        {
            if (GameDataManager.gameData_getzb [i].buwei == index + 1)
            {
                chosenGearIndex = i;
            }
        }
       
            

        // gearTypeName is keyed by buwei directly, matching the 1-based keys that SetInfo uses for
        // empty slots.
        label_chosenGear_detail_type.text = GameTextManager.gearTypeName[GameDataManager.gameData_getzb[chosenGearIndex].buwei];
        label_chosenGear_detail_needLevel.text = GameDataManager.gameData_getzb [chosenGearIndex].needlv.ToString ();

        // The rate index drives the name color, the rate prefix text and whether gem cells are
        // shown. Only index 3 shows them.
        int gearRateIndex = GameDataManager.GetZhuangbeiRate (GameDataManager.gameData_getzb [chosenGearIndex].skillStr);
        string gearRateColor = GameDataManager.GetZhuangbeiColor (gearRateIndex);
        string levelText = GameTextManager.blue + "+" + GameDataManager.gameData_getzb [chosenGearIndex].lv.ToString ();
        string rateText = gearRateColor + GameTextManager.gearRateName [gearRateIndex];
        // Name line: the rate name and the item name, both in the rate color, then the lv in blue.
        // An lv of 7 ends the line with "+7".
        label_chosenGear_detail_name.text = rateText + " " + gearRateColor + GameDataManager.gameData_getzb [chosenGearIndex].name + " " + levelText;

        // For rate index 3, the three cells are handled alike. A kong of 0 shows the empty marker
        // and clears and hides the name label. A positive kong with a non-empty kongname shows a
        // one-character label colored by GetGemColor. The marker is turned on in both branches.
        // Other rate indices hide the markers but leave the labels untouched.
        if (gearRateIndex == 3)
        {
            if (GameDataManager.gameData_getzb [chosenGearIndex].kong1 == 0)
            {
                obj_chosenGear_detail_empty_kong1.SetActive (true);
                label_chosenGear_detail_kongName_1.text = "";
                label_chosenGear_detail_kongName_1.gameObject.SetActive (false);
            } 
            else 
            {
                // The null and empty checks guard Substring(0, 1), which throws on an empty
                // string. A kongname of "Abc" shows "A" after the color prefix.
                if (GameDataManager.gameData_getzb [chosenGearIndex].kong1 > 0 && GameDataManager.gameData_getzb [chosenGearIndex].kongname1 != null && GameDataManager.gameData_getzb [chosenGearIndex].kongname1 != "")
                {
                    string kong1Color = GameDataManager.GetGemColor (GameDataManager.gameData_getzb [chosenGearIndex].kong1);
                    label_chosenGear_detail_kongName_1.text = kong1Color + GameDataManager.gameData_getzb [chosenGearIndex].kongname1.Substring (0, 1);
                    label_chosenGear_detail_kongName_1.gameObject.SetActive (true);
                }
                obj_chosenGear_detail_empty_kong1.SetActive (true);
            }

            // Cell 2 follows the cell 1 rules, using kong2 and kongname2.
            if (GameDataManager.gameData_getzb [chosenGearIndex].kong2 == 0)
            {
                obj_chosenGear_detail_empty_kong2.SetActive (true);
                label_chosenGear_detail_kongName_2.text = "";
                label_chosenGear_detail_kongName_2.gameObject.SetActive (false);
            } 
            else 
            {
                if (GameDataManager.gameData_getzb [chosenGearIndex].kong2 > 0 && GameDataManager.gameData_getzb [chosenGearIndex].kongname2 != null && GameDataManager.gameData_getzb [chosenGearIndex].kongname2 != "")
                {
                    string kong2Color = GameDataManager.GetGemColor (GameDataManager.gameData_getzb [chosenGearIndex].kong2);
                    label_chosenGear_detail_kongName_2.text = kong2Color + GameDataManager.gameData_getzb [chosenGearIndex].kongname2.Substring (0, 1);
                    label_chosenGear_detail_kongName_2.gameObject.SetActive (true);
                }
                obj_chosenGear_detail_empty_kong2.SetActive (true);
            }

            // Cell 3 follows the cell 1 rules, using kong3 and kongname3.
            if (GameDataManager.gameData_getzb [chosenGearIndex].kong3 == 0)
            {
                obj_chosenGear_detail_empty_kong3.SetActive (true);
                label_chosenGear_detail_kongName_3.text = "";
                label_chosenGear_detail_kongName_3.gameObject.SetActive (false);
            } 
            else 
            {
                if (GameDataManager.gameData_getzb [chosenGearIndex].kong3 > 0 && GameDataManager.gameData_getzb [chosenGearIndex].kongname3 != null && GameDataManager.gameData_getzb [chosenGearIndex].kongname3 != "")
                {
                    string kong3Color = GameDataManager.GetGemColor (GameDataManager.gameData_getzb [chosenGearIndex].kong3);
                    label_chosenGear_detail_kongName_3.text = kong3Color + GameDataManager.gameData_getzb [chosenGearIndex].kongname3.Substring (0, 1);
                    label_chosenGear_detail_kongName_3.gameObject.SetActive (true);
                }
                obj_chosenGear_detail_empty_kong3.SetActive (true);
            }
        }
        else
        {
            obj_chosenGear_detail_empty_kong1.SetActive (false);
            obj_chosenGear_detail_empty_kong2.SetActive (false);
            obj_chosenGear_detail_empty_kong3.SetActive (false);
        }
 

        // Saved for the gem picker. ClickBtn_packageElementDetailUI_Zhuangbei_gem_xiangQian sends
        // this id with the chosen gem and cell.
        packageElementDetailUI_Zhuangbei_zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        label_chosenGear_detail_iconName.text = GameDataManager.gameData_getzb [chosenGearIndex].name;

        // Clears labels 0 through skillStr.Length - 1, so label_chosenGear_detail_skill must be at
        // least as long as skillStr or this throws IndexOutOfRangeException.
        for (int j = 0; j < GameDataManager.gameData_getzb [chosenGearIndex].skillStr.Length; j++)
        {
            label_chosenGear_detail_skill [j].text = "";
        }
        int labelIndex = 0;
        // Non-empty skill strings are packed into consecutive labels, while the color follows
        // their original position j. For skillStr {"a", "", "b"}, label 0 gets white "a" and label
        // 1 gets yellow "b", because "b" sits at j = 2.
        for (int j = 0; j < GameDataManager.gameData_getzb [chosenGearIndex].skillStr.Length; j++)
        {
            if (GameDataManager.gameData_getzb [chosenGearIndex].skillStr [j] != "")
            {
                string rateColor = "";
                // Position bands: 0 to 1 white, 2 to 6 yellow, 7 to 11 red, 12 orange. Any
                // position past 12 keeps the empty prefix and shows uncolored.
                if (j >= 0 && j < 2)
                {
                    rateColor = GameTextManager.white;
                }
                else if (j >= 2 && j < 7)
                {
                    rateColor = GameTextManager.yellow;
                }
                else if (j >= 7 && j < 12)
                {
                    rateColor = GameTextManager.red;
                }
                else if (j == 12)
                {
                    rateColor = GameTextManager.orange;
                }
                label_chosenGear_detail_skill [labelIndex].text = rateColor + GameDataManager.gameData_getzb [chosenGearIndex].skillStr [j];
                labelIndex++;
            }
        }
        // The panel is activated only after every label has been written.
        packageElementDetailUI.SetActive (true);
	}
    public void HidePackageElementDetail()
	{
		packageElementDetailUI.SetActive (false);
	}
    /// <summary>
    /// Sets chosenGearIndex to the given value as is, with no slot-to-list lookup, so callers must
    /// pass a gameData_getzb index rather than a slot.
    /// </summary>
    public void ShowPackageElementDetailAction(int index)
    {
        chosenGearIndex = index;
        packageElementDetailActionUI.SetActive (true);
    }
    public void HidePackageElementDetailAction()
    {
        packageElementDetailActionUI.SetActive (false);
    }
    private void ClickBtn_chosenGear_detail_takeOff()
    {
        GameSoundManager.playBtn ();
        HidePackageElementDetail ();
    }
    /// <summary>
    /// Hides the detail panel, then sends Order_tuo with the chosen item's buwei.
    /// </summary>
    private void ClickBtn_chosenGear_detail_xiezai()
    {
        GameSoundManager.playBtn ();
        HidePackageElementDetail ();

        // The order is skipped when the list is null or chosenGearIndex is not below its Count.
        if (GameDataManager.gameData_getzb != null && chosenGearIndex < GameDataManager.gameData_getzb.Count) 
        {
            GameWWWManager.Order_tuo (GameDataManager.GetUserId (), GameDataManager.gameData_getzb [chosenGearIndex].buwei);
        }
    }
    /// <summary>
    /// Opens the duanzao confirm popup for the item at chosenGearIndex. The popup's yes button
    /// sends the request.
    /// </summary>
    private void ClickBtn_chosenGear_detail_duanzao()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_1_duanzao.SetActive (true);
        string name = GameDataManager.gameData_getzb [chosenGearIndex].name;
        // The item name sits between two fixed white lines, separated by blank lines.
        label_chosenGear_detail_1_duanzao_info.text = "[ffffff]是否对\r\n"
            + "\r\n" + name + "\r\n"
            + "\r\n[ffffff]进行锻造?";
    }
    /// <summary>
    /// Unlike the other three operations, this sends Order_chongzhuwear with the item's id
    /// immediately, without opening obj_chosenGear_detail_2_chongzhu. That popup's yes handler
    /// sends the same order.
    /// </summary>
    private void ClickBtn_chosenGear_detail_chongzhu()
    {
        GameSoundManager.playBtn ();

        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_chongzhuwear (GameDataManager.GetUserId (), zbbagid);
    }
    /// <summary>
    /// Opens the fumo confirm popup. It has two yes buttons: one sends Order_coinfumowear and the
    /// other Order_diamondfumowear.
    /// </summary>
    private void ClickBtn_chosenGear_detail_fumo()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_3_fumo.SetActive (true);
        string name = GameDataManager.gameData_getzb [chosenGearIndex].name;
        label_chosenGear_detail_3_fumo_info.text = "[ffffff]是否对\r\n"
            + "\r\n" + name + "\r\n"
            + "\r\n[ffffff]进行附魔?";
    }
    /// <summary>
    /// Opens the qianghua confirm popup, whose yes button sends Order_qianghuawear.
    /// </summary>
    private void ClickBtn_chosenGear_detail_qianghua()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_4_qianghua.SetActive (true);
        string name = GameDataManager.gameData_getzb [chosenGearIndex].name;
        label_chosenGear_detail_4_qianghua_info.text = "[ffffff]是否对\r\n"
            + "\r\n" + name + "\r\n"
            + "\r\n[ffffff]进行强化?";
    }
    /// <summary>
    /// Close and no both only hide the duanzao popup. Close plays the tab sound and no plays the
    /// button sound.
    /// </summary>
    private void ClickBtn_chosenGear_detail_1_duanzao_close()
    {
        GameSoundManager.playTab ();
        obj_chosenGear_detail_1_duanzao.SetActive (false);
    }
    /// <summary>
    /// Sends Order_shenqiwear with the id of the item at chosenGearIndex. The popup stays open
    /// until RefreshInfo_chosenGear_detail_1_duanzao closes it and redraws the panel.
    /// </summary>
    private void ClickBtn_chosenGear_detail_1_duanzao_yes()
    {
        GameSoundManager.playBtn ();
        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_shenqiwear (GameDataManager.GetUserId (), zbbagid);
    }
    private void ClickBtn_chosenGear_detail_1_duanzao_no()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_1_duanzao.SetActive (false);
    }
    /// <summary>
    /// Hides the duanzao popup and redraws the detail panel for the same item. buwei - 1 turns the
    /// 1-based buwei back into the slot ShowPackageElementDetail expects: buwei 4 gives slot 3,
    /// which that method matches to buwei 4 again.
    /// </summary>
    public void RefreshInfo_chosenGear_detail_1_duanzao()
    {
        obj_chosenGear_detail_1_duanzao.SetActive (false);
        ShowPackageElementDetail (GameDataManager.gameData_getzb [chosenGearIndex].buwei - 1);
    }
    private void ClickBtn_chosenGear_detail_2_chongzhu_close()
    {
        GameSoundManager.playTab ();
        obj_chosenGear_detail_2_chongzhu.SetActive (false);
    }
    /// <summary>
    /// Same as the duanzao yes handler, but sends Order_chongzhuwear.
    /// </summary>
    private void ClickBtn_chosenGear_detail_2_chongzhu_yes()
    {
        GameSoundManager.playBtn ();
        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_chongzhuwear (GameDataManager.GetUserId (), zbbagid);
    }
    private void ClickBtn_chosenGear_detail_2_chongzhu_no()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_2_chongzhu.SetActive (false);
    }
    /// <summary>
    /// Same close-and-redraw as RefreshInfo_chosenGear_detail_1_duanzao, for the chongzhu popup.
    /// </summary>
    public void RefreshInfo_chosenGear_detail_2_chongzhu()
    {
        obj_chosenGear_detail_2_chongzhu.SetActive (false);
        ShowPackageElementDetail (GameDataManager.gameData_getzb [chosenGearIndex].buwei - 1);
    }
    private void ClickBtn_chosenGear_detail_3_fumo_close()
    {
        GameSoundManager.playTab ();
        obj_chosenGear_detail_3_fumo.SetActive (false);
    }
    private void ClickBtn_chosenGear_detail_3_fumo_no()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_3_fumo.SetActive (false);
    }
    /// <summary>
    /// The coin and diamond yes handlers differ only in which order they send. Neither closes the
    /// popup; RefreshInfo_chosenGear_detail_3_fumo does that.
    /// </summary>
    private void ClickBtn_chosenGear_detail_3_fumo_yes_coin()
    {
        GameSoundManager.playBtn ();
        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_coinfumowear (GameDataManager.GetUserId (), zbbagid);
    }
    private void ClickBtn_chosenGear_detail_3_fumo_yes_diamond()
    {
        GameSoundManager.playBtn ();
        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_diamondfumowear (GameDataManager.GetUserId (), zbbagid);
    }
    /// <summary>
    /// Closes the fumo popup and redraws the detail panel for the chosen item's slot.
    /// </summary>
    public void RefreshInfo_chosenGear_detail_3_fumo(int fumoType)
    {
        obj_chosenGear_detail_3_fumo.SetActive (false);
        ShowPackageElementDetail (GameDataManager.gameData_getzb [chosenGearIndex].buwei - 1);
    }
    private void ClickBtn_chosenGear_detail_4_qianghua_close()
    {
        GameSoundManager.playTab ();
        obj_chosenGear_detail_4_qianghua.SetActive (false);
    }
    /// <summary>
    /// Sends Order_qianghuawear with the chosen item's id and leaves the popup open.
    /// </summary>
    private void ClickBtn_chosenGear_detail_4_qianghua_yes()
    {
        GameSoundManager.playBtn ();
        int zbbagid = GameDataManager.gameData_getzb [chosenGearIndex].id;
        GameWWWManager.Order_qianghuawear (GameDataManager.GetUserId (), zbbagid);
    }
    private void ClickBtn_chosenGear_detail_4_qianghua_no()
    {
        GameSoundManager.playBtn ();
        obj_chosenGear_detail_4_qianghua.SetActive (false);
    }
    /// <summary>
    /// Same close-and-redraw as the other RefreshInfo_ methods, for the qianghua popup.
    /// </summary>
    public void RefreshInfo_chosenGear_detail_4_qianghua()
    {
        obj_chosenGear_detail_4_qianghua.SetActive (false);
        ShowPackageElementDetail (GameDataManager.gameData_getzb [chosenGearIndex].buwei - 1);
    }
    /// <summary>
    /// ShowPackageElementDetail leaves the kong labels untouched for items whose rate index is not
    /// 3. Clearing and hiding them here keeps the next such item from showing gem letters left over
    /// from this one.
    /// </summary>
    private void ClickBtn_chosenGear_detail_close()
    {
        label_chosenGear_detail_iconName.text = "";
        label_chosenGear_detail_kongName_1.text = "";
        label_chosenGear_detail_kongName_2.text = "";
        label_chosenGear_detail_kongName_3.text = "";

        label_chosenGear_detail_kongName_1.gameObject.SetActive(false);
        label_chosenGear_detail_kongName_2.gameObject.SetActive(false);
        label_chosenGear_detail_kongName_3.gameObject.SetActive(false);

        GameSoundManager.playTab ();
        HidePackageElementDetail ();
    }
    /// <summary>
    /// Moves the preview one step up. 1, 200, 0.13 becomes 2, 204, 0.26, and two steps give 3, 208,
    /// 0.39. There is no upper limit.
    /// </summary>
    private void ClickBtn_chosenGear_detailAction_add()
    {
        GameSoundManager.playClick ();
        chosenGear_info_1_next++;
        chosenGear_info_2_next = chosenGear_info_2_next + 4f;
        chosenGear_info_3_next = chosenGear_info_3_next + 0.13f;
        UpdateUI_chosenGear_detailAction ();
    }
    private void ClickBtn_chosenGear_detailAction_minus()
    {
        GameSoundManager.playClick ();
        // Minus stops at step 1, so the values do not fall below 1, 200 and about 0.13. A click at
        // step 1 only redraws.
        if (chosenGear_info_1_next > 1)
        {
            chosenGear_info_1_next--;
            chosenGear_info_2_next = chosenGear_info_2_next - 4f;
            chosenGear_info_3_next = chosenGear_info_3_next - 0.13f;
        }
        UpdateUI_chosenGear_detailAction ();
    }
    private void UpdateUI_chosenGear_detailAction()
    {
        // Shows the step as "+" followed by the counter, so step 3 reads "+3".
        label_chosenGear_detailAction_info_next_1.text = "+" + chosenGear_info_1_next;
        // The cast truncates toward zero. Starting at 200 and moving by 4, the value stays whole,
        // so nothing is lost.
        label_chosenGear_detailAction_info_next_2.text = "生命  " + (int)chosenGear_info_2_next;
        // Rounding to two decimals and parsing back removes float noise and trailing zeros. A sum
        // slightly off from 0.39 prints as 0.39, and step 10, whose 1.30 formats as "1.30", prints
        // as 1.3.
        label_chosenGear_detailAction_info_next_3.text = "抗暴  " + float.Parse(chosenGear_info_3_next.ToString ("#0.00")) + "%";
    }
    /// <summary>
    /// Yes and no both only hide the action panel. Neither sends anything or resets the preview
    /// counters.
    /// </summary>
    private void ClickBtn_chosenGear_detailAction_yes()
    {
        GameSoundManager.playBtn ();
        HidePackageElementDetailAction ();
    }
    private void ClickBtn_chosenGear_detailAction_no()
    {
        GameSoundManager.playBtn ();
        HidePackageElementDetailAction ();
    }

    /// <summary>
    /// Closes the yijianfenjie and chongzhi panels first, then fills the vip panel before showing
    /// it.
    /// </summary>
    private void ClickBtn_vip()
    {
        ClickBtn_yijianfenjie_close ();
        GameSoundManager.playBtn ();
        panel_chongzhi.SetActive (false);
        RefresVipInfo ();
        obj_vip.SetActive (true);
    }
    /// <summary>
    /// vipLevel.Count - 2 is treated as the top level. At that level the bar is full. Below it, the
    /// bar shows how far leichong has moved from this level's threshold toward the next one. Above
    /// it, nothing on the panel changes. Reward lines come from vipReward in rows of ten keys per
    /// level.
    /// </summary>
    private void RefresVipInfo()
    {
        int vipLevel = GameDataManager.GetVipLevel ();
  
        // Set_vipReward runs before any vipReward lookup in this method.
        GameTextManager.Set_vipReward ();
        if (vipLevel == GameTextManager.vipLevel.Count - 2) 
        {
            label_vip_title.text = GameTextManager.blue + "贵族" + vipLevel;
            label_vipLevel_1.text = GameTextManager.blue + "贵族" + vipLevel;
            label_vipLevel_2.text = "已满级";
            label_vip_info.text = GameTextManager.yellow + "已经达到最高级别";
            obj_vipBar.transform.localScale = new Vector3 (1, 1, 1);
            for (int i = 0; i < label_vip_des.Length; i++)
            {
                // Key is level * 10 + label index, so level 2 fills label 0 from key 20 and label
                // 3 from key 23. More than ten labels would read keys from the next level's row.
                int index = vipLevel * 10 + i;
                label_vip_des [i].text = GameTextManager.vipReward [index];
            }
        } 
        else if (vipLevel < GameTextManager.vipLevel.Count - 2)
        {
            // The second label shows the next level in red; the first shows the current level.
            int nextVipLevel = vipLevel + 1;
            label_vip_title.text = GameTextManager.blue + "贵族" + vipLevel;
            label_vipLevel_1.text = GameTextManager.blue + "贵族" + vipLevel;
            label_vipLevel_2.text = GameTextManager.red + "贵族" + nextVipLevel;

            // Worked example: current threshold 100, next threshold 300, leichong 150. levelExtent
            // is 200, levelExtentNext is 150, and the share is (200 - 150) / 200 = 0.25. The bar
            // is a quarter wide and the text reports 150 points to go.
            long levelExtent = GameTextManager.vipLevel [nextVipLevel] - GameTextManager.vipLevel [vipLevel];
            long levelExtentNext = GameTextManager.vipLevel [nextVipLevel] - GameDataManager.gameData_getrolestatus.leichong;
            float multi = (float)(levelExtent - levelExtentNext) / (float)levelExtent;
            // Clamping keeps the bar within 0 to 1 when leichong is below the current threshold or
            // already past the next one.
            if (multi < 0)
            {
                multi = 0;
            }
            if (multi > 1)
            {
                multi = 1;
            }
            label_vip_info.text = "还有" + GameTextManager.red + levelExtentNext + GameTextManager.white + "点数达到" + GameTextManager.red + "贵族" + nextVipLevel;
            obj_vipBar.transform.localScale = new Vector3 (multi, 1, 1);

            for (int i = 0; i < label_vip_des.Length; i++)
            {
                int index = vipLevel * 10 + i;
                label_vip_des [i].text = GameTextManager.vipReward [index];
            }
        }
    }
    /// <summary>
    /// Closes the chongzhi panel along with the vip panel, so neither stays open behind the other.
    /// </summary>
    private void ClickBtn_vipClose()
    {
        GameSoundManager.playTab ();
        panel_chongzhi.SetActive (false);
        obj_vip.SetActive (false);
    }
    /// <summary>
    /// Opens the level pages at level 1 with the previous button hidden. The next and previous
    /// handlers then move vipQuestionIndex within 1 to 10.
    /// </summary>
    private void ClickBtn_vip_question()
    {
        vipQuestionIndex = 1;
        btn_vip_question_previous.gameObject.SetActive (false);
        btn_vip_question_next.gameObject.SetActive (true);
        ClickBtn_yijianfenjie_close ();
        GameSoundManager.playBtn ();
        panel_chongzhi.SetActive (false);
        RefresVipQuestionInfo ();
        obj_vip_question.SetActive (true);
    }
    private void ClickBtn_vip_question_close()
    {
        GameSoundManager.playTab ();
        panel_chongzhi.SetActive (false);
        obj_vip_question.SetActive (false);
    }
    /// <summary>
    /// Each label reads vipReward key vipQuestionIndex * 10 + i, so page 3 fills label 0 from key
    /// 30. The info line shows vipLevel[vipQuestionIndex] and is written with the same text on
    /// every pass.
    /// </summary>
    private void RefresVipQuestionInfo()
    {
        for (int i = 0; i < label_vip_question_des.Length; i++)
        {
            int index = vipQuestionIndex * 10 + i;
            label_vip_question_des [i].text = GameTextManager.vipReward [index];
            label_vip_question_info.text = "贵族" + vipQuestionIndex + "需要" + GameTextManager.vipLevel [vipQuestionIndex] + "点";
        }
    }
    /// <summary>
    /// Next moves up one page. From pages 1 to 8 both buttons stay visible. From page 9 it reaches
    /// 10 and hides next. At 10 the click does nothing, so the index does not pass 10.
    /// </summary>
    private void ClickBtn_vip_question_next()
    {
        if (vipQuestionIndex < 9) 
        {
            btn_vip_question_previous.gameObject.SetActive (true);
            btn_vip_question_next.gameObject.SetActive (true);
            vipQuestionIndex++;
            RefresVipQuestionInfo ();
        }
        else if (vipQuestionIndex == 9)
        {
            btn_vip_question_previous.gameObject.SetActive (true);
            btn_vip_question_next.gameObject.SetActive (false);
            vipQuestionIndex++;
            RefresVipQuestionInfo ();
        }
    }
    /// <summary>
    /// Previous mirrors next. Above page 2 it steps down with both buttons shown. From page 2 it
    /// reaches 1 and hides previous. At 1 it does nothing.
    /// </summary>
    private void ClickBtn_vip_question_previous()
    {
        if (vipQuestionIndex > 2)
        {
            btn_vip_question_previous.gameObject.SetActive (true);
            btn_vip_question_next.gameObject.SetActive (true);
            vipQuestionIndex--;
            RefresVipQuestionInfo ();
        }
        else if (vipQuestionIndex == 2)
        {
            btn_vip_question_previous.gameObject.SetActive (false);
            btn_vip_question_next.gameObject.SetActive (true);
            vipQuestionIndex--;
            RefresVipQuestionInfo ();
        }
    }
    private void ClickBtn_chongzhi()
    {
        GameSoundManager.playBtn ();
        panel_chongzhi.SetActive (true);
    }
    /// <summary>
    /// Each of the six chongzhi buttons sends Order_chongzhi with the user id and its own fixed
    /// value: 38, 98, 158, 258, 398 and 698 from first to sixth.
    /// </summary>
    private void ClickBtn_chongzhi_1()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 38);
    }
    private void ClickBtn_chongzhi_2()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 98);
    }
    private void ClickBtn_chongzhi_3()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 158);
    }
    private void ClickBtn_chongzhi_4()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 258);
    }
    private void ClickBtn_chongzhi_5()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 398);
    }
    private void ClickBtn_chongzhi_6()
    {
        GameSoundManager.playBtn ();
        GameWWWManager.Order_chongzhi (GameDataManager.GetUserId (), 698);
    }
    /// <summary>
    /// Closing also recomputes the vip panel, so it reflects the leichong that GameDataManager
    /// holds at that point.
    /// </summary>
    private void ClickBtn_chongzhi_close()
    {
        GameSoundManager.playTab ();
        panel_chongzhi.SetActive (false);
        RefresVipInfo ();
    }
    /// <summary>
    /// Shows one of two fixed pop messages through GamePlay_Panel.ShowPopInfo, chosen by
    /// isChongzhiSuccessful.
    /// </summary>
    public void Res_chongchi(bool isChongzhiSuccessful)
    {
        if (isChongzhiSuccessful) {
            GamePlay_Panel.ShowPopInfo ("充值成功");
        }
        else
        {
            GamePlay_Panel.ShowPopInfo ("充值失败");
        }
    }

    /// <summary>
    /// Closes the vip and chongzhi panels and resets this popup to its question state, with yes and
    /// no shown and ok hidden. It then writes the six option lines and sets each check mark from
    /// its stored flag before showing the panel.
    /// </summary>
    private void ClickBtn_yijianfenjie()
    {
        ClickBtn_vipClose();
        btn_yijianfenjie_yes.gameObject.SetActive (true);
        btn_yijianfenjie_no.gameObject.SetActive (true);
        btn_yijianfenjie_ok.gameObject.SetActive (false);
        label_yijianfenjie_info_1.text = GameTextManager.white+ "分解全部" + GameTextManager.white + "普通" + GameTextManager.white + "装备";
        label_yijianfenjie_info_2.text = GameTextManager.white + "分解全部" + GameTextManager.yellow + "精良" + GameTextManager.white + "装备";
        label_yijianfenjie_info_3.text = GameTextManager.white + "分解全部" + GameTextManager.orange + "混元" + GameTextManager.white + "装备";
        label_yijianfenjie_info_4.text = GameTextManager.white + "分解全部" + GameTextManager.red + "神器" + GameTextManager.white + "装备";
        label_yijianfenjie_info_5.text = GameTextManager.white + "分解全部" + GameTextManager.red + "单属性神器" + GameTextManager.white + "装备";
        label_yijianfenjie_info_6.text = GameTextManager.white + "分解全部" + GameTextManager.red + "无相同神器属性" + GameTextManager.white + "装备";

        // Each option flag is expected to be 0 or 1. Any other value leaves its check mark as it
        // was.
        if (GameDataManager.Get_yijianfenjie_manual_1 () == 0)
        {
            obj_yijianfenjie_check_1.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_1 () == 1)
        {
            obj_yijianfenjie_check_1.gameObject.SetActive (true);
        }

        if (GameDataManager.Get_yijianfenjie_manual_2 () == 0)
        {
            obj_yijianfenjie_check_2.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_2 () == 1)
        {
            obj_yijianfenjie_check_2.gameObject.SetActive (true);
        }

        if (GameDataManager.Get_yijianfenjie_manual_3 () == 0)
        {
            obj_yijianfenjie_check_3.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_3 () == 1)
        {
            obj_yijianfenjie_check_3.gameObject.SetActive (true);
        }

        if (GameDataManager.Get_yijianfenjie_manual_4 () == 0)
        {
            obj_yijianfenjie_check_4.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_4 () == 1)
        {
            obj_yijianfenjie_check_4.gameObject.SetActive (true);
        }

        if (GameDataManager.Get_yijianfenjie_manual_5 () == 0)
        {
            obj_yijianfenjie_check_5.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_5 () == 1)
        {
            obj_yijianfenjie_check_5.gameObject.SetActive (true);
        }

        if (GameDataManager.Get_yijianfenjie_manual_6 () == 0)
        {
            obj_yijianfenjie_check_6.gameObject.SetActive (false);
        }
        else if(GameDataManager.Get_yijianfenjie_manual_6 () == 1)
        {
            obj_yijianfenjie_check_6.gameObject.SetActive (true);
        }

        GameSoundManager.playBtn ();
        panel_yijianfenjie.SetActive (true);
    }
    /// <summary>
    /// Close, no and ok all just hide the panel with the tab sound.
    /// </summary>
    private void ClickBtn_yijianfenjie_close()
    {
        GameSoundManager.playTab ();
        panel_yijianfenjie.SetActive (false);
    }
    private void ClickBtn_yijianfenjie_no()
    {
        GameSoundManager.playTab ();
        panel_yijianfenjie.SetActive (false);
    }
    private void ClickBtn_yijianfenjie_ok()
    {
        GameSoundManager.playTab ();
        panel_yijianfenjie.SetActive (false);
    }
    /// <summary>
    /// Hides the panel, then sends one Order_yijianfenjie per option whose flag is 1, with 0 as the
    /// second argument and the option number 1 to 6 as the third. With options 2 and 4 checked, two
    /// orders go out, for 2 and for 4. With nothing checked, nothing is sent.
    /// </summary>
    private void ClickBtn_yijianfenjie_yes()
    {
        GameSoundManager.playTab ();
        panel_yijianfenjie.SetActive (false);

        if (GameDataManager.Get_yijianfenjie_manual_1 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 1);
        }
        if (GameDataManager.Get_yijianfenjie_manual_2 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 2);
        }
        if (GameDataManager.Get_yijianfenjie_manual_3 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 3);
        }
        if (GameDataManager.Get_yijianfenjie_manual_4 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 4);
        }
        if (GameDataManager.Get_yijianfenjie_manual_5 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 5);
        }
        if (GameDataManager.Get_yijianfenjie_manual_6 () == 1)
        {
            GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 0, 6);
        }
    }
    /// <summary>
    /// Toggles option 1 so the stored flag and its check mark flip together, 0 to 1 or 1 to 0.
    /// ClickBtn_yijianfenjie_yes reads the new flag. Handlers 2 to 6 repeat this for their own flag
    /// and mark.
    /// </summary>
    private void ClickBtn_yijianfenjie_1()
    {
        if (GameDataManager.Get_yijianfenjie_manual_1 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_1 (1);
            obj_yijianfenjie_check_1.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_1 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_1 (0);
            obj_yijianfenjie_check_1.gameObject.SetActive (false);
        }
    }
    private void ClickBtn_yijianfenjie_2()
    {
        if (GameDataManager.Get_yijianfenjie_manual_2 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_2 (1);
            obj_yijianfenjie_check_2.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_2 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_2 (0);
            obj_yijianfenjie_check_2.gameObject.SetActive (false);
        }
    }
    private void ClickBtn_yijianfenjie_3()
    {
        if (GameDataManager.Get_yijianfenjie_manual_3 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_3 (1);
            obj_yijianfenjie_check_3.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_3 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_3 (0);
            obj_yijianfenjie_check_3.gameObject.SetActive (false);
        }
    }
    private void ClickBtn_yijianfenjie_4()
    {
        if (GameDataManager.Get_yijianfenjie_manual_4 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_4 (1);
            obj_yijianfenjie_check_4.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_4 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_4 (0);
            obj_yijianfenjie_check_4.gameObject.SetActive (false);
        }
    }
    private void ClickBtn_yijianfenjie_5()
    {
        if (GameDataManager.Get_yijianfenjie_manual_5 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_5 (1);
            obj_yijianfenjie_check_5.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_5 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_5 (0);
            obj_yijianfenjie_check_5.gameObject.SetActive (false);
        }
    }
    private void ClickBtn_yijianfenjie_6()
    {
        if (GameDataManager.Get_yijianfenjie_manual_6 () == 0)
        {
            GameDataManager.Set_yijianfenjie_manual_6 (1);
            obj_yijianfenjie_check_6.gameObject.SetActive (true);
        }
        else if (GameDataManager.Get_yijianfenjie_manual_6 () == 1)
        {
            GameDataManager.Set_yijianfenjie_manual_6 (0);
            obj_yijianfenjie_check_6.gameObject.SetActive (false);
        }
    }
    /// <summary>
    /// Cell 1 picker: the gem list is rebuilt, then the cell number is stored for the insert order,
    /// then the picker is shown. The cell 2 and cell 3 handlers do the same with their own number.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong1()
    {
        GameSoundManager.playTab ();
        RefreshGemHaveUI ();
        packageElementDetailUI_Zhuangbei_gemCellId = 1;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive (true);
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong2()
    {
        GameSoundManager.playTab ();
        RefreshGemHaveUI ();
        packageElementDetailUI_Zhuangbei_gemCellId = 2;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive (true);
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_kong3()
    {
        GameSoundManager.playTab ();
        RefreshGemHaveUI ();
        packageElementDetailUI_Zhuangbei_gemCellId = 3;
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive (true);
    }
    /// <summary>
    /// Rebuilds GameDataManager.gameData_itemGem from gameData_getbag, creates one scroll element
    /// per gem, gives each element its list position, then picks between the has-gem and no-gem
    /// labels. elementScripts_zhuangbeiGem is overwritten each call, and it is the array that the
    /// close and no handlers destroy from.
    /// </summary>
    private void RefreshGemHaveUI()
    {
        GameDataManager.gameData_itemGem = new List<GameData_itemGem>();
        for (int i = 0; i < GameDataManager.gameData_getbag.Count; i++)
        {
            // Entries with a null or empty tu are skipped. The rest must parse as an int, or
            // int.Parse throws FormatException.
            if (GameDataManager.gameData_getbag [i].tu != null && GameDataManager.gameData_getbag [i].tu != "")
            {
                int tu = int.Parse (GameDataManager.gameData_getbag [i].tu);
                // Only tu values from 101 to 299 count as gems, so 150 is kept and 300 is skipped.
                // The parsed tu also becomes the gem entry's id.
                if (tu >= 101 && tu <= 299) 
                {
                    GameData_itemGem gameDataItem = new GameData_itemGem ();
                    gameDataItem.id = tu;
                    gameDataItem.tu = GameDataManager.gameData_getbag [i].tu;
                    gameDataItem.name = GameDataManager.gameData_getbag [i].name;
                    gameDataItem.haveNum = GameDataManager.gameData_getbag [i].num;
                    gameDataItem.des = GameDataManager.gameData_getbag [i].des;
                    GameDataManager.gameData_itemGem.Add (gameDataItem);
                }
            }
        }    

        int count = GameDataManager.gameData_itemGem.Count;
        int spaceUnit = 90;
        GameObject[] elements = new GameObject[count];
        // elements is the array returned by SetScrollViewElements, which is given the prefab, its
        // two parents, the gem count and a spacing of 90.
        elements = UIRootManager.GetInstance ().SetScrollViewElements (obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab, obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent, obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent, count, spaceUnit);

        elementScripts_zhuangbeiGem = new Panel_ui_4_gearGemElement[count];
        for (int i = 0; i < count; i++)
        {
            // The returned array must hold count objects, each carrying a
            // Panel_ui_4_gearGemElement. SetInfo(i) passes the element's position in
            // gameData_itemGem.
            elementScripts_zhuangbeiGem [i] = elements [i].GetComponent<Panel_ui_4_gearGemElement> ();
            elementScripts_zhuangbeiGem [i].SetInfo (i);
        }

        // With zero gems, the loop above creates no element scripts and only the no-gem label is
        // shown.
        if (GameDataManager.gameData_itemGem != null && GameDataManager.gameData_itemGem.Count > 0)
        {
            label_packageElementDetailUI_Zhuangbei_infoHasGem.gameObject.SetActive (true);
            label_packageElementDetailUI_Zhuangbei_infoHasNoGem.gameObject.SetActive (false);
        }
        else
        {
            label_packageElementDetailUI_Zhuangbei_infoHasGem.gameObject.SetActive (false);
            label_packageElementDetailUI_Zhuangbei_infoHasNoGem.gameObject.SetActive (true);
        }
    }
    /// <summary>
    /// Hides the picker and destroys every gem element in elementScripts_zhuangbeiGem. The no
    /// handler does the same. The null and length check skips the loop when the picker was opened
    /// with no gems.
    /// </summary>
    private void ClickBtn_packageElementDetailUI_Zhuangbei_gem_close()
    {
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive (false);
        if (elementScripts_zhuangbeiGem != null && elementScripts_zhuangbeiGem.Length > 0)
        {
            for (int i = 0; i < elementScripts_zhuangbeiGem.Length; i++)
            {
                elementScripts_zhuangbeiGem [i].DestroyThisGameobject ();
            }
        }
    }
    private void ClickBtn_packageElementDetailUI_Zhuangbei_gem_no()
    {
        obj_packageElementDetailUI_Zhuangbei_gem.gameObject.SetActive (false);
        if (elementScripts_zhuangbeiGem != null && elementScripts_zhuangbeiGem.Length > 0)
        {
            for (int i = 0; i < elementScripts_zhuangbeiGem.Length; i++)
            {
                elementScripts_zhuangbeiGem [i].DestroyThisGameobject ();
            }
        }
    }
    /// <summary>
    /// Sends Order_xiangqianwear with the item id saved by ShowPackageElementDetail, the given
    /// gemId and the cell number saved by the kong click, so both must be set before this runs.
    /// </summary>
    public void ClickBtn_packageElementDetailUI_Zhuangbei_gem_xiangQian(int gemId)
    {
        GameWWWManager.Order_xiangqianwear (GameDataManager.GetUserId (), packageElementDetailUI_Zhuangbei_zbbagid, gemId, packageElementDetailUI_Zhuangbei_gemCellId);
    }
    /// <summary>
    /// Closes the picker first, then shows the result in cell kong, which is 1 to 3. When baoshiId
    /// is positive and baoshiName is non-empty, the label gets a one-character name colored by
    /// GetGemColor, so "Ruby" shows "R". The cell button is made visible either way. A kong outside
    /// 1 to 3 only closes the picker.
    /// </summary>
    public void RefreshGemXiangQianResultUI(int kong, int baoshiId, string baoshiName)
    {
        ClickBtn_packageElementDetailUI_Zhuangbei_gem_close ();
        if (kong == 1)
        {
            if (baoshiId > 0 && baoshiName != null && baoshiName != "")
            {
                string kong1Color = GameDataManager.GetGemColor (baoshiId);
                label_chosenGear_detail_kongName_1.text = kong1Color + baoshiName.Substring (0, 1);
                label_chosenGear_detail_kongName_1.gameObject.SetActive (true);
            }
            btn_obj_chosenGear_detail_kong1.gameObject.SetActive (true);
        }
        else if (kong == 2)
        {
            if (baoshiId > 0 && baoshiName != null && baoshiName != "")
            {
                string kong2Color = GameDataManager.GetGemColor (baoshiId);
                label_chosenGear_detail_kongName_2.text = kong2Color + baoshiName.Substring (0, 1);
                label_chosenGear_detail_kongName_2.gameObject.SetActive (true);
            }
            btn_obj_chosenGear_detail_kong2.gameObject.SetActive (true);
        }
        else if (kong == 3)
        {
            if (baoshiId > 0 && baoshiName != null && baoshiName != "")
            {
                string kong3Color = GameDataManager.GetGemColor (baoshiId);
                label_chosenGear_detail_kongName_3.text = kong3Color + baoshiName.Substring (0, 1);
                label_chosenGear_detail_kongName_3.gameObject.SetActive (true);
            }
            btn_obj_chosenGear_detail_kong3.gameObject.SetActive (true);
        }
    }

    public void RefreshRoleStatus()
    {
    }
}
