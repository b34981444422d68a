/*
 * One shop row. SetInfo stores the item's index and mode and shows its name, description and price
 * with the mode's currency name. The button sets the shared static flag and opens the shop panel's
 * detail view, found two levels up, for the same index and mode.
 */
using UnityEngine;

/// <summary>
/// One shop row. mType 0 reads gameData_getShop, 1 reads gameData_getjifenShop.
/// </summary>
public class Panel_ui_8_shopElement : MonoBehaviour
{
    int mIndex;
    int mType;

    public UILabel label_name;
    public UILabel label_des;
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

        GameData_shop item = Panel_ui_8_shop.GetShopList(mType)[mIndex];
        label_name.text = item.name;
        label_des.text = item.des;
        label_price.text = item.price + Panel_ui_8_shop.GetMoneyName(mType);
    }

    void ClickBtn_buy()
    {
        isElementBtnClicked = true;
        GameSoundManager.playBtn();
        transform.parent.parent.gameObject.GetComponent<Panel_ui_8_shop>().ShowPackageElementDetail(mIndex, mType);
    }
}
