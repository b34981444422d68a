// The mines, the sects, the bosses and the cross-server fights, opened from the battle
// screen (and the sect from the menu).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

[Collection("game")]
public class MineSectBossTests
{
    /// <summary>
    /// Prefixes of the battle, mine, sect, boss list, first boss row and cross-server panels.
    /// </summary>
    const string B = "Panel_ui_2_Battle(Clone)/", Dig = "Panel_ui_13_kuangDig(Clone)/", Sect = "Panel_ui_16_zongmen(Clone)/";
    const string Boss = "Panel_ui_18_bossInfo(Clone)/scroll_prefab_parent/Panel_ui_18_bossInfoElement(Clone)/";
    const string Kuaqu = "Panel_ui_19_kuaquBattle(Clone)/";

    [Fact]
    public void TheMinesShowADigPaysTheHolderAndAWonMineChangesHands()
    {
        string name = Player.NewName();
        Player p = Player.New(name);
        p.Click(B + "btn_kuang");
        string mine = Dig + "scroll_prefab_parent/Panel_ui_13_kuangDigElement(Clone)";
        Assert.True(p.WaitFor(() => Commands.Find(mine) != null), "no mine list");
        // The first mine row starts unheld, with a count of 10.
        Assert.StartsWith("青铜矿【无主】 x 10", p.Label(mine));
        Assert.True(p.Shows("龙脉【无主】 x 100"));
        p.Click(Dig + "btn_dig");
        // Digging before any mine is held is refused.
        Assert.True(p.Popped("你还没有占领矿洞"));
        p.Wait(1);

        p.Click(mine);
        // Clicking the mine starts a fight against its guardian, and a win takes the mine, with
        // the longer limit of 20.
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：战斗胜利。成功占领该城市!"), 20), News);
        Assert.Contains("遇到了玩家[ff0000]青铜矿守护者", News);
        Assert.Contains("成功占领青铜矿", News);
        // The list is rebuilt with the role's own name as holder, so the row is found again before
        // its label is read.
        Assert.True(p.WaitFor(() => Commands.Find(mine) != null && p.Label(mine).StartsWith("青铜矿【" + name + "】")), "holder");
        // A reference to the current list is kept, and the != below is a reference check that
        // turns true once a dig reply has replaced it.
        var mines = GameDataManager.gameData_getchengchis;
        p.Click(Dig + "btn_dig");
        // A dig on a held mine pays out.
        Assert.True(p.Popped("挖矿获得铜矿石，折合10金币"));

        // Attacking the mine held already is refused, and the fight screen asks again.
        Assert.True(p.WaitFor(() => GameDataManager.gameData_getchengchis != mines), "the list does not come after the dig");
        p.Click(mine);
        Assert.True(p.Popped("你已经占领了青铜矿"));
        // The pop-up must go away first, so the one seen next is a new one that came with no
        // second click.
        Assert.True(p.WaitFor(() => !p.Popped("你已经占领了青铜矿", 0)));
        Assert.True(p.Popped("你已经占领了青铜矿"), "no second request");
    }

    // Row k of a sect list whose name label is `text`, or null.
    static string SectRow(string text)
    {
        // Clones are numbered with no gaps, so the first missing name label ends the scan. Past 50
        // rows, null is returned as well.
        for (int k = 0; k < 50; k++)
        {
            // The row path ends with a slash, so callers append child names.
            string row = Sect + "scroll_prefab_parent/Panel_ui_16_zongmenElement(Clone)" + (k > 0 ? "#" + k : "") + "/";
            GameObject g = Commands.Find(row + "label_group_name");
            if (g == null) return null;
            if (g.GetComponent<UILabel>().text == text) return row;
        }
        return null;
    }

    static void Found(Player p, string sect, string fee)
    {
        // Opens the create form, types the name and fee, and confirms.
        p.Click(Sect + "btn_createGroup");
        p.Type(Sect + "obj_panel_createGroup/input_createGroup_name", sect);
        p.Type(Sect + "obj_panel_createGroup/input_createGroup_price", fee);
        p.Click(Sect + "obj_panel_createGroup/btn_createGroup_yes");
    }

    [Fact]
    public void ASectIsFoundedJoinedBuffedAndLeft()
    {
        // The sect name carries the founder's fresh name, so it cannot match a sect of another
        // run.
        string founder = Player.NewName(), sect = "宗" + founder;
        Player p = Player.New(founder);
        p.Click("GamePlay_Panel/btn_12_zongmen");
        Assert.True(p.WaitFor(() => Commands.Find(Sect + "label_mygroup_groupName") != null), "no sect screen");
        Assert.Equal("无", p.Label(Sect + "label_mygroup_groupName"));
        Found(p, sect, "20");
        // The first try is refused with a diamond message.
        Assert.True(p.Popped("钻石不足，创建行会需要200钻石"));
        // After the refusal the form closes.
        Assert.True(p.WaitFor(() => !p.Shows(Sect + "obj_panel_createGroup/")), "the list is not rebuilt");
        Assert.Null(SectRow(sect));
        Found(p, sect, "5");
        Assert.True(p.WaitFor(() => p.Label(Sect + "label_mygroup_groupName") == sect), "not founded");
        Assert.Equal(founder, p.Label(Sect + "label_mygroup_groupCreator"));
        // The fee typed shows in the row with a diamond suffix.
        Assert.Equal("5钻石", p.Label(SectRow(sect) + "label_group_price"));
        p.Click(Sect + "btn_refreshBuff");
        p.Click(Sect + "obj_panel_refreshBuff/btn_refreshBuff_yes");
        Assert.True(p.Popped("研究成功：行会增益Lv1：攻击+5%"));
        Assert.True(p.WaitFor(() => p.Label(Sect + "label_mygroup_groupBuff") == "行会增益Lv1：攻击+5%"));

        // A second role joins the sect and, as a member, sees the founder's buff.
        p = Player.New();
        p.Click("GamePlay_Panel/btn_12_zongmen");
        Assert.True(p.WaitFor(() => SectRow(sect) != null), "sect not listed");
        Assert.Equal(founder, p.Label(SectRow(sect) + "label_group_creator"));
        p.Click(SectRow(sect) + "btn_join");
        Assert.True(p.Popped("成功加入行会【" + sect + "】"));
        Assert.True(p.WaitFor(() => p.Label(Sect + "label_mygroup_groupName") == sect), "not joined");
        Assert.Equal("行会增益Lv1：攻击+5%", p.Label(Sect + "label_mygroup_groupBuff"));
        p.Click(Sect + "btn_refreshBuff");
        p.Click(Sect + "obj_panel_refreshBuff/btn_refreshBuff_yes");
        // Only the founder may research the buff.
        Assert.True(p.Popped("只有行会创始人才可以研究行会增益"));
        p.Click(Sect + "btn_quitGroup");
        p.Click(Sect + "obj_panel_quitGroup/btn_quitGroup_yes");
        Assert.True(p.Popped("你离开了行会【" + sect + "】"));
        Assert.True(p.WaitFor(() => p.Label(Sect + "label_mygroup_groupName") == "无"), "still in the sect");
        // Leaving does not remove the sect from the list.
        Assert.NotNull(SectRow(sect));
    }

    [Fact]
    public void ABossFightPlaysToItsResultWithRewardsAndTheBossCountDrops()
    {
        Player p = Player.New();
        p.Click(B + "btn_boss");
        Assert.True(p.WaitFor(() => Commands.Find(Boss + "label_name") != null), "no boss list");
        string before = p.Label(Boss + "label_name");
        Assert.StartsWith("山大王 x ", before);
        Assert.Equal("掉落精良装备", p.Label(Boss + "label_reward"));
        Assert.True(p.Shows("冰龙王 x 1"));
        // The count after the prefix is parsed, so the drop by one can be checked after the fight.
        int n = int.Parse(before.Substring("山大王 x ".Length));
        p.Click(Boss + "btn_choose");
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：战斗胜利!"), 25), News);
        Assert.Contains("遇到了boss[ff0000]山大王", News);
        // The drop line names a gear quality.
        Assert.Contains("(精良-", News);
        Assert.Contains("获取经验：[ffffff]80点", News);
        Assert.True(p.WaitFor(() => Commands.Find(Boss + "label_name") != null), "no return to the list");
        Assert.Equal("山大王 x " + (n - 1), p.Label(Boss + "label_name"));
    }

    /// <summary>
    /// Puts "#k" after the row clone name, so BossRow(2) ends in
    /// "Panel_ui_18_bossInfoElement(Clone)#2/". Boss contains "Element(Clone)/" once, so only that
    /// part changes.
    /// </summary>
    static string BossRow(int k) { return Boss.Replace("Element(Clone)/", "Element(Clone)#" + k + "/"); }

    [Fact]
    public void TheBossFightScreenShowsTheRoleAndQuitsToTheList_AWaitingBossRefillsTheListOnce()
    {
        const string F = "Panel_ui_18_bossBattle(Clone)/";
        Player p = Player.New();
        p.Click(B + "btn_boss");
        p.Open(BossRow(2) + "btn_choose");
        p.Click(BossRow(2) + "btn_choose");
        // The fight screen fills its labels after it opens, so an empty level is waited past.
        Assert.True(p.WaitFor(() => Commands.Find(F + "label_level") != null && p.Label(F + "label_level") != ""), "no role");
        Assert.Contains("等级1", p.Label(F + "label_level"));
        // Coins and diamonds are shown straight from the stored role status.
        Assert.Equal(GameDataManager.gameData_getrolestatus.points.ToString(), p.Label(F + "label_coinNum"));
        Assert.Equal(GameDataManager.gameData_getrolestatus.diamond.ToString(), p.Label(F + "label_diamondNum"));
        p.Click(F + "btn_quit");
        Assert.True(p.WaitFor(() => Commands.Find(F) == null && Commands.Find(BossRow(2) + "btn_choose") != null), "no boss list");

        // A boss reply is fed directly to the handler. Its single boss has a count of 0 and
        // numbers stored as doubles, and it replaces the list.
        var boss = new Dictionary<string, object> { ["guaiid"] = 101.0, ["name"] = "山大王", ["ziyuanname"] = "", ["num"] = 0.0 };
        GameWWWManager.Res_getbossRes(null, null, new Dictionary<string, object> { ["data"] = new List<object> { boss } });
        Assert.True(p.WaitFor(() => !p.Shows("冰龙王")), "the rows are not replaced");
        p.Open(Boss + "btn_choose");
        p.Click(Boss + "btn_choose");
        Assert.True(p.Popped("请等待BOSS刷新"));
        // Choosing a boss that is waiting to refresh brings the full list back.
        Assert.True(p.WaitFor(() => p.Shows("冰龙王")), "the list does not come again");
        // Exactly three rows return, so the list is refilled once and not appended twice.
        Assert.Equal(3, p.Show().Count(l => l.Contains("Panel_ui_18_bossInfoElement(Clone)") && l.EndsWith("btn_choose")));

        p.Click("GamePlay_Panel/btn_5_skill");
        // Opening another menu screen removes the boss list.
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_5_skill(Clone)") != null && Commands.Find(Boss) == null), "the boss list stays");
    }

    /// <summary>
    /// Cards are numbered from 0 in brackets, so Card(8) is the ninth.
    /// </summary>
    static string Card(int i) { return Kuaqu + "obj_enemyChoice[" + i + "]/"; }

    // Opens the cross-server screen and waits until its nine cards are shown.
    static void OpenKuaqu(Player p)
    {
        p.Click(B + "btn_Kuafu");
        p.Click(B + "obj_Kuafu_enter/btn_Kuafu_enter");
        // The ninth card is the last, so once it shows all nine do.
        Assert.True(p.WaitFor(() => p.Shows(Card(8))), "no enemy cards");
        p.Wait(0.5);
    }

    [Fact]
    public void TheCrossServerEnemiesShowAndAFightPlaysToItsResult()
    {
        Player p = Player.New();
        OpenKuaqu(p);
        Assert.Equal("二区·青云弟子", p.Label(Card(0) + "btn_enemyChoice_name"));
        // The card's category label starts with the cross-server level and class.
        Assert.StartsWith("跨服 Lv.1 法修 战力", p.Label(Card(0) + "lable_enemyChoice_leibie"));
        Assert.Equal("五区·蜀山掌门", p.Label(Card(2) + "btn_enemyChoice_name"));
        p.Click(Card(0) + "btn_enemyChoice_name");
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：战斗胜利"), 25), News);
        Assert.Contains("对阵[ff0000]二区·青云弟子", News);
        Assert.Contains("跨服战利品·", News);
        Assert.Contains("获取经验：[ffffff]30点", News);
        // After a result, a new round is announced.
        Assert.True(p.WaitFor(() => News.Contains("新一轮的战斗，将在3秒钟后重新开始")), News);

        // In the next round the last card, too, names an enemy that is fought.
        GameObject panel = Commands.Find("Panel_ui_19_kuaquBattle(Clone)");
        // The panel is rebuilt for the next round: the wait is for a different object than the
        // stored one, with all nine cards again.
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_19_kuaquBattle(Clone)") != panel && p.Shows(Card(8))), "no next round");
        p.Wait(0.5);
        // The last card's name is read before the click, since the fight line must name that
        // enemy.
        string last = p.Label(Card(8) + "btn_enemyChoice_name");
        p.Click(Card(8) + "btn_enemyChoice_name");
        Assert.True(p.WaitFor(() => News.Contains("对阵[ff0000]" + last + "[ffffff]，开始战斗")), News);
    }

    static GameObject RewardPop()
    {
        // Looks through the children of PopUI for an info pop-up whose first label holds the gear
        // line, and returns null when none is left.
        foreach (Transform t in GameObject.Find("PopUI").transform)
            if (t.name == "Panel_ui_popInfo(Clone)" && t.GetComponentInChildren<UILabel>().text.Contains("获取装备")) return t.gameObject;
        return null;
    }

    static Dictionary<string, object> Gear(string name)
    {
        // A minimal gear entry: a name, slot 1.0 and empty strings for ss1 to ss13.
        var zb = new Dictionary<string, object> { ["name"] = name, ["buwei"] = 1.0 };
        for (int i = 1; i <= 13; i++) zb["ss" + i] = "";
        return zb;
    }

    // A win with two pieces of gear: the reward pop-up stays half a second per line, as the map battle's does.
    [Fact]
    public void TheRewardPopUpCountsEveryGearLine()
    {
        Player p = Player.New();
        OpenKuaqu(p);
        // A hand-built win: two combatants at the start, no rounds, 5 exp, no items and two pieces
        // of gear.
        var data = new Dictionary<string, object>
        {
            ["success"] = true, ["g_win"] = 1.0, ["note"] = "",
            ["init"] = new List<object> { new Dictionary<string, object> { ["hp"] = 100.0 },
                new Dictionary<string, object> { ["hp"] = 50.0, ["name"] = "对手" } },
            ["zhandou"] = new List<object>(),
            ["jiangli"] = new Dictionary<string, object> { ["earnExp"] = 5.0, ["daoju"] = new List<object>(),
                ["zb"] = new List<object> { Gear("甲"), Gear("乙") } },
        };
        // The reply is handed to the handler directly, not through the server.
        GameWWWManager.Res_kuaquRes(null, null, new Dictionary<string, object> { ["data"] = data });
        Assert.True(p.WaitFor(() => RewardPop() != null), News);
        // Counted in the engine's time from the frame that showed it: 2 s and half a second for each of two lines.
        EngineHost.Frame(2.8f);
        // 2 s plus 0.5 s for each of two lines is 3 s: at 2.8 s the pop-up is still there.
        Assert.NotNull(RewardPop());
        EngineHost.Frame(0.4f);
        // At 2.8 + 0.4 = 3.2 s it is gone.
        Assert.Null(RewardPop());
    }
}
