// The battle screen's map and monster pickers with their rows, its overlays (settings, PVP, cross-server, ads)
// holding their own buttons and check marks, and the PVP screen (panel_ui[10]).
using System.Reflection;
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

        b.obj_setting = BattleOverlay(b, "obj_setting", "btn_setting_", "obj_setting_", "label_setting_");
        b.obj_pvp_enter = BattleOverlay(b, "obj_pvp_enter", "btn_pvp_");
        b.obj_Kuafu_enter = BattleOverlay(b, "obj_Kuafu_enter", "btn_Kuafu_");
        b.obj_ads = BattleOverlay(b, "obj_ads", "btn_ads_");

        play.panel_ui[10] = Prefab<Panel_ui_11_PVP>("Panel_ui_11_PVP");
    }

    // A picker row: a button with its label.
    static GameObject PickerRow(string name)
    {
        GameObject row = Prefab<UIButton>(name);
        Add<UILabel>(row, "Label");
        return row;
    }

    // An overlay of the battle screen, hidden until opened, holding the fields whose names start with one of the
    // prefixes; a check mark carries a "√" label so that it shows when set.
    static GameObject BattleOverlay(Panel_ui_2_Battle b, string name, params string[] prefixes)
    {
        GameObject o = Child(b.gameObject, name);
        o.SetActive(false);
        foreach (FieldInfo f in typeof(Panel_ui_2_Battle).GetFields())
            foreach (string p in prefixes)
                if (f.Name.StartsWith(p))
                {
                    GameObject c = Child(o, f.Name);
                    if (f.Name.EndsWith("_check")) c.AddComponent<UILabel>().text = "√";
                    f.SetValue(b, f.FieldType == typeof(GameObject) ? c : c.AddComponent(f.FieldType));
                }
        return o;
    }
}
