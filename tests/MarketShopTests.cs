// The market (items listed from the bag, bought by another player for gold, or delisted) and
// the shop (items for diamonds or gold).
using System.Linq;
using Xunit;

[Collection("game")]
public class MarketShopTests
{
    /// <summary>
    /// M and S prefix the market and shop panels. Bag, Detail and Sell lead to the bag, its item
    /// detail, and the listing form inside that detail.
    /// </summary>
    const string M = "Panel_ui_7_auction(Clone)/", S = "Panel_ui_8_shop(Clone)/";
    const string Bag = "Panel_ui_3_package(Clone)/", Detail = Bag + "packageElementDetailUI_Daoju/";
    const string Sell = Detail + "obj_packageElementDetailUI_Daoju_auction/";

    // Opens a screen from the menu and waits until it shows the money (its Start has run by then).
    static void Open(Player p, string button, string panel, string money)
    {
        p.Click("GamePlay_Panel/" + button);
        // On failure the message lists every shown line, so a wrong screen can be seen.
        Assert.True(p.WaitFor(() => Commands.Find(panel + "label_money") != null && p.Label(panel + "label_money") == money),
            string.Join("\n", p.Show()));
    }

    // Opens the bag unless it is open and waits until the slot of that item shows that count.
    static bool BagHas(Player p, string item, string count)
    {
        // The bag menu button is clicked only when the bag title is missing, so an open bag is not
        // toggled.
        if (Commands.Find(Bag + "label_title") == null) p.Click("GamePlay_Panel/btn_3_package");
        // A shown line "P/label_name = \"item\"" leads to the sibling label P/label_number, which
        // must equal count. False is returned on timeout and the callers assert.
        return p.WaitFor(() => p.Show().Any(l => l.StartsWith(Bag) && l.EndsWith("/label_name = \"" + item + "\"")
            && p.Label(l.Substring(0, l.LastIndexOf('/')) + "/label_number") == count));
    }

    // Lists num of the item in bag slot i for a total price.
    static void List(Player p, int slot, int num, int price)
    {
        p.Click("GamePlay_Panel/btn_3_package");
        Assert.True(p.WaitFor(() => p.Shows(Bag + "label_title")));
        // Slots are counted from 1. Slot 1 holds the pill that the bag checks below count.
        p.Click(Bag + "Obj_daojuPanel/grid/slot" + slot + "/btn_item");
        p.Click(Detail + "btn_auction_packageElementDetail_Daoju");
        // The number typed is how many to list, and the price typed is the total for all of them,
        // not a unit price.
        p.Type(Sell + "numberInput", num.ToString());
        p.Type(Sell + "priceInput", price.ToString());
        p.Click(Sell + "btn_packageElementDetailUI_Daoju_auction_yes");
        Assert.True(p.Popped("上架成功"));
    }

    // The market row whose price label ends with that total (rows of other tests may be listed too).
    static string Row(Player p, int total)
    {
        // Takes the first shown line under the market scroll view whose label ends with that
        // total. Cutting after the last slash leaves the row path, so callers can append
        // "btn_buy". Null is returned when no row matches.
        string line = p.Show().FirstOrDefault(l => l.StartsWith(M + "scrollViewUI/") && l.EndsWith("总价: " + total + "\""));
        return line == null ? null : line.Substring(0, line.LastIndexOf('/') + 1);
    }

    static void Confirm(Player p, string row)
    {
        // The buy button, then the detail panel's yes: the same pair delists when the "my
        // listings" tab is shown.
        p.Click(row + "btn_buy");
        p.Click(M + "packageElementDetailUI/btn_yes_packageElementDetail");
    }

    [Fact]
    public void AnotherPlayerBuysAListing_TheItemMovesAndTheGoldFollows()
    {
        string seller = Player.NewName();
        // Next excludes its upper bound, so this price is 101 to 399, apart from the 401 to 498 of
        // the other market test and the fixed 900, which keeps Row from matching another test's
        // listing.
        int price = new System.Random().Next(101, 400);
        Player a = Player.New(seller);
        List(a, 1, 2, price);
        // A new role holds five of this item, so listing two leaves three.
        Assert.True(BagHas(a, "小还丹", "3"));
        List(a, 2, 1, 900);
        Assert.True(BagHas(a, "经验丹", "2"));

        Player b = Player.New();
        Open(b, "btn_7_auction", M, "拥有金币: 500");
        Confirm(b, Row(b, 900));
        // The buyer's 500 gold cannot pay the 900 listing.
        Assert.True(b.Popped("金币不足"));
        Confirm(b, Row(b, price));
        Assert.True(b.Popped("购买成功"));
        Assert.True(b.WaitFor(() => b.Label(M + "label_money") == "拥有金币: " + (500 - price)));
        Assert.Null(Row(b, price));
        // The buyer's five plus the two bought.
        Assert.True(BagHas(b, "小还丹", "7"));

        // The seller logs in again, and the gold shown is 500 plus the full price.
        a = Player.Start();
        a.Login(seller);
        Open(a, "btn_7_auction", M, "拥有金币: " + (500 + price));
        // The seller's count stays 3, since a sold item does not come back.
        Assert.True(BagHas(a, "小还丹", "3"));
    }

    [Fact]
    public void OwnListingCannotBeBoughtAndDelistingReturnsIt()
    {
        Player p = Player.New();
        // Next(401, 499) gives 401 to 498.
        int price = new System.Random().Next(401, 499);
        List(p, 2, 2, price);
        // The second slot holds three, so two listed leave one.
        Assert.True(BagHas(p, "经验丹", "1"));

        Open(p, "btn_7_auction", M, "拥有金币: 500");
        Confirm(p, Row(p, price));
        Assert.True(p.Popped("不能购买自己上架的物品"));

        // The second tab switches the list to the role's own listings.
        p.Click(M + "btn_item_2");
        Assert.True(p.WaitFor(() => p.Shows(M + "label_title = \"我的上架\"")));
        // This new role has listed only this one item, so exactly one row names it.
        Assert.Single(p.Show(), l => l.StartsWith(M + "scrollViewUI/") && l.EndsWith("/label_name = \"经验丹\""));
        Confirm(p, Row(p, price));
        Assert.True(p.Popped("下架成功"));
        Assert.True(p.WaitFor(() => Row(p, price) == null && p.Shows(M + "label_title = \"我的上架\"")));
        // Delisting returns both items, so the count is back to three.
        Assert.True(BagHas(p, "经验丹", "3"));
    }

    [Fact]
    public void TheShopSellsForGoldAndDiamondsAndRefusesTooLittleMoney()
    {
        Player p = Player.New();
        // From the menu the shop opens on its gold tab.
        Open(p, "btn_8_shop", S, "拥有金币: 500");
        const string Row0 = S + "scrollViewUI/Panel_ui_8_shopElement(Clone)/", Buy = S + "packageElementDetailUI/";
        // The first row of the gold tab costs 30, so one bought leaves 470.
        Assert.Equal("30 金币", p.Label(Row0 + "label_price"));
        p.Click(Row0 + "btn_buy");
        p.Click(Buy + "btn_yes_packageElementDetail");
        Assert.True(p.Popped("购买成功"));
        Assert.True(p.WaitFor(() => p.Label(S + "label_money") == "拥有金币: 470"), string.Join("\n", p.Show()));

        p.Click(S + "btn_item_1");
        // The first tab button switches to diamonds, and a new role holds 100.
        Assert.True(p.WaitFor(() => p.Shows(S + "label_money = \"拥有钻石: 100\"")));
        p.Click(S + "scrollViewUI/Panel_ui_8_shopElement(Clone)#1/btn_buy");
        p.Click(Buy + "btn_num_add");
        // Adding one raises the count to 2, so the total shows 20 diamonds for two of this row;
        // 100 - 20 = 80.
        Assert.Equal("20 钻石", p.Label(Buy + "label_totalPrice"));
        p.Click(Buy + "btn_yes_packageElementDetail");
        Assert.True(p.WaitFor(() => p.Shows(S + "label_money = \"拥有钻石: 80\"")));

        p.Click(S + "scrollViewUI/Panel_ui_8_shopElement(Clone)#3/btn_buy");
        p.Type(Buy + "numberInput", "4");
        p.Click(Buy + "btn_yes_packageElementDetail");
        // Four of the fourth row cost more than the 80 diamonds left, and the money label is
        // unchanged.
        Assert.True(p.Popped("钻石不足"));
        Assert.Equal("拥有钻石: 80", p.Label(S + "label_money"));

        // Five plus the one bought for gold, and three plus the two bought for diamonds.
        Assert.True(BagHas(p, "小还丹", "6"));
        Assert.True(BagHas(p, "经验丹", "5"));
        Assert.True(BagHas(p, "蓝宝石", "2"));
    }
}
