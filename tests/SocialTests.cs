// The leaderboards with a player's detail and worn gear, missions, the gear lottery,
// and mail with team invitations.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The shared "game" collection serializes these tests with the other classes that drive the same
/// game state.
/// </summary>
[Collection("game")]
public class SocialTests
{
    const string Rank = "Panel_ui_9_leaderboard(Clone)/", Reward = "Panel_ui_10_reward(Clone)/",
        Chou = "Panel_ui_12_chouJiang(Clone)/", Mail = "Panel_ui_15_mail(Clone)/", Bag = "Panel_ui_3_package(Clone)/";

    /// <summary>
    /// Only six-digit lowercase hex color tags are removed: "[ffffff]布帽+0" becomes "布帽+0".
    /// </summary>
    static string Plain(string s) { return Regex.Replace(s, @"\[[0-9a-f]{6}\]", ""); }

    /// <summary>
    /// Cloned rows are named list(Clone), list(Clone)#1, list(Clone)#2 and so on, so i = 0 gives
    /// "list(Clone)/" and i = 2 gives "list(Clone)#2/". Negative i is handled like 0.
    /// </summary>
    static string Row(string list, int i) { return list + "(Clone)" + (i > 0 ? "#" + i : "") + "/"; }

    // The rows of a list, each as the plain text of one of its labels.
    static List<string> Rows(string list, string label)
    {
        var rows = new List<string>();
        // Indices are walked until a row is missing, so the list stops at the first gap and is
        // empty when row 0 is absent.
        for (int i = 0; Commands.Find(Row(list, i)) != null; i++) rows.Add(Plain(Label(Row(list, i) + label)));
        return rows;
    }

    /// <summary>
    /// Reads the UILabel text straight from the found object, with color tags kept; callers pass it
    /// through Plain when comparing.
    /// </summary>
    static string Label(string path) { return Commands.Find(path).GetComponent<UILabel>().text; }

    // Draws once for 100 diamonds; returns the piece's name and slot (1..6).
    static (string, int) Draw(Player p)
    {
        p.Click("GamePlay_Panel/btn_11_chouJiang");
        p.Open(Chou + "btn_chou_1");
        p.Click(Chou + "btn_chou_1");
        p.Open(Chou + "obj_result/label_name");
        // The slot name is taken from the plain info text as the run of non-space characters after
        // the first "-", so "x-abc def" gives "abc".
        string type = Regex.Match(Plain(Label(Chou + "obj_result/label_info")), @"-(\S+)").Groups[1].Value;
        // The slot number is the key in gearTypeName whose value equals that name. First throws if
        // no entry matches.
        return (Plain(Label(Chou + "obj_result/label_name")), GameTextManager.gearTypeName.First(t => t.Value == type).Key);
    }

    // Opens the gear bag at a slot's tab; returns the list of its rows.
    static string GearBag(Player p, int buwei)
    {
        p.Click("GamePlay_Panel/btn_3_package");
        // Either the bag's gear toggle or the gear list itself counts as the bag being open.
        Assert.True(p.WaitFor(() => Player.Shown(Bag + "btn_checkZhuangbe") || Player.Shown(Bag + "Obj_zhuangbei")), "no bag");
        p.Wait(0.2);
        // The bag opens on the page it last showed.
        if (!Player.Shown(Bag + "Obj_zhuangbei")) p.Click(Bag + "btn_checkZhuangbe");
        p.Open(Bag + "Obj_zhuangbei");
        // Slot tabs are zero-based, so slot 1 is table[0].
        p.Click(Bag + "Obj_zhuangbei/btn_packageElementDetailUI_Zhuangbei_table[" + (buwei - 1) + "]");
        p.Wait(1);
        // The prefix is returned without "(Clone)", ready for Row and Rows.
        return Bag + "Obj_zhuangbei/scrollViewUI/Panel_ui_3_zhuangbeiElement";
    }

    [Fact]
    public void PlayersAreRankedByPowerAndByLevelWithTheirDetailAndWornGear()
    {
        string weaker = Player.NewName(), me = Player.NewName();
        Player.New(weaker, 1);
        Player p = Player.New(me);
        (string piece, int buwei) = Draw(p);
        string list = GearBag(p, buwei);
        // IndexOf gives -1 when the piece is not listed, and Row then points at the first row.
        p.Click(Row(list, Rows(list, "label_name").IndexOf(piece)) + "btn_zhuangpei");
        p.Open(Bag + "packageElementDetailUI_Zhuangbei/btn_packageElementDetailUI_Zhuangbei_5_chuandai");
        p.Click(Bag + "packageElementDetailUI_Zhuangbei/btn_packageElementDetailUI_Zhuangbei_5_chuandai");
        Assert.True(p.Popped("该装备已经成功穿戴"));

        p.Click("GamePlay_Panel/btn_9_leaderboard");
        const string rows = Rank + "scroll_prefab_parent/Panel_ui_9_leaderboardElement";
        p.Open(rows + "(Clone)");
        List<string> names = Rows(rows, "label_name");
        List<long> power = Rows(rows, "label_number").Select(long.Parse).ToList();
        // The new player must be listed and ranked above the one created before it.
        Assert.True(names.IndexOf(me) >= 0 && names.IndexOf(me) < names.IndexOf(weaker), string.Join(",", names));
        // Ranking order is checked by comparing the list with a descending-sorted copy, so equal
        // neighbours pass.
        Assert.Equal(power.OrderByDescending(x => x), power);
        p.Click(Row(rows, names.IndexOf(me)) + "btn_check");
        p.Open(Rank + "obj_playerDetail");
        Assert.Equal(me + " 剑修", Label(Rank + "obj_playerDetail/label_playerDetail_name"));
        // The detail's power must equal the number on the player's own row.
        Assert.Equal(power[names.IndexOf(me)].ToString(), Label(Rank + "obj_playerDetail/label_playerDetail_zhanli"));
        Assert.Equal(piece + "+0", Plain(Label(Rank + "obj_playerDetail/label_playerDetail_gearName[" + (buwei - 1) + "]")));
        p.Click(Rank + "obj_playerDetail/btn_playerDetail_weapon[" + (buwei - 1) + "]");
        p.Open(Rank + "obj_gearDetail");
        Assert.Contains(piece, Label(Rank + "obj_gearDetail/label_gearDetail_name"));

        // The level list, and a worn piece opened from it (the slot buttons once read the power list).
        p.Click(Rank + "obj_gearDetail/btn_gearDetail_close");
        p.Click(Rank + "btn_level");
        Assert.True(p.WaitFor(() => Label(Rank + "label_title") == "等级排行榜"));
        p.Open(rows + "(Clone)");
        names = Rows(rows, "label_name");
        // The first three characters of each level label are dropped before parsing the number.
        List<int> levels = Rows(rows, "label_number").Select(s => int.Parse(s.Substring(3))).ToList();
        Assert.Contains(weaker, names);
        Assert.Equal(levels.OrderByDescending(x => x), levels);
        p.Click(Row(rows, names.IndexOf(me)) + "btn_check");
        p.Open(Rank + "obj_playerDetail");
        p.Click(Rank + "obj_playerDetail/btn_playerDetail_weapon[" + (buwei - 1) + "]");
        p.Open(Rank + "obj_gearDetail");
        Assert.Contains(piece, Label(Rank + "obj_gearDetail/label_gearDetail_name"));
    }

    [Fact]
    public void AMetMissionIsClaimedOnceAndPaysAnUnmetOneIsRefused()
    {
        Player p = Player.New();
        p.Click("GamePlay_Panel/btn_10_reward");
        const string rows = Reward + "scrollViewUI/Panel_ui_10_rewardElement";
        p.Open(rows + "(Clone)");
        Assert.DoesNotContain("抽奖", Buluo_RewardNews_Label.GetText());
        // Rows are picked by mission name, so list order does not matter here.
        int met = Rows(rows, "label_name").IndexOf("小有积蓄"), unmet = Rows(rows, "label_name").IndexOf("初入江湖");
        Assert.Contains("可领取", Label(Row(rows, met) + "label_des"));

        p.Click(Row(rows, unmet) + "btn_tijiao");
        Assert.True(p.Popped("任务【初入江湖】尚未完成：等级达到5级 (1/5)"));
        // A refused claim leaves the row's done label empty.
        Assert.Equal("", Label(Row(rows, unmet) + "label_done"));

        p.Click(Row(rows, met) + "btn_tijiao");
        Assert.True(p.Popped("任务完成"));
        Assert.True(p.WaitFor(() => Label(Row(rows, met) + "label_done").Contains("已完成")));
        Assert.False(Commands.Find(Row(rows, met) + "btn_tijiao").activeSelf);
        Assert.Contains("完成任务【小有积蓄】，获得 20 钻石", Buluo_RewardNews_Label.GetText());

        // A second claim (the button is gone, so sent as the row would) is refused and pays nothing.
        GameWWWManager.Order_donemissionRes(GameDataManager.GetUserId(), GameDataManager.gameData_getmissions[met].ID);
        Assert.True(p.Popped("任务【小有积蓄】的奖励已经领取过了"));
        p.Click(Reward + "btn_close");
        // 100 starting diamonds plus the one 20-diamond reward gives 120, so the refused second
        // claim must pay nothing.
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_2_Battle(Clone)/label_diamondNum") != null
            && Label("Panel_ui_2_Battle(Clone)/label_diamondNum") == "120"));
    }

    [Fact]
    public void ADrawTakesThePriceAndPutsThePieceInTheGearBagTooLittleMoneyIsRefused()
    {
        Player p = Player.New();
        (string piece, int buwei) = Draw(p);
        // After one 100-diamond draw from 100 diamonds, 0 remain, and the 500 coins are untouched.
        Assert.Equal("拥有钻石: 0  拥有金币: 500", Label(Chou + "label_money"));
        Assert.Contains("花费 100 钻石抽奖所得", Label(Chou + "obj_result/label_story"));

        p.Click(Chou + "btn_chou_1");
        Assert.True(p.Popped("钻石不足，抽奖需要 100 钻石"));
        p.Click(Chou + "btn_chou_2");
        Assert.True(p.Popped("钻石不足，抽奖需要 1000 钻石"));
        // Both refused draws must leave the money label unchanged.
        Assert.Equal("拥有钻石: 0  拥有金币: 500", Label(Chou + "label_money"));

        p.Click(Chou + "btn_close");
        Assert.Contains(piece, Rows(GearBag(p, buwei), "label_name"));
    }

    [Fact]
    public void AnInvitationArrivesAsMailAcceptingMakesATeamLeavingTakesOneOut()
    {
        string friend = Player.NewName(), me = Player.NewName();
        Player.New(friend);
        const string rows = Mail + "scrollViewUI/Panel_ui_15_mailElement";

        Player p = Player.New(me);
        p.Click("Panel_ui_2_Battle(Clone)/btn_mail");
        p.Open(rows + "(Clone)/btn_yes");
        // A new player's only mail is the starter gift, and claiming it removes the row.
        Assert.Equal(new[] { "新手礼包：500 金币" }, Rows(rows, "label_des_1"));
        p.Click(rows + "(Clone)/btn_yes");
        Assert.True(p.Popped("领取了 500 金币"));
        Assert.True(p.WaitFor(() => Commands.Find(rows + "(Clone)") == null));
        // A nonexistent name (prefixed "nobody") goes first, then the friend. The popups are then
        // expected in that order.
        foreach (string name in new[] { "nobody" + me, friend })
        {
            p.Click(Mail + "btn_createTeam");
            p.Type(Mail + "obj_createTeam/nameInput", name);
            p.Click(Mail + "obj_createTeam/btn_createTeam_yes");
        }
        Assert.True(p.Popped("没有名为【nobody" + me + "】的玩家"));
        Assert.True(p.Popped("已向【" + friend + "】发出组队邀请"));
        p.Click(Mail + "btn_close");
        // The 500-coin gift on top of 500 starting coins gives 1000.
        Assert.True(p.WaitFor(() => Label("Panel_ui_2_Battle(Clone)/label_coinNum") == "1000"));

        // A fresh start and login switch the game to the friend, whose mail must hold the
        // invitation.
        p = Player.Start();
        p.Login(friend);
        p.Click("Panel_ui_2_Battle(Clone)/btn_mail");
        p.Open(rows + "(Clone)");
        int invite = Rows(rows, "label_des_1").IndexOf("【" + me + "】邀请你加入队伍");
        p.Click(Row(rows, invite) + "btn_yes");
        Assert.True(p.Popped("你加入了【" + me + "】的队伍，队员：" + me + "、" + friend));
        p.Open(Mail + "btn_quitTeam");
        p.Click(Mail + "btn_quitTeam");
        Assert.True(p.Popped("你离开了队伍"));
        p.Open(Mail + "btn_quitTeam");
        p.Click(Mail + "btn_quitTeam");
        // A second quit is refused because the first already left the team.
        Assert.True(p.Popped("你不在队伍中"));

        p = Player.Start();
        p.Login(me);
        p.Click("Panel_ui_2_Battle(Clone)/btn_mail");
        p.Open(rows + "(Clone)");
        // Rows compares the whole list, so the inviter must have exactly these two mails, in this
        // order: the acceptance and then the disbanding.
        Assert.Equal(new[] { "【" + friend + "】接受了你的组队邀请，队员：" + me + "、" + friend, "【" + friend + "】离开了队伍，队伍已解散" },
            Rows(rows, "label_des_2"));
        p.Click(Mail + "btn_quitTeam");
        Assert.True(p.Popped("你不在队伍中"));
    }
}
