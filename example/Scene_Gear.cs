// The worn-gear screen (panel_ui[3]): six slots, the character sheet, the detail child "Panel_ui_4_gearDetail"
// with its forging dialogs, sockets and gem picker (rows four levels under the panel), and the VIP, top-up and
// one-click dismantle overlays, each holding its own widgets.
using UnityEngine;

public static partial class Scene
{
    static partial void BuildGear(GamePlay_Panel play)
    {
        GameObject go = Prefab<Panel_ui_4_gear>("Panel_ui_4_gear");
        Panel_ui_4_gear g = go.GetComponent<Panel_ui_4_gear>();
        play.panel_ui[3] = go;
        g.btn_gear = new UIButton[6];
        g.obj_none = new GameObject[6];
        g.label_gearName = new UILabel[6];
        g.label_gearSkill_1 = new UILabel[6];
        g.label_gearSkill_2 = new UILabel[6];
        g.btn_vip = Add<UIButton>(go, "btn_vip");
        g.btn_chongzhi = Add<UIButton>(go, "btn_chongzhi");
        g.btn_yijianfenjie = Add<UIButton>(go, "btn_yijianfenjie");

        GameObject detail = g.packageElementDetailUI = Hidden(go, "Panel_ui_4_gearDetail");
        g.packageElementDetailActionUI = Hidden(detail, "packageElementDetailActionUI");
        Under(g, g.packageElementDetailActionUI, "chosenGear_detailAction");
        foreach (string d in new[] { "_1_duanzao", "_2_chongzhu", "_3_fumo", "_4_qianghua" })
        {
            GameObject dialog = Hidden(detail, "obj_chosenGear_detail" + d);
            typeof(Panel_ui_4_gear).GetField("obj_chosenGear_detail" + d).SetValue(g, dialog);
            Under(g, dialog, "chosenGear_detail" + d + "_");
        }
        // A socket: its button and gem label inside the marker that the detail shows for artifacts only.
        for (int k = 1; k <= 3; k++)
        {
            GameObject kong = Hidden(detail, "obj_chosenGear_detail_empty_kong" + k);
            typeof(Panel_ui_4_gear).GetField("obj_chosenGear_detail_empty_kong" + k).SetValue(g, kong);
            Under(g, kong, "_kong" + k);
            Under(g, kong, "kongName_" + k);
        }
        GameObject gem = g.obj_packageElementDetailUI_Zhuangbei_gem = Hidden(detail, "obj_packageElementDetailUI_Zhuangbei_gem");
        g.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab = Prefab<Panel_ui_4_gearGemElement>("Panel_ui_4_gearGemElement");
        // The pickers fill their rows while hidden, before the rows' Awake: the prefabs carry their widgets.
        Under(g.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab.GetComponent<Panel_ui_4_gearGemElement>(),
            g.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab, "");
        g.obj_packageElementDetailUI_Zhuangbei_gem_scroll_scrollView_parent = gem;
        g.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab_parent = Add<UIPanel>(gem, "gemGrid").gameObject;
        Under(g, gem, "Zhuangbei_");
        g.label_chosenGear_detail_skill = new UILabel[13];
        Under(g, detail, "chosenGear_detail");

        g.obj_vip = Hidden(go, "obj_vip");
        g.label_vip_des = new UILabel[2];
        g.btn_vip_question = Add<UIButton>(g.obj_vip, "btn_vip_question");
        g.obj_vip_question = Hidden(go, "obj_vip_question");
        g.label_vip_question_des = new UILabel[2];
        Under(g, g.obj_vip_question, "vip_question");
        Under(g, g.obj_vip, "vip");
        g.panel_chongzhi = Hidden(go, "panel_chongzhi");
        Under(g, g.panel_chongzhi, "chongzhi_");
        g.panel_yijianfenjie = Hidden(go, "panel_yijianfenjie");
        Under(g, g.panel_yijianfenjie, "yijianfenjie_");

        // So do the bag's gem rows and gear rows (a forging's reload can rebuild the list behind the detail).
        Panel_ui_3_package bag = play.panel_ui[2].GetComponent<Panel_ui_3_package>();
        Under(bag.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab.GetComponent<Panel_ui_3_zhuangbeiGemElement>(),
            bag.obj_packageElementDetailUI_Zhuangbei_gem_scroll_prefab, "");
        Under(bag.scroll_zhuangbei_prefab.GetComponent<Panel_ui_3_zhuangbeiElement>(), bag.scroll_zhuangbei_prefab, "");
    }
}
