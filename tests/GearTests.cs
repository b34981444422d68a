// Forging a piece in the gear bag, and the worn gear (take off, wear forging, VIP page, top-up).
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// Joining the "game" collection gives this class the one server process of the run; the tests
/// share the static scene and game data, so they must never overlap.
/// </summary>
[Collection("game")]
public class GearTests
{
    /// <summary>
    /// Path prefixes for the smithy, the bag, the first row of the bag's equipment list, the bag
    /// piece's detail panel, the shared start of that panel's label names, the gear screen and its
    /// detail panel; each ends in a slash (Z in an underscore) so a child name can be appended
    /// directly.
    /// </summary>
    const string S = "Panel_ui_1_tiejiangpu(Clone)/", Bag = "Panel_ui_3_package(Clone)/",
        Row = Bag + "Obj_zhuangbei/scrollViewUI/Panel_ui_3_zhuangbeiElement(Clone)/",
        P = Bag + "packageElementDetailUI_Zhuangbei/", Z = "label_packageElementDetailUI_Zhuangbei_",
        G = "Panel_ui_4_gear(Clone)/", D = G + "Panel_ui_4_gearDetail/";

    static bool Has(Player p, string path, string text)
    {
        // Shown is checked first because Label throws on a missing path; an empty text matches any
        // shown label.
        return Player.Shown(path) && p.Label(path).Contains(text);
    }

    static void Until(Player p, string path, string text)
    {
        // WaitFor runs frames for up to its 10-second default; on failure the message lists what
        // Show reports, so the screen's actual contents can be seen.
        Assert.True(p.WaitFor(() => Has(p, path, text)), path + " should show " + text + "\n" + string.Join("\n", p.Show()));
    }

    // Clicks once the replies have come (the screens chain requests and reopen one another) and the button is
    // shown and wired (a screen wires its buttons in Start, a frame after it opens).
    static void Tap(Player p, string path)
    {
        // Settling first keeps a click from landing on a screen that a pending reply is about to
        // close or reopen.
        Settle(p);
        // A shown button with an empty onClick has not been wired yet, and clicking it would do
        // nothing.
        Assert.True(p.WaitFor(() => Player.Shown(path) && Commands.Find(path).GetComponent<UIButton>().onClick.Count > 0),
            path + " is not there");
        p.Click(path);
    }

    // Waits until no request has been pending for a moment (also at a test's end, so no reply reaches the next one).
    static void Settle(Player p)
    {
        // The block object is looked up once, so it must already exist under PopUI when Settle
        // starts, or reading activeSelf throws.
        GameObject block = Commands.Find("PopUI/Panel_ui_serverBlock");
        Stopwatch quiet = Stopwatch.StartNew();
        // Every frame in which the block is active restarts the stopwatch, so the wait ends only
        // after 0.25 s without it; the result is not checked, so a block still up after 10 seconds
        // ends Settle without failing.
        p.WaitFor(() => { if (block.activeSelf) quiet.Restart(); return quiet.Elapsed.TotalSeconds > 0.25; });
    }

    // Buys the points smithy's row k (0 铁剑, 2 布帽).
    static void Buy(Player p, int k)
    {
        // The smithy is opened only when it is not already there, so successive Buy calls reuse
        // the open screen.
        if (Commands.Find(S) == null) Tap(p, "GamePlay_Panel/btn_2_info");
        // Rows after the first carry a "#k" suffix and the first none: k = 2 gives
        // ...tiejiangpuElement(Clone)#2/btn_buy.
        string row = S + "scrollViewUI/Panel_ui_1_tiejiangpuElement(Clone)" + (k > 0 ? "#" + k : "") + "/btn_buy";
        Tap(p, row);
        // The money label read before confirming is the baseline; the purchase counts as done once
        // the label shows anything else.
        string money = p.Label(S + "label_money");
        Tap(p, S + "packageElementDetailUI/btn_yes_packageElementDetail");
        Assert.True(p.WaitFor(() => p.Label(S + "label_money") != money), "not bought");
    }

    // Opens the detail of the first bag piece of slot tab t.
    static void OpenBagPiece(Player p, int t = 0)
    {
        Tap(p, "GamePlay_Panel/btn_3_package");
        Tap(p, Bag + "btn_checkZhuangbe");
        // Tab 0 is the list shown when the bag opens, so only other tabs are clicked.
        if (t > 0)
        {
            Tap(p, Bag + "Obj_zhuangbei/btn_packageElementDetailUI_Zhuangbei_table[" + t + "]");
            // Waiting until the first row is no longer 铁剑, the piece tab 0 shows in these tests,
            // keeps the next tap from opening a stale row of tab 0.
            Assert.True(p.WaitFor(() => Commands.Find(Row) != null && !p.Label(Row + "label_itemName").Contains("铁剑")), "no tab");
        }
        Tap(p, Row + "btn_zhuangpei");
        // An empty text matches any label, so this only waits until the detail's icon name label
        // is shown.
        Until(p, P + Z + "iconName", "");
    }

    static void Wear(Player p, int t = 0)
    {
        OpenBagPiece(p, t);
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_5_chuandai");
        // Wearing must close the bag and open the gear screen in its place.
        Assert.True(p.WaitFor(() => Commands.Find(G) != null && Commands.Find(Bag) == null), "no gear screen");
    }

    [Fact]
    public void TheGearButtonOpensTheGearScreenFromTheSmithyTheBagAndTheMarket()
    {
        Player p = Player.New();
        // Each pair is a menu button and the screen it opens; the gear button must replace each
        // one with the gear screen, which for a new account reads 等级 1.
        foreach (var (button, screen) in new[] { ("btn_2_info", S), ("btn_3_package", Bag), ("btn_7_auction", "Panel_ui_7_auction(Clone)/") })
        {
            Tap(p, "GamePlay_Panel/" + button);
            Assert.True(p.WaitFor(() => Commands.Find(screen) != null), "no " + screen);
            Tap(p, "GamePlay_Panel/btn_4_gear");
            Until(p, G + "label_level", "等级 1");
            Assert.True(p.WaitFor(() => Commands.Find(screen) == null), screen + " stays");
        }
    }

    [Fact]
    public void EachForgingOfABagPieceChangesItsDetail()
    {
        Player p = Player.New();
        // The sword from row 0 is the bag piece every step below works on.
        Buy(p, 0);
        OpenBagPiece(p);
        // Before any forging, the bought sword reads 普通 with +0; each step below checks a change
        // in the same open detail.
        Until(p, P + Z + "name", "普通 [ffffff]铁剑 [00ccff]+0");

        // A coin enchant must fill skill[2], set the enchant count to 1 and raise the grade to 精良.
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_3_fumo");
        Tap(p, P + "obj_packageElementDetailUI_Zhuangbei_3_fumo/btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_coin");
        Until(p, P + Z + "skill[2]", "体质+2");
        Assert.Equal("1", p.Label(P + Z + "fumo"));
        Assert.Contains("精良", p.Label(P + Z + "name"));

        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_3_fumo");
        // The second enchant is paid in diamonds and fills the next line, skill[3].
        Tap(p, P + "obj_packageElementDetailUI_Zhuangbei_3_fumo/btn_packageElementDetailUI_Zhuangbei_3_fumo_yes_diamond");
        Until(p, P + Z + "skill[3]", "全属性+1");

        // Recasting rewrites skill[1].
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_2_chongzhu");
        Until(p, P + Z + "skill[1]", "命中+3");

        // Forging to artifact sets the grade 神器 and replaces skill[3].
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_1_duanzao");
        Tap(p, P + "obj_packageElementDetailUI_Zhuangbei_1_duanzao/btn_packageElementDetailUI_Zhuangbei_1_duanzao_yes");
        Until(p, P + Z + "name", "神器");
        Until(p, P + Z + "skill[3]", "吸血+5%");

        // Strengthening gives level 1 and raises the attack from the sword's 攻击+10 (as the
        // worn-gear test shows) to 攻击+15.
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_6_qianghua");
        Tap(p, P + "obj_packageElementDetailUI_Zhuangbei_6_qianghua/btn_packageElementDetailUI_Zhuangbei_6_qianghua_yes");
        Until(p, P + Z + "level", "1");
        Assert.Contains("攻击+15", p.Label(P + Z + "skill[0]"));

        // Clicking sprite_kong2 opens the gem list; its first row must be 蓝宝石, and inlaying it
        // must show in kongName2 and in a note.
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_sprite_kong2");
        string gem = P + "obj_packageElementDetailUI_Zhuangbei_gem/gemScrollView/gemGrid/Panel_ui_3_zhuangbeiGemElement(Clone)/";
        Until(p, gem + "label_name", "蓝宝石");
        Tap(p, gem + "btn_xiangqin");
        Until(p, P + Z + "kongName2", "蓝");
        Assert.True(p.WaitFor(() => p.Shows("蓝宝石镶嵌成功")), "no inlay note");

        // 100 diamonds: 10 for the diamond enchant and 60 for the artifact leave too few for a second one.
        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_1_duanzao");
        Tap(p, P + "obj_packageElementDetailUI_Zhuangbei_1_duanzao/btn_packageElementDetailUI_Zhuangbei_1_duanzao_yes");
        Assert.True(p.WaitFor(() => p.Shows("钻石不足，需要60")), "not refused");
        // The refused forging must leave skill[5] empty.
        Assert.Equal("", p.Label(P + Z + "skill[5]"));

        Tap(p, P + "btn_packageElementDetailUI_Zhuangbei_close");
        // After the detail closes, the bag row must carry the changes: the 神器 grade and the +1
        // strengthening.
        Until(p, Row + "label_itemName", "神器 [ff0000]铁剑 [00ccff]+1");
        Settle(p);
    }

    [Fact]
    public void WornGearAndStatsShowAndTakingOffReturnsThePieceToTheBag()
    {
        Player p = Player.New();
        Buy(p, 0);
        // Wearing from tab 0 puts on the bought sword; slot 0 then shows it with its skill, while
        // slot 1 shows only its slot name 头盔.
        Wear(p);
        Until(p, G + "label_gearName[0]", "铁剑+0");
        Assert.Equal("攻击+10", p.Label(G + "label_gearSkill_1[0]"));
        Assert.Equal("头盔", p.Label(G + "label_gearName[1]"));
        Assert.Contains("剑修", p.Label(G + "label_name"));
        Assert.Equal("9", p.Label(G + "label_wuli"));
        Assert.Equal("400", p.Label(G + "label_coinNum"));

        Tap(p, G + "btn_gear[0]");
        Until(p, D + "label_chosenGear_detail_name", "铁剑");
        // The worn list is kept before taking off, for the redraw check below.
        var worn = GameDataManager.gameData_getzb;
        // Taking off leaves slot 0 showing its slot name 武器, with its skill label hidden.
        Tap(p, D + "btn_chosenGear_detail_xiezai");
        Until(p, G + "label_gearName[0]", "武器");
        Assert.False(Commands.Find(G + "label_gearSkill_1[0]").activeSelf);
        // The open screen refilled with the sword worn again shows its skills again.
        GameDataManager.gameData_getzb = worn;
        // The check relies on SetInfo redrawing from the data just restored, with no request to
        // the server.
        Commands.Find(G).GetComponent<Panel_ui_4_gear>().SetInfo();
        Assert.True(Player.Shown(G + "label_gearSkill_1[0]"));

        Tap(p, "GamePlay_Panel/btn_3_package");
        // The taken-off sword must be back in the bag's equipment list.
        Tap(p, Bag + "btn_checkZhuangbe");
        Until(p, Row + "label_itemName", "铁剑");
        Settle(p);
    }

    // The list holds the helmet first: the redraw after a wear forging must show the sword again, not slot 2.
    [Fact]
    public void AWearForgingChangesTheWornPieceAndItsDetailStaysOnIt()
    {
        Player p = Player.New();
        Buy(p, 0);
        // Row 2's hat lands on bag tab 1, which Wear(p, 1) opens; wearing it before the sword
        // gives the worn order the test needs.
        Buy(p, 2);
        Wear(p, 1);
        Wear(p);
        Tap(p, G + "btn_gear[0]");
        Until(p, D + "label_chosenGear_detail_name", "铁剑");

        // Strengthening from the gear detail must raise both slot 0 and the detail to +1 and the
        // attack to 15, so the redraw stayed on the sword.
        Tap(p, D + "btn_chosenGear_detail_qianghua");
        Tap(p, D + "obj_chosenGear_detail_4_qianghua/btn_chosenGear_detail_4_qianghua_yes");
        Until(p, G + "label_gearName[0]", "铁剑+1");
        Until(p, D + "label_chosenGear_detail_name", "铁剑 [00ccff]+1");
        Assert.Equal("[ffffff]攻击+15", p.Label(D + "label_chosenGear_detail_skill[0]"));

        // Recasting must change skill[1] while the detail still names the sword and slot 1 still
        // shows the hat at +0.
        Tap(p, D + "btn_chosenGear_detail_chongzhu");
        Until(p, D + "label_chosenGear_detail_skill[1]", "命中+4");
        Assert.Contains("铁剑", p.Label(D + "label_chosenGear_detail_iconName"));
        Assert.Equal("[ffffff]布帽+0", p.Label(G + "label_gearName[1]"));
        Settle(p);
    }

    [Fact]
    public void VipPageShowsTheLevelReachedAndTheNextStepAndATopUpIsRefused()
    {
        Player p = Player.New();
        Tap(p, "GamePlay_Panel/btn_4_gear");
        Assert.True(p.WaitFor(() => Commands.Find(G) != null), "no gear screen");
        // A new account's gear screen shows no VIP button; it is tapped only after the data below
        // is set and the screen redrawn.
        Assert.False(Commands.Find(G + "btn_vip").activeSelf);
        // What the server sends for a noble who has topped up 60 points (the stand-in refuses top-ups).
        GameDataManager.gameData_getrolestatus.guizu = GameTextManager.ON;
        // With 60 points, level 2 (reached at 50, as label_vip_des[1] says) is current, and 40
        // more make 100 for level 3.
        GameDataManager.gameData_getrolestatus.leichong = 60;
        Commands.Find(G).GetComponent<Panel_ui_4_gear>().SetInfo();
        Tap(p, G + "btn_vip");
        Assert.Contains("贵族2", p.Label(G + "obj_vip/label_vipLevel_1"));
        Assert.Contains("贵族3", p.Label(G + "obj_vip/label_vipLevel_2"));
        Assert.Equal("还有[ff0000]40[ffffff]点数达到[ff0000]贵族3", p.Label(G + "obj_vip/label_vip_info"));
        Assert.Equal("累计充值50点达成", p.Label(G + "obj_vip/label_vip_des[1]"));

        Tap(p, G + "btn_chongzhi");
        // Tapping the first top-up option must end in the 充值失败 note.
        Tap(p, G + "panel_chongzhi/btn_chongzhi_1");
        Assert.True(p.WaitFor(() => p.Shows("充值失败")), "top-up not refused");
        Settle(p);
    }
}
