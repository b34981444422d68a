// Equip and remove skills, challenge a dungeon.
using System.Collections.Generic;
using Xunit;

[Collection("game")]
public class SkillsDungeonsTests
{
    const string Skill = "Panel_ui_5_skill(Clone)/", Fuben = "Panel_ui_6_fuBen(Clone)/";
    /// <summary>
    /// With no static import of Player in this file, News here is the path of the news label, and
    /// p.Label(News) reads its text.
    /// </summary>
    const string Battle = "Panel_ui_6_fuBen_Battle(Clone)/", News = "Buluo_News_Label";

    /// <summary>
    /// Row(Skill, "X", 1) gives "Panel_ui_5_skill(Clone)/scrollViewUI/X(Clone)#1/". Row 0 has no
    /// suffix.
    /// </summary>
    static string Row(string panel, string row, int i) { return panel + "scrollViewUI/" + row + "(Clone)" + (i > 0 ? "#" + i : "") + "/"; }
    static string SkillRow(int i) { return Row(Skill, "Panel_ui_5_skillElement", i); }
    static string Slot(int k) { return Skill + "label_chosenSkill[" + k + "]"; }

    /// <summary>
    /// Each call makes a new role, opens the screen from the menu, and waits for a path that exists
    /// only once it is built.
    /// </summary>
    static Player Open(string button, string panel)
    {
        Player p = Player.New();
        p.Click("GamePlay_Panel/" + button);
        Assert.True(p.WaitFor(() => Commands.Find(panel) != null));
        return p;
    }

    // Clicks row i's equip button and waits until slot k shows that skill (the panel is rebuilt from the server's list).
    static void Equip(Player p, int i, int k)
    {
        // The name is read before the click, since the panel is rebuilt and the row may change.
        string name = p.Label(SkillRow(i) + "label_icon_name");
        p.Click(SkillRow(i) + "btn_zhuangpei");
        Assert.True(p.WaitFor(() => Commands.Find(Slot(k)) != null && p.Label(Slot(k)) == name), "slot " + k + " is not " + name);
    }

    [Fact]
    public void EquipAndRemoveSkillsUpToFourSlots()
    {
        Player p = Open("btn_5_skill", Skill + "Info_1_Sprite/Close_Button");
        // Every slot starts empty.
        Assert.Equal("无", p.Label(Slot(0)));
        Equip(p, 1, 0);
        // Equipping fills only the slot asked for.
        Assert.Equal("无", p.Label(Slot(1)));
        p.Click(Skill + "btn_removeSkill[0]");
        Assert.True(p.WaitFor(() => Commands.Find(Slot(0)) != null && p.Label(Slot(0)) == "无"));

        for (int i = 0; i < 4; i++) Equip(p, i, i);
        // A fifth skill is refused while all four slots are full.
        p.Click(SkillRow(4) + "btn_zhuangpei");
        Assert.True(p.WaitFor(() => p.Shows("技能装配栏已满，请先移除技能")));

        // The slots come from the server: closing and opening again shows the same four.
        string[] slots = { p.Label(Slot(0)), p.Label(Slot(1)), p.Label(Slot(2)), p.Label(Slot(3)) };
        p.Click(Skill + "Info_1_Sprite/Close_Button");
        // Closing leads back to the battle screen, and the skill panel is gone before it is opened
        // again.
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_2_Battle(Clone)") != null && Commands.Find(Skill + "btn_close") == null));
        p.Click("GamePlay_Panel/btn_5_skill");
        Assert.True(p.WaitFor(() => Commands.Find(Slot(3)) != null));
        for (int k = 0; k < 4; k++) Assert.Equal(slots[k], p.Label(Slot(k)));
    }

    [Fact]
    public void SkillAboveTheRoleLevelIsRefusedByTheServer()
    {
        Player p = Open("btn_5_skill", Skill + "Info_1_Sprite/Close_Button");
        string name = p.Label(SkillRow(4) + "label_icon_name");
        // Row 4 opens at level 10, above a new role's level.
        Assert.Equal("10级开放", p.Label(SkillRow(4) + "label_level"));
        p.Click(SkillRow(4) + "btn_zhuangpei");
        Assert.True(p.WaitFor(() => p.Shows(name + "需要10级开放")));
        // Half a second gives a wrong equip time to show before slot 0 is checked as still empty.
        p.Wait(0.5);
        Assert.Equal("无", p.Label(Slot(0)));
    }

    [Fact]
    public void DungeonListAndAChallengePlayedToItsResult()
    {
        Player p = Open("btn_6_shiLian", Fuben + "btn_update");
        Assert.True(p.WaitFor(() => p.Shows("狼穴")));
        // Each dungeon row shows the stored name and its opening level.
        for (int i = 0; i < GameDataManager.gameData_getFuben.Count; i++)
        {
            Assert.Equal(GameDataManager.gameData_getFuben[i].name, p.Label(Row(Fuben, "Panel_ui_6_fuBenElement", i) + "label_name"));
            Assert.Equal(GameDataManager.gameData_getFuben[i].level + "级开放", p.Label(Row(Fuben, "Panel_ui_6_fuBenElement", i) + "label_level"));
        }

        p.Click(Fuben + "btn_update");
        // The update button starts the challenge. The fight is under way once the skip button
        // exists and an attack line is in the news.
        Assert.True(p.WaitFor(() => Commands.Find(Battle + "btn_skip") != null && p.Label(News).Contains("使用了")));
        Assert.Null(Commands.Find(Fuben + "btn_update"));
        Assert.Equal("狼穴", p.Label(Battle + "mapName"));
        // A refused second challenge reaches the fight screen and the fight plays on.
        GameWWWManager.Res_fubenRes(null, null, new Dictionary<string, object> { ["data"] = new Dictionary<string, object> { ["success"] = false } });
        p.Click(Battle + "btn_skip");
        Assert.True(p.WaitFor(() => p.Label(News).Contains("战斗结束：战斗胜利")));
        Assert.Contains("获取经验：", p.Label(News));

        p.Click(Battle + "btn_quit");
        // Quitting the fight screen brings back the dungeon list.
        Assert.True(p.WaitFor(() => Commands.Find(Fuben + "btn_update") != null && Commands.Find(Battle + "btn_quit") == null));
    }

    [Fact]
    public void DungeonAboveTheRoleLevelIsRefusedWithAMessage_AndTheListOpensAgain()
    {
        Player p = Open("btn_6_shiLian", Fuben + "btn_update");
        // Row 1 is chosen first, so the update button challenges a dungeon above the role's level.
        p.Click(Row(Fuben, "Panel_ui_6_fuBenElement", 1) + "btn_choose");
        p.Click(Fuben + "btn_update");
        Assert.True(p.WaitFor(() => p.Shows("等级不足，" + GameDataManager.gameData_getFuben[1].name + "需要")));
        p.Wait(0.5);
        // No fight screen opens after the refusal.
        Assert.Null(Commands.Find(Battle + "btn_quit"));
        p.Click("GamePlay_Panel/btn_6_shiLian");
        Assert.True(p.WaitFor(() => Commands.Find(Fuben + "btn_update") != null), "the dungeon list does not open again");
    }

    [Fact]
    public void DungeonListClosesWhenAnotherScreenOpens()
    {
        Player p = Open("btn_6_shiLian", Fuben + "btn_update");
        p.Click("GamePlay_Panel/btn_5_skill");
        Assert.True(p.WaitFor(() => Commands.Find(Skill + "Info_1_Sprite/Close_Button") != null));
        // Opening the skill screen closes the dungeon list within 2.
        Assert.True(p.WaitFor(() => Commands.Find(Fuben + "btn_update") == null, 2), "the dungeon list stays open");
    }
}
