// The smithy (panel_ui[1]) and bag (panel_ui[2]) prefabs with their rows: the arrays they index, the
// parents their rows walk up, the named children they find, and each dialog's widgets inside that dialog.
using UnityEngine;

public static partial class Scene
{
    static partial void BuildSmithyAndBag(GamePlay_Panel play)
    {
        play.panel_ui[1] = SmithyPrefab();
        play.panel_ui[2] = PackagePrefab();
    }

    static GameObject SmithyPrefab()
    {
        GameObject go = Prefab<Panel_ui_1_tiejiangpu>("Panel_ui_1_tiejiangpu");
        Panel_ui_1_tiejiangpu s = go.GetComponent<Panel_ui_1_tiejiangpu>();
        s.scroll_prefab = Prefab<Panel_ui_1_tiejiangpuElement>("Panel_ui_1_tiejiangpuElement");
        // Rows sit in the scroll view, a direct child of the panel (rows look two levels up).
        s.scroll_prefab_parent = s.scrollViewUI = Add<UIPanel>(go, "scrollViewUI").gameObject;
        s.btn_item = new UIButton[2];   // diamond and gold tabs; a third would open type 2, which has no list
        s.label_packageElementDetailUI_skill = new UILabel[13];
        s.packageElementDetailUI = Hidden(go, "packageElementDetailUI");
        Under(s, s.packageElementDetailUI, "packageElementDetail");
        s.panel_chongzhi = Hidden(go, "panel_chongzhi");
        Under(s, s.panel_chongzhi, "chongzhi_");
        return go;
    }

    static GameObject PackagePrefab()
    {
        GameObject go = Prefab<Panel_ui_3_package>("Panel_ui_3_package");
        Panel_ui_3_package p = go.GetComponent<Panel_ui_3_package>();
        p.btn_close = Add<UIButton>(Child(go, "Info_1_Sprite"), "Close_Button");
        p.btn_checkDaoju = Add<UIButton>(go, "btn_checkDaoju");

        // Items: slots three levels under the panel, 12 a page, 3 pages.
        p.Obj_daojuPanel = Child(go, "Obj_daojuPanel");
        GameObject grid = Child(p.Obj_daojuPanel, "grid");
        p.elementScripts = new Panel_ui_3_packageElement[12];
        for (int i = 0; i < p.elementScripts.Length; i++)
            p.elementScripts[i] = Add<Panel_ui_3_packageElement>(grid, "slot" + (i + 1));
        p.btn_group = new UIButton[3];
        p.obj_group_green = new GameObject[3];
        p.obj_group_white = new GameObject[3];
        Under(p, p.Obj_daojuPanel, "btn_group");
        p.label_noDaoju = Add<UILabel>(p.Obj_daojuPanel, "label_noDaoju");
        p.label_noDaoju.text = "背包里没有道具";

        // Item detail, with its market (auction) and use dialogs.
        p.packageElementDetailUI_Daoju = Hidden(go, "packageElementDetailUI_Daoju");
        p.obj_packageElementDetailUI_Daoju_auction = Hidden(p.packageElementDetailUI_Daoju, "obj_packageElementDetailUI_Daoju_auction");
        p.numberInput = Add<UIInput>(p.obj_packageElementDetailUI_Daoju_auction, "numberInput");
        p.priceInput = Add<UIInput>(p.obj_packageElementDetailUI_Daoju_auction, "priceInput");
        Wire(p.numberInput.onChange, p, "OnInputVauleChanged_number");
        Wire(p.priceInput.onChange, p, "OnInputVauleChanged_price");
        Under(p, p.obj_packageElementDetailUI_Daoju_auction, "Daoju_auction_");
        p.obj_packageElementDetailUI_Daoju_use = Hidden(p.packageElementDetailUI_Daoju, "obj_packageElementDetailUI_Daoju_use");
        p.numberInput_use = Add<UIInput>(p.obj_packageElementDetailUI_Daoju_use, "numberInput_use");
        Wire(p.numberInput_use.onChange, p, "OnInputVauleChanged_number_use");
        Under(p, p.obj_packageElementDetailUI_Daoju_use, "Daoju_use_");
        Under(p, p.packageElementDetailUI_Daoju, "Daoju");

        // Gear of one slot: named "Obj_zhuangbei" (the bag reply looks for it); rows three levels under the panel.
        p.Obj_zhuangbeiPanel = Hidden(go, "Obj_zhuangbei");
        p.scroll_zhuangbei_prefab = Prefab<Panel_ui_3_zhuangbeiElement>("Panel_ui_3_zhuangbeiElement");
        p.scroll_zhuangbei_prefab_parent = p.scroll_zhuangbei_scrollView_parent = p.scrollViewUI =
            Add<UIPanel>(p.Obj_zhuangbeiPanel, "scrollViewUI").gameObject;
        p.elementScripts_zhuangbei = new Panel_ui_3_zhuangbeiElement[0];
        p.btn_packageElementDetailUI_Zhuangbei_table = new UIButton[6];
        p.obj_packageElementDetailUI_Zhuangbei_table_green = new GameObject[6];
        p.obj_packageElementDetailUI_Zhuangbei_table_white = new GameObject[6];
        Under(p, p.Obj_zhuangbeiPanel, "Zhuangbei_table");
        p.label_noZhuangbei = Add<UILabel>(p.Obj_zhuangbeiPanel, "label_noZhuangbei");

        // Gear detail with its gem picker (rows five levels under the panel) and its six action dialogs.
        GameObject detail = p.packageElementDetailUI_Zhuangbei = Hidden(go, "packageElementDetailUI_Zhuangbei");
        GameObject gem = p.obj_packageElementDetailUI_Zhuangbei_gem = Hidden(detail, "obj_packageElementDetailUI_Zhuangbei_gem");
        p.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab = Prefab<Panel_ui_3_zhuangbeiGemElement>("Panel_ui_3_zhuangbeiGemElement");
        p.obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent = Child(gem, "gemScrollView");
        p.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent =
            Add<UIPanel>(p.obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent, "gemGrid").gameObject;
        Under(p, gem, "Zhuangbei_gem_");
        Under(p, gem, "Zhuangbei_infoHas");
        string[] dialogs = { "_1_duanzao", "_2_chongzhu", "_3_fumo", "_4_fenjie", "_5_chuandai", "_6_qianghua" };
        foreach (string d in dialogs)
        {
            GameObject dialog = Hidden(detail, "obj_packageElementDetailUI_Zhuangbei" + d);
            typeof(Panel_ui_3_package).GetField("obj_packageElementDetailUI_Zhuangbei" + d).SetValue(p, dialog);
            Under(p, dialog, "Zhuangbei" + d + "_");
        }
        p.label_packageElementDetailUI_Zhuangbei_skill = new UILabel[13];
        Under(p, detail, "DetailUI_Zhuangbei");
        p.btn_packageElementDetailUI_Zhuangbei_compare_close.gameObject.SetActive(false);
        p.label_packageElementDetailUI_Zhuangbei_compare_info.gameObject.SetActive(false);
        p.label_packageElementDetailUI_Zhuangbei_compare_info.text = "当前穿戴的装备";
        return go;
    }
}
