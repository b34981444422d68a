// The battle screen's map and monster pickers with their rows, its overlays (settings, PVP, cross-server, ads)
// holding their own buttons and check marks, and the PVP screen (panel_ui[10]).
using UnityEngine;

public static partial class Scene
{
    static partial void BuildMapBattle(GamePlay_Panel play)
    {
        GameObject battle = play.panel_ui[0];
        Panel_ui_2_Battle b = battle.GetComponent<Panel_ui_2_Battle>();

        GameObject map = b.ChooseMap_Panel = Prefab<Panel_ui_2_Battle_chooseMap>("Panel_ui_2_Battle_chooseMap");
        Panel_ui_2_Battle_chooseMap m = map.GetComponent<Panel_ui_2_Battle_chooseMap>();
        m.scroll_prefab = PickerRow("Panel_ui_2_Battle_chooseMapElement");
        m.scroll_prefab_parent = Add<UIPanel>(map, "scrollViewUI").gameObject;

        GameObject guai = b.ChooseMapMonster_Panel = Prefab<Panel_ui_2_Battle_chooseMapMonster>("Panel_ui_2_Battle_chooseMapMonster");
        Panel_ui_2_Battle_chooseMapMonster g = guai.GetComponent<Panel_ui_2_Battle_chooseMapMonster>();
        g.scroll_prefab = PickerRow("Panel_ui_2_Battle_chooseMapMonsterElement");
        g.scroll_prefab_parent = Add<UIPanel>(guai, "scrollViewUI").gameObject;

        Under(b, b.obj_setting = Hidden(battle, "obj_setting"), "btn_setting_", "obj_setting_", "label_setting_");
        Under(b, b.obj_pvp_enter = Hidden(battle, "obj_pvp_enter"), "btn_pvp_");
        Under(b, b.obj_Kuafu_enter = Hidden(battle, "obj_Kuafu_enter"), "btn_Kuafu_");
        Under(b, b.obj_ads = Hidden(battle, "obj_ads"), "btn_ads_");

        play.panel_ui[10] = Prefab<Panel_ui_11_PVP>("Panel_ui_11_PVP");
    }

    // A picker row: a button with its label.
    static GameObject PickerRow(string name)
    {
        GameObject row = Prefab<UIButton>(name);
        Add<UILabel>(row, "Label");
        return row;
    }
}
