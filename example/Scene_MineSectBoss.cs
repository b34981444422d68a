/*
 * Builds six screens into their panel_ui slots, giving list screens a row prefab and the parent
 * that rows go under. Dialogs and cards get their widgets first and are switched off last, so
 * Commands.Show skips them and Commands.Click refuses them until the game shows them.
 */
using UnityEngine;

// The mine, sect, boss and cross-server screens (panel_ui[12], [13], [15], [17], [18], [19]) with their rows.
public static partial class Scene
{
    static partial void BuildMineSectBossCrossServer(GamePlay_Panel play)
    {
        // Mine list: a row is a button carrying its label.
        GameObject g = Prefab<Panel_ui_13_kuangDig>("Panel_ui_13_kuangDig");
        var dig = g.GetComponent<Panel_ui_13_kuangDig>();
        dig.scroll_prefab = Prefab<UIButton>("Panel_ui_13_kuangDigElement");
        // The label sits on the row's own object beside its button, so Commands.Show prints each
        // row as one line: its path, then = and the label text.
        dig.scroll_prefab.AddComponent<UILabel>();
        dig.scroll_prefab_parent = Child(g, "scroll_prefab_parent");
        play.panel_ui[12] = g;

        play.panel_ui[13] = BattleScreen<Panel_ui_14_kuangBattle>("Panel_ui_14_kuangBattle");

        g = Prefab<Panel_ui_16_zongmen>("Panel_ui_16_zongmen");
        var sect = g.GetComponent<Panel_ui_16_zongmen>();
        sect.scroll_prefab = Prefab<Panel_ui_16_zongmenElement>("Panel_ui_16_zongmenElement");
        sect.scroll_prefab_parent = Child(g, "scroll_prefab_parent");
        sect.obj_panel_createGroup = Child(g, "obj_panel_createGroup");
        sect.obj_panel_quitGroup = Child(g, "obj_panel_quitGroup");
        sect.obj_panel_refreshBuff = Child(g, "obj_panel_refreshBuff");
        Under(sect, sect.obj_panel_createGroup, "btn_createGroup_", "label_createGroup_", "input_createGroup_");
        Under(sect, sect.obj_panel_quitGroup, "btn_quitGroup_");
        Under(sect, sect.obj_panel_refreshBuff, "btn_refreshBuff_", "label_refreshBuff_");
        // Both Wire calls read input fields, so they come after the Under call on
        // obj_panel_createGroup, whose prefixes include input_createGroup_.
        Wire(sect.input_createGroup_name.onChange, sect, "OnInputVauleChanged_name");
        Wire(sect.input_createGroup_price.onChange, sect, "OnInputVauleChanged_price");
        sect.obj_panel_createGroup.SetActive(false);
        sect.obj_panel_quitGroup.SetActive(false);
        sect.obj_panel_refreshBuff.SetActive(false);
        play.panel_ui[15] = g;

        g = Prefab<Panel_ui_18_bossInfo>("Panel_ui_18_bossInfo");
        var boss = g.GetComponent<Panel_ui_18_bossInfo>();
        boss.scroll_prefab = Prefab<Panel_ui_18_bossInfoElement>("Panel_ui_18_bossInfoElement");
        boss.scroll_prefab_parent = Child(g, "scroll_prefab_parent");
        play.panel_ui[17] = g;

        play.panel_ui[18] = BattleScreen<Panel_ui_18_bossBattle>("Panel_ui_18_bossBattle");

        // Cross-server: nine hidden enemy cards, shown one by one; each holds a button carrying the enemy's name,
        // its description and the highlight of a pick.
        g = BattleScreen<Panel_ui_19_kuaquBattle>("Panel_ui_19_kuaquBattle");
        var kuaqu = g.GetComponent<Panel_ui_19_kuaquBattle>();
        kuaqu.obj_enemyChoice = new GameObject[9];
        kuaqu.btn_enemyChoice_name = new UIButton[9];
        kuaqu.lable_enemyChoice_name = new UILabel[9];
        kuaqu.lable_enemyChoice_leibie = new UILabel[9];
        kuaqu.tweenAlpha_enemyChoice = new TweenAlpha[9];
        kuaqu.tweenPos_enemyChoice = new TweenRotation[9];
        for (int i = 0; i < 9; i++)
        {
            // Cards are named with their index in brackets, such as obj_enemyChoice[2] for the
            // third; Commands.Find takes that name whole, since it treats only a # followed by a
            // number as a sibling index.
            GameObject card = kuaqu.obj_enemyChoice[i] = Child(g, "obj_enemyChoice[" + i + "]");
            kuaqu.tweenPos_enemyChoice[i] = card.AddComponent<TweenRotation>();
            // The rotation tween sits on the card itself and starts disabled.
            kuaqu.tweenPos_enemyChoice[i].enabled = false;
            kuaqu.btn_enemyChoice_name[i] = Add<UIButton>(card, "btn_enemyChoice_name");
            // The name label shares the button's object, so one Show line gives both the clickable
            // path and the enemy's name.
            kuaqu.lable_enemyChoice_name[i] = kuaqu.btn_enemyChoice_name[i].gameObject.AddComponent<UILabel>();
            kuaqu.lable_enemyChoice_leibie[i] = Add<UILabel>(card, "lable_enemyChoice_leibie");
            kuaqu.tweenAlpha_enemyChoice[i] = Add<TweenAlpha>(card, "tweenAlpha_enemyChoice");
            // With the card off, Walk stops at it, so none of its children are listed, and Click
            // fails on them as not shown.
            kuaqu.tweenAlpha_enemyChoice[i].gameObject.SetActive(false);
            card.SetActive(false);
        }
        play.panel_ui[19] = g;
    }
}
