// Buying gear at the smithy (a top-up stays refused), using and listing bag items, and wearing,
// salvaging and locking gear in the gear bag.
using System;
using System.Linq;
using Xunit;

/// <summary>
/// Sharing the "game" collection with the other test classes keeps xunit from running these tests
/// in parallel with theirs, since they all drive the same static Commands and GameDataManager
/// state.
/// </summary>
[Collection("game")]
public class SmithyBagTests
{
    /// <summary>
    /// Every other path in this class is built by appending to these panel prefixes, so each must
    /// keep its trailing "/".
    /// </summary>
    const string S = "Panel_ui_1_tiejiangpu(Clone)/", P = "Panel_ui_3_package(Clone)/";
    const string D = P + "packageElementDetailUI_Zhuangbei/", Item = P + "packageElementDetailUI_Daoju/";
    const string Gear = "Panel_ui_4_gear(Clone)/";

    // The path of the first shown row under prefix whose label_name reads name, or null.
    static string Row(Player p, string prefix, string name)
    {
        // A matching line has the form prefix…/label_name = "name". The path before "/label_name"
        // is returned so that callers can append a sibling such as "/btn_buy" or "/btn_zhuangpei".
        // When nothing matches, the result is null.
        string line = p.Show().FirstOrDefault(l => l.StartsWith(prefix) && l.EndsWith("/label_name = \"" + name + "\""));
        return line == null ? null : line.Substring(0, line.LastIndexOf("/label_name"));
    }

    /// <summary>
    /// Only the last space-separated token of the money label is parsed, so "拥有钻石: 100" gives 100.
    /// int.Parse throws if that token is not a number.
    /// </summary>
    static int Money(Player p) { return int.Parse(p.Label(S + "label_money").Split(' ').Last()); }

    static void OpenSmithy(Player p)
    {
        p.Click("GamePlay_Panel/btn_2_info");
        // The Find check comes first, so the title label is only read once the smithy panel
        // exists.
        Assert.True(p.WaitFor(() => Commands.Find(S + "label_title") != null && p.Label(S + "label_title") == "金币铁匠铺"), "no smithy");
    }

    static void Buy(Player p, string name)
    {
        // The purchase counts as done once the money label shows less than this starting amount.
        // That proves some money was spent, not how much.
        int before = Money(p);
        p.Click(Row(p, S + "scrollViewUI/", name) + "/btn_buy");
        p.Click(S + "packageElementDetailUI/btn_yes_packageElementDetail");
        Assert.True(p.WaitFor(() => Commands.Find(S + "label_money") != null && Money(p) < before), "not bought: " + name);
    }

    // The bag's gear view, from the battle screen.
    static void OpenGearBag(Player p)
    {
        p.Click("GamePlay_Panel/btn_3_package");
        // The gear-view toggle is clicked only after it exists, and the view counts as open once
        // the bag title starts with "装备".
        Assert.True(p.WaitFor(() => Commands.Find(P + "btn_checkZhuangbe") != null), "no bag");
        p.Click(P + "btn_checkZhuangbe");
        Assert.True(p.WaitFor(() => p.Label(P + "label_title").StartsWith("装备")), "no gear view");
    }

    static string GearRow(Player p, string name)
    {
        string row = null;
        // The row is assigned inside the polled lambda, so the path found on the successful poll
        // is returned without a second lookup.
        Assert.True(p.WaitFor(() => (row = Row(p, P + "Obj_zhuangbei/scrollViewUI/", name)) != null), "no " + name + " in the gear bag");
        return row;
    }

    static void Salvage(Player p)
    {
        // The first click opens the salvage confirmation and the second confirms it. Both act on
        // whichever piece's detail panel is open, so callers first click a row's btn_zhuangpei.
        p.Click(D + "btn_packageElementDetailUI_Zhuangbei_4_fenjie");
        p.Click(D + "obj_packageElementDetailUI_Zhuangbei_4_fenjie/btn_packageElementDetailUI_Zhuangbei_4_fenjie_yes");
    }

    [Fact]
    public void APieceBoughtForPointsIsInTheGearBag_AndATopUpIsRefused()
    {
        Player p = Player.New();
        OpenSmithy(p);
        // Money is recorded before the purchase: starting from N points, the label must later read
        // N - 100.
        int points = Money(p);
        p.Click(Row(p, S + "scrollViewUI/", "铁剑") + "/btn_buy");
        Assert.Equal("100 金币", p.Label(S + "packageElementDetailUI/label_packageElementDetailUI_price"));
        p.Click(S + "packageElementDetailUI/btn_yes_packageElementDetail");
        Assert.True(p.WaitFor(() => p.Shows("购买成功")), "no purchase message");
        Assert.True(p.WaitFor(() => Commands.Find(S + "label_money") != null && Money(p) == points - 100), p.Label(S + "label_money"));

        // A top-up attempt must fail. Then btn_item[0] switches to the diamond smithy, whose money
        // label is expected to show exactly 100 diamonds.
        p.Click(S + "btn_chongzhi");
        p.Click(S + "panel_chongzhi/btn_chongzhi_1");
        Assert.True(p.WaitFor(() => p.Shows("充值失败")), "the top-up was not refused");
        p.Click(S + "btn_item[0]");
        Assert.True(p.WaitFor(() => Commands.Find(S + "label_title") != null && p.Label(S + "label_title") == "钻石铁匠铺"));
        Assert.Equal("拥有钻石: 100", p.Label(S + "label_money"));

        // The smithy is closed first because OpenGearBag starts from a button on the battle
        // screen.
        p.Click(S + "btn_close");
        OpenGearBag(p);
        GearRow(p, "铁剑");
    }

    [Fact]
    public void BuyingWithTooFewPointsIsRefused()
    {
        Player p = Player.New();
        OpenSmithy(p);
        Buy(p, "青锋剑");
        int left = Money(p);
        // This guard checks that fewer than 300 points remain, which is what the second purchase
        // of the same piece is expected to be refused on.
        Assert.True(left < 300, "points left: " + left);
        p.Click(Row(p, S + "scrollViewUI/", "青锋剑") + "/btn_buy");
        p.Click(S + "packageElementDetailUI/btn_yes_packageElementDetail");
        Assert.True(p.WaitFor(() => p.Shows("金币不足")), "no refusal");
        // A refused purchase must leave the money unchanged.
        Assert.Equal(left, Money(p));
    }

    [Fact]
    public void TheBagListsItems_UsingOneLowersItsCount_ListingOneTakesItFromTheBag()
    {
        Player p = Player.New();
        p.Click("GamePlay_Panel/btn_3_package");
        Assert.True(p.WaitFor(() => Row(p, P + "Obj_daojuPanel/", "经验丹") != null), "no items in the bag");
        // Each call looks up the row again and parses its label_number, so the count reflects the
        // list as currently shown.
        Func<string, int> count = (name) => int.Parse(p.Label(Row(p, P + "Obj_daojuPanel/", name) + "/label_number"));

        int pills = count("经验丹");
        p.Click(Row(p, P + "Obj_daojuPanel/", "经验丹") + "/btn_item");
        Assert.Equal("获得50点经验", p.Label(Item + "label_packageElementDetail_Daoju_des"));
        p.Click(Item + "btn_use_packageElementDetail_Daoju");
        p.Click(Item + "obj_packageElementDetailUI_Daoju_use/btn_packageElementDetailUI_Daoju_use_yes");
        Assert.True(p.WaitFor(() => p.Shows("使用了1个经验丹")), "no use message");
        // The row is re-found before counting, since the list may be rebuilt after use: with 5
        // pills before, the label must read 4.
        Assert.True(p.WaitFor(() => Row(p, P + "Obj_daojuPanel/", "经验丹") != null && count("经验丹") == pills - 1), "count unchanged");

        int healing = count("小还丹");
        p.Click(Row(p, P + "Obj_daojuPanel/", "小还丹") + "/btn_item");
        p.Click(Item + "btn_auction_packageElementDetail_Daoju");
        // Listing 2 at price 30 must take exactly 2 from the bag: healing goes to healing - 2.
        p.Type(Item + "obj_packageElementDetailUI_Daoju_auction/numberInput", "2");
        p.Type(Item + "obj_packageElementDetailUI_Daoju_auction/priceInput", "30");
        p.Click(Item + "obj_packageElementDetailUI_Daoju_auction/btn_packageElementDetailUI_Daoju_auction_yes");
        Assert.True(p.WaitFor(() => p.Shows("上架成功")), "not listed");
        Assert.True(p.WaitFor(() => Row(p, P + "Obj_daojuPanel/", "小还丹") != null && count("小还丹") == healing - 2), "still in the bag");
    }

    [Fact]
    public void SalvageGivesCoins_AndAWornPieceShowsOnTheGearScreen()
    {
        Player p = Player.New();
        OpenSmithy(p);
        Buy(p, "铁剑");
        Buy(p, "布帽");
        p.Click(S + "btn_close");
        OpenGearBag(p);

        p.Click(GearRow(p, "铁剑") + "/btn_zhuangpei");
        Salvage(p);
        // The salvage popup must name the 10-coin payout for this piece.
        Assert.True(p.WaitFor(() => p.Shows("分解装备成功，获得了10金币")), "no salvage");

        // Tab index 1 is the second slot tab (GearBag in SocialTests maps slot n to table[n - 1]).
        // The hat is looked for there.
        p.Click(P + "Obj_zhuangbei/btn_packageElementDetailUI_Zhuangbei_table[1]");
        p.Click(GearRow(p, "布帽") + "/btn_zhuangpei");
        p.Click(D + "btn_packageElementDetailUI_Zhuangbei_5_chuandai");
        Assert.True(p.WaitFor(() => Commands.Find(Gear + "label_gearName[1]") != null), "no gear screen");
        // The worn name carries a [ffffff] color tag and a "+0" suffix.
        Assert.Equal("[ffffff]布帽+0", p.Label(Gear + "label_gearName[1]"));
    }

    [Fact]
    public void ALockedPieceIsNotSalvagedUntilUnlocked()
    {
        Player p = Player.New();
        OpenSmithy(p);
        Buy(p, "铁剑");
        p.Click(S + "btn_close");
        OpenGearBag(p);
        p.Click(GearRow(p, "铁剑") + "/btn_zhuangpei");
        // In this flow, pressing the button named _unlock is expected to lock the piece, and the
        // _lock button below releases it.
        p.Click(D + "btn_packageElementDetailUI_Zhuangbei_unlock");
        Assert.True(p.WaitFor(() => p.Shows("装备已锁定")), "not locked");
        Salvage(p);
        // While the piece is locked, salvage must be refused with a popup rather than consuming
        // it.
        Assert.True(p.WaitFor(() => p.Shows("该装备已锁定，不能分解")), "a locked piece was salvaged");

        // The detail panel is opened again from the row before unlocking, since the refused
        // salvage is not assumed to leave it open.
        p.Click(GearRow(p, "铁剑") + "/btn_zhuangpei");
        p.Click(D + "btn_packageElementDetailUI_Zhuangbei_lock");
        Assert.True(p.WaitFor(() => p.Shows("装备已解锁")), "not unlocked");
        Salvage(p);
        Assert.True(p.WaitFor(() => p.Shows("分解装备成功")), "not salvaged after unlocking");
    }
}
