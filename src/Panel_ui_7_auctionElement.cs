/*
 * One row of the market list. SetInfo stores the listing's index and mode and shows its name,
 * count and prices. The row's button sets the shared static flag and hands the same index and mode
 * to the market panel's detail view. The index must be valid in the list chosen by the mode.
 */
using UnityEngine;

/// <summary>
/// One market row. mType 0 reads gameData_getmarket_total, 1 reads gameData_getmarket_me.
/// </summary>
public class Panel_ui_7_auctionElement : MonoBehaviour
{
    int mIndex;
    int mType;

    public UILabel label_name;
    public UILabel label_num;
    public UILabel label_price;
    public UIButton btn_buy;

    public static bool isElementBtnClicked = false;

    private void Start()
    {
        EventDelegate eventOKTemp = new EventDelegate(this, "ClickBtn_buy");
        btn_buy.onClick.Add(eventOKTemp);
    }

    public void SetInfo(int index, int type)
    {
        mIndex = index;
        mType = type;

        GameData_market market = Panel_ui_7_auction.GetMarketList(mType)[mIndex];
        label_name.text = market.name;
        label_num.text = "x" + market.num;
        label_price.text = "单价: " + market.price + "  总价: " + market.totalPrice;
    }

    void ClickBtn_buy()
    {
        isElementBtnClicked = true;
        GameSoundManager.playBtn();
        // Assumes the hierarchy is row → scroll view → market panel.
        transform.parent.parent.gameObject.GetComponent<Panel_ui_7_auction>().ShowPackageElementDetail(mIndex, mType);
    }
}
