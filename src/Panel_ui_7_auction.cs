/*
 * Shows one of two market lists, chosen by mType, together with a detail view and a top-up panel.
 * SetInfo fills the rows, and each row's button calls ShowPackageElementDetail with its index and
 * mode. The confirm button then sends a buy or take-down order for that listing. The tab buttons
 * and close rebuild the panel through GamePlay_Panel. GetMarketList is static, so the rows read
 * the same list as this panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Market. mType 0 lists every listing (gameData_getmarket_total) for sale, 1 the player's own
/// listings (gameData_getmarket_me), which can be taken down. Prices are in gold (points).
/// </summary>
public class Panel_ui_7_auction : MonoBehaviour
{
    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton btn_item_1;
    public UIButton btn_item_2;
    public UIButton btn_close;
    /// <summary>
    /// Index and mode of the listing in the detail view. SetInfo and ShowPackageElementDetail set
    /// them, and they are read when the order is confirmed.
    /// </summary>
    int mIndex;
    int mType;

    public UILabel label_title;
    public UILabel label_money;

    public GameObject packageElementDetailUI;
    public UILabel label_packageElementDetailUI_name;
    public UILabel label_packageElementDetailUI_des;
    public UILabel label_packageElementDetailUI_num;
    public UILabel label_packageElementDetailUI_price;
    public UIButton btn_yes_packageElementDetail;
    public UIButton btn_no_packageElementDetail;

    public UIButton btn_chongzhi;
    public GameObject panel_chongzhi;
    public UIButton[] btn_chongzhi_num;
    public UIButton btn_chongzhi_close;
    /// <summary>
    /// Top-up amounts, matched by position to btn_chongzhi_num, which may hold at most four
    /// buttons.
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
            // Copied per iteration so each lambda captures its own amount; capturing i would give
            // every button the value i has after the loop.
            int num = chongzhiNum[i];
            btn_chongzhi_num[i].onClick.Add(new EventDelegate(() => ClickBtn_chongzhi_num(num)));
        }
        eventOKTemp = new EventDelegate(this, "ClickBtn_item_1");
        btn_item_1.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_item_2");
        btn_item_2.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_yes_packageElementDetail");
        btn_yes_packageElementDetail.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_no_packageElementDetail");
        btn_no_packageElementDetail.onClick.Add(eventOKTemp);
    }

    public static List<GameData_market> GetMarketList(int type)
    {
        // Any type other than 1 falls back to the full market list.
        if (type == 1)
        {
            return GameDataManager.gameData_getmarket_me;
        }
        return GameDataManager.gameData_getmarket_total;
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
        // Resets to the list view in case a detail view was left open.
        HidePackageElementDetail();

        int totalElmentAmount = GetMarketList(mType).Count;
        // Earlier rows from the same prefab are destroyed and the new rows are placed 105 units
        // apart; row i shows entry i of the list.
        GameObject[] newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, 105);
        for (int i = 0; i < totalElmentAmount; i++)
        {
            newObjs[i].GetComponent<Panel_ui_7_auctionElement>().SetInfo(i, mType);
        }
    }

    public void RefreshRoleStatus()
    {
        // The title follows mType, while the money line always shows gold.
        label_title.text = mType == 0 ? "坊市" : "我的上架";
        label_money.text = "拥有金币: " + GameDataManager.gameData_getrolestatus.points;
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
        // The static row flag outlives the rows, so it is cleared before this panel goes away.
        Panel_ui_7_auctionElement.isElementBtnClicked = false;
        Destroy(gameObject);
        // Destroy is deferred to the end of the frame, so this call still runs and builds the
        // panel for the other tab.
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickAuction(type);
    }

    void ClickBtn_close()
    {
        GameSoundManager.playTab();
        Panel_ui_7_auctionElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    public void ShowPackageElementDetail(int index, int type)
    {
        mIndex = index;
        mType = type;
        GameData_market market = GetMarketList(mType)[mIndex];
        label_packageElementDetailUI_name.text = market.name;
        label_packageElementDetailUI_des.text = market.des;
        label_packageElementDetailUI_num.text = "数量: " + market.num;
        label_packageElementDetailUI_price.text = "单价: " + market.price + "  总价: " + market.totalPrice;
        packageElementDetailUI.SetActive(true);
        // The list is hidden while the detail view shows, and HidePackageElementDetail reverses
        // both.
        scroll_prefab_parent.SetActive(false);
    }

    public void HidePackageElementDetail()
    {
        packageElementDetailUI.SetActive(false);
        scroll_prefab_parent.SetActive(true);
    }

    /// <summary>
    /// Mode 0 buys the listing, mode 1 takes the player's own listing down. The replies reload the
    /// market and reopen it in the same mode.
    /// </summary>
    void ClickBtn_yes_packageElementDetail()
    {
        GameSoundManager.playBtn();
        HidePackageElementDetail();
        // The id is read at confirm time from the list as it then stands, using the stored mIndex;
        // the list must still hold that index.
        int marketid = GetMarketList(mType)[mIndex].mId;
        if (mType == 0)
        {
            GameWWWManager.Order_buymarket(GameDataManager.GetUserId(), marketid);
        }
        else
        {
            GameWWWManager.Order_xiajia(GameDataManager.GetUserId(), marketid);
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
