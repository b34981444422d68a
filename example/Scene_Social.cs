/*
 * Builds four screens into panel_ui slots 8, 9, 11 and 14, giving the list screens a row prefab
 * and its parent. The leaderboard and mail dialogs get their widgets through Under before they are
 * switched off.
 */
using UnityEngine;

// The leaderboard, mission, lottery and mail screens (panel_ui[8], [9], [11], [14]) with their rows.
public static partial class Scene
{
    static partial void BuildRanksMissionsLotteryMail(GamePlay_Panel play)
    {
        GameObject g = Prefab<Panel_ui_9_leaderboard>("Panel_ui_9_leaderboard");
        var rank = g.GetComponent<Panel_ui_9_leaderboard>();
        rank.scroll_prefab = Prefab<Panel_ui_9_leaderboardElement>("Panel_ui_9_leaderboardElement");
        rank.scroll_prefab_parent = Child(g, "scroll_prefab_parent");
        rank.obj_playerDetail = Child(g, "obj_playerDetail");
        rank.obj_gearDetail = Child(g, "obj_gearDetail");
        Under(rank, rank.obj_playerDetail, "label_playerDetail_", "btn_playerDetail_", "obj_playerDetail_", "obj_me", "obj_enemy");
        Under(rank, rank.obj_gearDetail, "label_gearDetail_", "btn_gearDetail_");
        // The two detail dialogs are switched off only after Under has run on them, so the widgets
        // under them are set up first.
        rank.obj_playerDetail.SetActive(false);
        rank.obj_gearDetail.SetActive(false);
        play.panel_ui[8] = g;

        g = Prefab<Panel_ui_10_reward>("Panel_ui_10_reward");
        var reward = g.GetComponent<Panel_ui_10_reward>();
        reward.scroll_prefab = Prefab<Panel_ui_10_rewardElement>("Panel_ui_10_rewardElement");
        // One scroll-view object serves as both scroll_prefab_parent and scrollViewUI, so rows go
        // straight into the view.
        reward.scroll_prefab_parent = reward.scrollViewUI = Add<UIPanel>(g, "scrollViewUI").gameObject;
        play.panel_ui[9] = g;

        g = Prefab<Panel_ui_12_chouJiang>("Panel_ui_12_chouJiang");
        var chou = g.GetComponent<Panel_ui_12_chouJiang>();
        // The result panel is left active here, unlike the leaderboard and mail dialogs.
        chou.obj_result = Child(g, "obj_result");
        Under(chou, chou.obj_result, "label_name", "label_info", "label_story", "label_skill");
        play.panel_ui[11] = g;

        g = Prefab<Panel_ui_15_mail>("Panel_ui_15_mail");
        var mail = g.GetComponent<Panel_ui_15_mail>();
        mail.scroll_prefab = Prefab<Panel_ui_15_mailElement>("Panel_ui_15_mailElement");
        mail.scroll_prefab_parent = mail.scrollViewUI = Add<UIPanel>(g, "scrollViewUI").gameObject;
        mail.obj_createTeam = Child(g, "obj_createTeam");
        Under(mail, mail.obj_createTeam, "btn_createTeam_", "nameInput", "label_nameInput");
        // Wiring reads mail.nameInput, so it comes after the Under call whose prefixes include
        // nameInput, and before the dialog is switched off.
        Wire(mail.nameInput.onChange, mail, "OnInputVauleChanged_name");
        mail.obj_createTeam.SetActive(false);
        play.panel_ui[14] = g;
    }
}
