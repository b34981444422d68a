// The skill (panel_ui[4]) and dungeon (panel_ui[5]) prefabs with their rows, and the dungeon fight screen.
using UnityEngine;

public static partial class Scene
{
    static partial void BuildSkillsAndDungeons(GamePlay_Panel play)
    {
        // Skills: rows in the scroll view, a direct child of the panel (rows look two levels up); four slots.
        GameObject skillGo = play.panel_ui[4] = Prefab<Panel_ui_5_skill>("Panel_ui_5_skill");
        Panel_ui_5_skill skill = skillGo.GetComponent<Panel_ui_5_skill>();
        skill.scroll_prefab = Prefab<Panel_ui_5_skillElement>("Panel_ui_5_skillElement");
        skill.scroll_prefab_parent = skill.scrollViewUI = Add<UIPanel>(skillGo, "scrollViewUI").gameObject;
        skill.label_chosenSkill = new UILabel[4];
        skill.btn_removeSkill = new UIButton[4];
        Add<UIButton>(Child(skillGo, "Info_1_Sprite"), "Close_Button");

        // Dungeons: rows as above, each with a mark that shows the chosen one; the fight screen's prefab.
        GameObject fubenGo = play.panel_ui[5] = Prefab<Panel_ui_6_fuBen>("Panel_ui_6_fuBen");
        Panel_ui_6_fuBen fuben = fubenGo.GetComponent<Panel_ui_6_fuBen>();
        fuben.scroll_prefab = Prefab<Panel_ui_6_fuBenElement>("Panel_ui_6_fuBenElement");
        fuben.scroll_prefab.GetComponent<Panel_ui_6_fuBenElement>().obj_choosePic =
            Add<UILabel>(fuben.scroll_prefab, "obj_choosePic").gameObject;
        fuben.scroll_prefab.GetComponent<Panel_ui_6_fuBenElement>().obj_choosePic.GetComponent<UILabel>().text = "已选择";
        fuben.scroll_prefab_parent = Add<UIPanel>(fubenGo, "scrollViewUI").gameObject;
        fuben.fubenBattlePrefab = Prefab<Panel_ui_6_fuBen_Battle>("Panel_ui_6_fuBen_Battle");
    }
}
