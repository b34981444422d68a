/*
 * Shows one of two shop lists, chosen by mType, together with a detail view for picking a quantity
 * and a top-up panel. SetInfo fills the rows, and a row's button opens the detail view for its
 * index. The add, minus and text input controls change buyNum through SetBuyNum, and confirm sends
 * the order with that quantity. GetShopList and GetMoneyName are static, so the rows show the same
 * list and currency as this panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Item shop. mType 0 lists gameData_getShop, paid in diamonds (buyItem); 1 lists
/// gameData_getjifenShop, paid in gold (buyItemjifen).
/// </summary>
public class Panel_ui_8_shop : MonoBehaviour
{
    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton btn_item_1;
    public UIButton btn_item_2;
    public UIButton btn_close;
    int mIndex;
    int mType;
    /// <summary>
    /// Quantity in the detail view. The minus button and the input handler keep it at 1 or more,
    /// and it resets to 1 each time the view opens.
    /// </summary>
    int buyNum = 1;

    public UILabel label_title;
    public UILabel label_money;

    public GameObject packageElementDetailUI;
    public UILabel label_packageElementDetailUI_name;
    public UILabel label_packageElementDetailUI_des;
    public UILabel label_packageElementDetailUI_price;
    public UILabel label_num;
    public UILabel label_totalPrice;
    public UIInput numberInput;
    public UIButton btn_num_add;
    public UIButton btn_num_minus;
    public UIButton btn_yes_packageElementDetail;
    public UIButton btn_no_packageElementDetail;

    public UIButton btn_chongzhi;
    public GameObject panel_chongzhi;
    public UIButton[] btn_chongzhi_num;
    public UIButton btn_chongzhi_close;
    /// <summary>
    /// Top-up amounts by button position; btn_chongzhi_num may hold at most four buttons.
    /// </summary>
    static readonly int[] chongzhiNum = { 1000, 100, 50, 10 };

    private void Start()
    {
        EventDelegate eventOKTemp;
        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi");
        btn_chongzhi.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_close");
        btn_chongzhi_close.onClick.Add(eventOKTemp);
        // Button i tops up chongzhiNum[i].
        for (int i = 0; i < btn_chongzhi_num.Length; i++)
        {
            // Copied per iteration so each lambda keeps its own amount instead of the loop
            // variable's final value.
            int num = chongzhiNum[i];
            btn_chongzhi_num[i].onClick.Add(new EventDelegate(() => ClickBtn_chongzhi_num(num)));
        }
        eventOKTemp = new EventDelegate(this, "ClickBtn_item_1");
        btn_item_1.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_item_2");
        btn_item_2.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_num_add");
        btn_num_add.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_num_minus");
        btn_num_minus.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "OnInputVauleChanged_number");
        numberInput.onChange.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_yes_packageElementDetail");
        btn_yes_packageElementDetail.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_no_packageElementDetail");
        btn_no_packageElementDetail.onClick.Add(eventOKTemp);
    }

    public static List<GameData_shop> GetShopList(int type)
    {
        if (type == 1)
        {
            return GameDataManager.gameData_getjifenShop;
        }
        return GameDataManager.gameData_getShop;
    }

    public static string GetMoneyName(int type)
    {
        // The leading space lets the name follow a number directly, as in 120 钻石; any type other
        // than 1 gets diamonds.
        return type == 1 ? " 金币" : " 钻石";
    }

    /// <summary>
    /// Requests the role status (its reply calls RefreshRoleStatus) and fills the labels from the
    /// cached values meanwhile.
    /// </summary>
    public void SetInfo(int type)
    {
        mType = type;
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
        RefreshRoleStatus();
        // Resets to the list view in case the detail view was left open.
        HidePackageElementDetail();

        int totalElmentAmount = GetShopList(mType).Count;
        // Earlier rows of the same prefab are replaced; the rows are 105 units apart, and row i
        // shows entry i.
        GameObject[] newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, 105);
        for (int i = 0; i < totalElmentAmount; i++)
        {
            newObjs[i].GetComponent<Panel_ui_8_shopElement>().SetInfo(i, mType);
        }
    }

    public void RefreshRoleStatus()
    {
        // The currency shown matches what the open tab is paid in.
        if (mType == 0)
        {
            label_title.text = "钻石万宝楼";
            label_money.text = "拥有钻石: " + GameDataManager.gameData_getrolestatus.diamond;
        }
        else
        {
            label_title.text = "金币万宝楼";
            label_money.text = "拥有金币: " + GameDataManager.gameData_getrolestatus.points;
        }
    }

    void ClickBtn_item_1()
    {
        GameSoundManager.playTab();
        ChangeShop(0);
    }

    void ClickBtn_item_2()
    {
        GameSoundManager.playTab();
        ChangeShop(1);
    }

    void ChangeShop(int type)
    {
        // The static row flag outlives the rows, so it is cleared before the panel is destroyed.
        // Destroy waits for the end of the frame, so the new shop is still built below.
        Panel_ui_8_shopElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickShop(type);
    }

    void ClickBtn_close()
    {
        GameSoundManager.playTab();
        Panel_ui_8_shopElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    public void ShowPackageElementDetail(int index, int type)
    {
        mIndex = index;
        mType = type;
        GameData_shop item = GetShopList(mType)[mIndex];
        label_packageElementDetailUI_name.text = item.name;
        label_packageElementDetailUI_des.text = item.des;
        label_packageElementDetailUI_price.text = item.price + GetMoneyName(mType);
        // Every opening starts at quantity 1 and recomputes the total for the new item.
        SetBuyNum(1);
        packageElementDetailUI.SetActive(true);
        scroll_prefab_parent.SetActive(false);
    }

    public void HidePackageElementDetail()
    {
        packageElementDetailUI.SetActive(false);
        scroll_prefab_parent.SetActive(true);
    }

    void SetBuyNum(int num)
    {
        buyNum = num;
        label_num.text = buyNum.ToString();
        // The product is computed as long, so a large order does not wrap: a price of 50000 times
        // 50000 gives 2500000000, which is above int.MaxValue.
        label_totalPrice.text = (long)GetShopList(mType)[mIndex].price * buyNum + GetMoneyName(mType);
    }

    void ClickBtn_num_add()
    {
        GameSoundManager.playClick();
        SetBuyNum(buyNum + 1);
    }

    void ClickBtn_num_minus()
    {
        GameSoundManager.playClick();
        // At 1 the minus button only plays the click.
        if (buyNum > 1)
        {
            SetBuyNum(buyNum - 1);
        }
    }

    /// <summary>
    /// Text that fails to parse, or a count below 1, becomes 1.
    /// </summary>
    public void OnInputVauleChanged_number()
    {
        int value;
        // A failed parse leaves value at 0, which the next line turns into 1: abc and -3 both give
        // 1, while 12 gives 12.
        int.TryParse(numberInput.value, out value);
        GameSoundManager.playClick();
        SetBuyNum(value < 1 ? 1 : value);
    }

    /// <summary>
    /// The reply reloads both shops and reopens the same tab.
    /// </summary>
    void ClickBtn_yes_packageElementDetail()
    {
        GameSoundManager.playBtn();
        HidePackageElementDetail();
        // Uses the stored mIndex and buyNum from the detail view; the list must still hold that
        // index when confirm is pressed.
        int itemid = GetShopList(mType)[mIndex].id;
        if (mType == 0)
        {
            GameWWWManager.Order_buyItem(GameDataManager.GetUserId(), itemid, buyNum);
        }
        else
        {
            GameWWWManager.Order_buyItemjifen(GameDataManager.GetUserId(), itemid, buyNum);
        }
    }

    void ClickBtn_no_packageElementDetail()
    {
        GameSoundManager.playBtn();
        HidePackageElementDetail();
    }

    void ClickBtn_chongzhi()
    {
        GameSoundManager.playBtn();
        panel_chongzhi.SetActive(true);
    }

    void ClickBtn_chongzhi_num(int num)
    {
        GameSoundManager.playBtn();
        // The top-up panel stays open, so several amounts can be sent one after another.
        GameWWWManager.Order_chongzhi(GameDataManager.GetUserId(), num);
    }

    void ClickBtn_chongzhi_close()
    {
        GameSoundManager.playTab();
        panel_chongzhi.SetActive(false);
    }

    public void Res_chongchi(bool isChongzhiSuccessful)
    {
        GamePlay_Panel.ShowPopInfo(isChongzhiSuccessful ? "充值成功" : "充值失败");
    }
}
