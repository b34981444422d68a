// The battle screen: idle fights and their three endings, choosing a map and a
// monster, the settings, PVP and the QQ group button.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

[Collection("game")]
public class MapBattleTests
{
    /// <summary>
    /// B and Pvp are path prefixes of the battle and PVP panels; child names are appended to them
    /// to form the paths that Commands.Find and the Player clicks take.
    /// </summary>
    const string B = "Panel_ui_2_Battle(Clone)/", Pvp = "Panel_ui_11_PVP(Clone)/";

    /// <summary>
    /// Counts the non-overlapping matches of text in News from how much shorter News gets when
    /// every match is removed: with News "ab ab" and text "ab", (5 - 1) / 2 = 2. The text must not
    /// be empty, since a zero length would divide by zero.
    /// </summary>
    static int Count(string text) { return (News.Length - News.Replace(text, "").Length) / text.Length; }

    /// <summary>
    /// Builds the path of the i-th cloned element in a picker's scroll view. The first clone has no
    /// suffix and later ones carry "#i", so Row("X", 0) ends in "XElement(Clone)" and Row("X", 2)
    /// ends in "XElement(Clone)#2".
    /// </summary>
    static string Row(string picker, int i)
    {
        return picker + "(Clone)/scrollViewUI/" + picker + "Element(Clone)" + (i > 0 ? "#" + i : "");
    }

    // Map and monster through the two pickers.
    static void Choose(Player p, int map, int guai)
    {
        p.Click(B + "btn_choose");
        // The map picker only exists after the choose button is clicked, so the wait makes sure
        // the row is there before it is clicked.
        Assert.True(p.WaitFor(() => Commands.Find(Row("Panel_ui_2_Battle_chooseMap", map)) != null), "no map picker");
        p.Click(Row("Panel_ui_2_Battle_chooseMap", map));
        // The monster picker appears only after a map row is clicked, and its rows are waited for
        // in the same way.
        Assert.True(p.WaitFor(() => Commands.Find(Row("Panel_ui_2_Battle_chooseMapMonster", guai)) != null), "no monster picker");
        p.Click(Row("Panel_ui_2_Battle_chooseMapMonster", guai));
    }

    /// <summary>
    /// A new role's auto-battle switch starts off, as the settings test checks, so one click turns
    /// it on before the first close button shuts the settings.
    /// </summary>
    static void AutoBattle(Player p)
    {
        p.Click(B + "btn_setting");
        p.Click(B + "obj_setting/btn_setting_1_autoBattle");
        p.Click(B + "obj_setting/btn_setting_close_1");
    }

    /// <summary>
    /// The x scale of the exp bar is its fill: it is 0 when empty. The panel's bar has to exist,
    /// since the transform is read from the found object.
    /// </summary>
    static float ExpBar(string panel) { return Commands.Find(panel + "Obj_expBar").transform.localScale.x; }

    [Fact]
    public void IdleFightsFollowOneAnotherAndAWinShowsItsRewards()
    {
        Player p = Player.New();
        // A new role starts fighting with no input, so the first win is awaited with the longer
        // limit of 15.
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：战斗胜利"), 15), News);
        Assert.True(p.WaitFor(() => News.Contains("获取经验：[ffffff]10点")), News);
        Assert.Contains("找到[ff0000]野狼", News);
        // The attack line starts with the role's own name in green, read from the name label so
        // that the assertion holds for any generated name.
        Assert.Contains("[00ff00]" + Commands.Find(B + "me_nameLabel").GetComponent<UILabel>().text + "[ffffff]使用了", News);
        Assert.True(p.WaitFor(() => ExpBar(B) > 0), "exp bar");
        // A second win line proves that a new fight starts by itself after the first one ends.
        Assert.True(p.WaitFor(() => Count("战斗结束：战斗胜利") >= 2, 15), "no second fight");
    }

    [Fact]
    public void ALossAndTooManyRoundsGiveNoReward()
    {
        Player p = Player.New();
        AutoBattle(p);
        // Map row 3 and monster row 1 give the dragon that beats the new role.
        Choose(p, 3, 1);
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：战斗失败")), News);
        Assert.Contains("找到[ff0000]冰龙", News);
        // Map row 0 and monster row 2 give the fight that ends by running out of rounds.
        Choose(p, 0, 2);
        Assert.True(p.WaitFor(() => News.Contains("战斗结束：回合数太多体力不支，战斗失败")), News);
        // Neither ending wrote an exp line, and the bar below is still empty.
        Assert.DoesNotContain("获取经验", News);
        Assert.Equal(0f, ExpBar(B));
    }

    [Fact]
    public void TheChosenMonsterIsFoughtAndThenHunted()
    {
        Player p = Player.New();
        AutoBattle(p);
        // A map picked and the monster picker closed: the map and monster of before are still hunted.
        p.Click(B + "btn_choose");
        Assert.True(p.WaitFor(() => Commands.Find(Row("Panel_ui_2_Battle_chooseMap", 1)) != null), "no map picker");
        p.Click(Row("Panel_ui_2_Battle_chooseMap", 1));
        // Closing the monster picker without choosing a monster leaves the earlier map and monster
        // in force, which the wolf search below shows.
        p.Open("Panel_ui_2_Battle_chooseMapMonster(Clone)/btn_close");
        p.Click("Panel_ui_2_Battle_chooseMapMonster(Clone)/btn_close");
        // The news is cleared, so the next search line must come from a search made after the
        // picker closed.
        Buluo_News_Label.ClearText();
        Assert.True(p.WaitFor(() => News.Contains("找到[ff0000]野狼"), 15), News);
        Assert.Equal("青石村", p.Label(B + "mapName"));

        Choose(p, 1, 0);
        Assert.True(p.WaitFor(() => News.Contains("找到[ff0000]树妖")), News);
        Assert.Equal("黑风林", p.Label(B + "mapName"));
        Assert.Equal("树妖", p.Label(B + "enemy_nameLabel"));
        // Choosing a monster also closes its picker.
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_2_Battle_chooseMapMonster(Clone)") == null), "picker stays");
        // A second search line for the tree demon shows that later searches keep to the chosen
        // monster and are not a one-off.
        Assert.True(p.WaitFor(() => Count("找到[ff0000]树妖") >= 2, 15), "the next search is not for the chosen monster");
    }

    [Fact]
    public void SettingsAreSavedAndShownAgainAndMusicOffMutes()
    {
        Player p = Player.New();
        string s = B + "obj_setting/";
        p.Click(B + "btn_setting");
        // Defaults: music is on and auto-battle is off.
        Assert.True(p.Shows(s + "obj_setting_2_playMusic_check"));
        Assert.False(p.Shows(s + "obj_setting_1_autoBattle_check"));
        p.Click(s + "btn_setting_1_autoBattle");
        p.Click(s + "btn_setting_2_playMusic");
        p.Click(s + "btn_setting_3_playSound");
        // Switches 4 to 10 are seven one-click toggles with the same path pattern, each clicked
        // once here.
        for (int i = 4; i <= 10; i++)
            p.Click(s + "btn_setting_" + i + "_yijianfenjie");
        AudioSource music = Commands.Find("GameMusicManager").GetComponent<AudioSource>();
        // Music is muted at once on the click, before the panel is closed.
        Assert.True(music.mute);
        p.Click(s + "btn_setting_close_2");
        // The second close button hides the whole settings object, not just one switch.
        Assert.False(p.Shows(s));

        p.Click(B + "btn_setting");
        Assert.True(p.Shows(s + "obj_setting_1_autoBattle_check"));
        Assert.False(p.Shows(s + "obj_setting_2_playMusic_check"));
        Assert.False(p.Shows(s + "obj_setting_3_playSound_check"));
        for (int i = 4; i <= 10; i++)
            Assert.True(p.Shows(s + "obj_setting_" + i + "_yijianfenjie_check"), "switch " + i);
        // After one click of each switch, all ten stored values read 1, music and sound included,
        // although their checks are now hidden. The order is auto-battle, music, sound, then the
        // seven switches.
        Assert.Equal(Enumerable.Repeat(1, 10), new[] { GameDataManager.GetAutoBattle(), GameDataManager.GetMusicStatus(),
            GameDataManager.GetSoundStatus(), GameDataManager.GetAutoYijianfenjie(), GameDataManager.Get_yijianfenjie_auto_1(),
            GameDataManager.Get_yijianfenjie_auto_2(), GameDataManager.Get_yijianfenjie_auto_3(), GameDataManager.Get_yijianfenjie_auto_4(),
            GameDataManager.Get_yijianfenjie_auto_5(), GameDataManager.Get_yijianfenjie_auto_6() });

        p.Click(s + "btn_setting_2_playMusic");
        Assert.False(music.mute);
        // Turning music back on both unmutes the source and has it playing.
        Assert.True(music.isPlaying);
        Assert.True(p.Shows(s + "obj_setting_2_playMusic_check"));
    }

    [Fact]
    public void APvpFightPlaysOnThePvpScreenAndItsExpBarRefreshes()
    {
        string rival = Player.NewName();
        // A second role is created first, so that the PVP search has another player to meet.
        Player.New(rival);
        Player p = Player.New();
        AutoBattle(p);
        p.Click(B + "btn_pvp");
        p.Click(B + "obj_pvp_enter/btn_pvp_enter");
        Assert.True(p.WaitFor(() => News.Contains("进入了竞技场")), "no PVP screen");
        // Up to ten fights are run until a win line shows. Before each click the endings are
        // counted, and the wait for one more ending keeps the fights from overlapping.
        for (int i = 0; i < 10 && !News.Contains("战斗胜利"); i++)
        {
            int ends = Count("战斗结束");
            p.Click(Pvp + "btn_fight");
            Assert.True(p.WaitFor(() => Count("战斗结束") > ends), News);
        }
        Assert.Contains("遇到了玩家[ff0000]", News);
        Assert.NotEqual("", p.Label(Pvp + "enemy_nameLabel"));
        // The PVP panel has its own exp bar, and after the win it is refreshed to exactly 0.2.
        Assert.True(p.WaitFor(() => ExpBar(Pvp) == 0.2f), "exp bar");
        Assert.Contains("获取经验", News);
    }

    [Fact]
    public void TheQqButtonShowsItsMessageAndCallsAndroid()
    {
        Player p = Player.New();
        // The button is hidden until the role status turns on guizu and the panel refreshes the
        // role status.
        Assert.False(p.Shows(B + "btn_qq"));
        GameDataManager.gameData_getrolestatus.guizu = GameTextManager.ON;
        Commands.Find("Panel_ui_2_Battle(Clone)").GetComponent<Panel_ui_2_Battle>().RefreshRoleStatus();
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured while the button is clicked. The finally block restores it
        // even if the click throws, so later tests write to the real console.
        Console.SetOut(log);
        try { p.Click(B + "btn_qq"); }
        finally { Console.SetOut(stdout); }
        Assert.Contains("进入官方QQ群号", News);
        // The captured output records a static call on the Android Java class to join the group,
        // and a read of currentActivity.
        Assert.Contains("AndroidJavaClass(com.taldatec.mytiaozhuan.appMainActivity).CallStatic(joinQQGroup", log.ToString());
        Assert.Contains("GetStatic(currentActivity)", log.ToString());
    }
}
