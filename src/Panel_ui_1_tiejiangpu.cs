/*
 * Runs a two-mode shop. Type 0 lists GameDataManager.gameData_getzbshop and shows the diamond
 * balance; type 1 lists gameData_getjifenzbShop and shows the points balance. Every list lookup,
 * detail view and purchase picks its data source from mType. SetInfo sets the mode, fills the
 * title and balance and builds one row per item. A row click calls ShowPackageElementDetail, which
 * hides the list and shows level, price, grade and colored skill lines, and the yes button sends
 * the buy order for the item at mIndex. Switching tabs destroys this panel and asks GamePlay_Panel
 * for a new one.
 */
using BestHTTP.JSON;
using UnityEngine;

public class Panel_ui_1_tiejiangpu : MonoBehaviour
{
    Panel_ui_1_tiejiangpuElement[] elementScripts;
    int totalElmentAmount = 0;
    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton[] btn_item;
    public UIButton btn_close;
    /// <summary>
    /// mIndex is the item shown in the detail view and used by the buy order. mType selects the
    /// list for every lookup. Only 0 and 1 have branches; any other value leaves labels and the row
    /// count as they were.
    /// </summary>
    int mIndex;
    int mType;

    public GameObject item_Info_Panel;
    public UILabel label_title;
    public UILabel label_money;
    public UIButton btn_close_packageElementDetail;
    public UIButton btn_yes_packageElementDetail;
    public UIButton btn_no_packageElementDetail;
    public UITexture texture_packageElementDetailUI_icon;
    public UILabel label_packageElementDetailUI_iconName;
    public UILabel label_packageElementDetailUI_name;
    public UILabel label_packageElementDetailUI_rate;
    public UILabel label_packageElementDetailUI_needLevel;
    public UILabel label_packageElementDetailUI_price;
    public UILabel[] label_packageElementDetailUI_skill;
    public GameObject packageElementDetailUI;
    public GameObject scrollViewUI;

    /// <summary>
    /// These are static, so a position saved from a row click survives destroying and recreating
    /// this panel. It is restored only while Panel_ui_1_tiejiangpuElement.isElementBtnClicked is
    /// true.
    /// </summary>
    static Vector3 scrollView_pos;
    static Vector2 scrollView_clipOffset;

    public UIButton btn_chongzhi;
    public GameObject panel_chongzhi;
    public UIButton btn_chongzhi_1;
    public UIButton btn_chongzhi_2;
    public UIButton btn_chongzhi_3;
    public UIButton btn_chongzhi_4;
    public UIButton btn_chongzhi_close;

    private void Start()
    {
        EventDelegate eventOKTemp;

        // Button i is wired by method name to ClickBtn_item_(i+1), so btn_item[0] calls
        // ClickBtn_item_1, which opens type 0. Renaming those methods breaks the wiring, because
        // the lookup uses the name string.
        for (int i = 0; i < btn_item.Length; i++)
        {
            int j = i;
            j += 1;
            eventOKTemp = new EventDelegate(this, "ClickBtn_item_" + j);
            btn_item[i].onClick.Add(eventOKTemp);
        }

        eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_close_packageElementDetail");
        btn_close_packageElementDetail.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_yes_packageElementDetail");
        btn_yes_packageElementDetail.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_no_packageElementDetail");
        btn_no_packageElementDetail.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi");
        btn_chongzhi.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_1");
        btn_chongzhi_1.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_2");
        btn_chongzhi_2.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_3");
        btn_chongzhi_3.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_4");
        btn_chongzhi_4.onClick.Add(eventOKTemp);

        eventOKTemp = new EventDelegate(this, "ClickBtn_chongzhi_close");
        btn_chongzhi_close.onClick.Add(eventOKTemp);
    }

    /// <summary>
    /// Rows are refilled with the current mType each time the panel is re-enabled. Before the first
    /// SetInfo the array is null and nothing runs.
    /// </summary>
    private void OnEnable()
    {
        if (elementScripts != null)
        {
            for (int i = 0; i < elementScripts.Length; i++)
            {
                elementScripts[i].SetInfo(i, mType);
            }
        }
    }

    public void SetInfo(int type)
    {
        mType = type;
        // The request is sent here, but the balance below reads whatever role status is already
        // cached. RefreshRoleStatus writes the same two labels again from those fields.
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());

        if (mType == 0)
        {
            label_title.text = "钻石铁匠铺";
            label_money.text = "拥有钻石: " + GameDataManager.gameData_getrolestatus.diamond;
        }
        else if (mType == 1)
        {
            label_title.text = "金币铁匠铺";
            label_money.text = "拥有金币: " + GameDataManager.gameData_getrolestatus.points;
        }

        SetScrollViewElements();
    }

    void SetScrollViewElements()
    {
        if (mType == 0)
        {
            // The row count is taken from whichever list mType selects. If mType is neither 0 nor
            // 1, the previous totalElmentAmount is reused.
            totalElmentAmount = GameDataManager.gameData_getzbshop.Count;
        }
        else if (mType == 1)
        {
            totalElmentAmount = GameDataManager.gameData_getjifenzbShop.Count;
        }
        int elementHeight = 105;

        GameObject[] newObjs = new GameObject[totalElmentAmount];

        // The returned array replaces the one allocated above. It must contain totalElmentAmount
        // objects, each carrying a Panel_ui_1_tiejiangpuElement.
        newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, elementHeight);

        elementScripts = new Panel_ui_1_tiejiangpuElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++)
        {
            elementScripts[i] = newObjs[i].GetComponent<Panel_ui_1_tiejiangpuElement>();
            elementScripts[i].SetInfo(i, mType);
        }
        // The saved position is applied only if a row button was clicked since the flag was last
        // cleared, so the list reopens where it was left.
        if (Panel_ui_1_tiejiangpuElement.isElementBtnClicked == true)
        {
            SetScrollViewPos();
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

    void ClickBtn_item_3()
    {
        GameSoundManager.playTab();
        ChangeShop(2);
    }

    /// <summary>
    /// The flag is cleared before the panel destroys itself, so the fresh panel that GamePlay_Panel
    /// builds for the new type does not jump to this list's saved position.
    /// </summary>
    void ChangeShop(int type)
    {
        mType = type;
        Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickTiejiangpu(mType);
    }

    /// <summary>
    /// This does the same flag reset and self-destroy as a tab switch, then resets currentIndex to
    /// -1 and opens the battle view. Destroy is deferred to the end of the frame, so the lines
    /// after it still run.
    /// </summary>
    void ClickBtn_close()
    {
        GameSoundManager.playTab();
        Panel_ui_1_tiejiangpuElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    void ClickBtn_close_packageElementDetail()
    {
        // Only this close button blanks the icon name; the yes and no buttons leave it as it was.
        label_packageElementDetailUI_iconName.text = "";
        GameSoundManager.playTab();
        HidePackageElementDetail();
    }

    void ClickBtn_yes_packageElementDetail()
    {
        GameSoundManager.playBtn();
        HidePackageElementDetail();
        // The order uses mIndex and mType as last set by ShowPackageElementDetail, and sends that
        // list entry's zbbagid.
        if (mType == 0)
        {
            GameWWWManager.Order_buyzb(GameDataManager.GetUserId(), GameDataManager.gameData_getzbshop[mIndex].zbbagid);
        }
        else if (mType == 1)
        {
            GameWWWManager.Order_buyzbjifen(GameDataManager.GetUserId(), GameDataManager.gameData_getjifenzbShop[mIndex].zbbagid);
        }
    }

    void ClickBtn_no_packageElementDetail()
    {
        GameSoundManager.playBtn();
        HidePackageElementDetail();
    }

    /// <summary>
    /// The list and the detail view are exclusive: showing one hides the other, and
    /// HidePackageElementDetail reverses both. index must be valid for the list that type selects.
    /// type also overwrites mType for later lookups and for the buy order.
    /// </summary>
    public void ShowPackageElementDetail(int index, int type)
    {
        packageElementDetailUI.SetActive(true);
        scrollViewUI.SetActive(false);
        mIndex = index;
        mType = type;
        if (mType == 0)
        {
            label_packageElementDetailUI_needLevel.text = GameDataManager.gameData_getzbshop[mIndex].needlv.ToString();
            label_packageElementDetailUI_price.text = GameDataManager.gameData_getzbshop[mIndex].price.ToString() + " 钻石";

            // The skill strings yield a grade index. GetZhuangbeiColor turns it into a color
            // prefix, and the same index picks the grade name from GameTextManager.gearRateName,
            // so it must lie inside that array.
            int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbshop[mIndex].skillStr);
            var zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
            label_packageElementDetailUI_rate.text = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
            string gearRateName = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
            label_packageElementDetailUI_name.text = gearRateName + " " + zhuangbeiColor + GameDataManager.gameData_getzbshop[mIndex].name;
            label_packageElementDetailUI_iconName.text = GameDataManager.gameData_getzbshop[mIndex].name;

            // Every skill label is cleared first, so lines from a previously shown item with more
            // skills do not remain.
            for (int l = 0; l < label_packageElementDetailUI_skill.Length; l++)
            {
                label_packageElementDetailUI_skill[l].text = "";
            }
            // indexCount packs non-empty skills into consecutive labels. If only slots 0, 3 and 12
            // are non-empty, labels 0, 1 and 2 get white, yellow and orange text. The label array
            // must be at least as long as the number of non-empty entries.
            int indexCount = 0;
            for (int k = 0; k < GameDataManager.gameData_getzbshop[mIndex].skillStr.Length; k++)
            {
                if (GameDataManager.gameData_getzbshop[mIndex].skillStr[k] != "")
                {
                    string colorStr = "";
                    // Slot colors: 0 and 1 white, 2 to 6 yellow, 7 to 11 red, 12 orange. Any slot
                    // above 12 gets no color prefix.
                    if (k >= 0 && k < 2)
                    {
                        colorStr = GameTextManager.white;
                    }
                    else if (k >= 2 && k < 7)
                    {
                        colorStr = GameTextManager.yellow;
                    }
                    else if (k >= 7 && k < 12)
                    {
                        colorStr = GameTextManager.red;
                    }
                    else if (k == 12)
                    {
                        colorStr = GameTextManager.orange;
                    }
                    label_packageElementDetailUI_skill[indexCount].text = GameTextManager.white;
                    label_packageElementDetailUI_skill[indexCount].text = colorStr + GameDataManager.gameData_getzbshop[mIndex].skillStr[k] + GameTextManager.white;
                    indexCount++;
                }
            }
        }
        else if (mType == 1)
        {
            // These are the same steps as the type 0 branch, but reading gameData_getjifenzbShop
            // and using the points suffix on the price.
            label_packageElementDetailUI_needLevel.text = GameDataManager.gameData_getjifenzbShop[mIndex].needlv.ToString();
            label_packageElementDetailUI_price.text = GameDataManager.gameData_getjifenzbShop[mIndex].price.ToString() + " 金币";

            int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getjifenzbShop[mIndex].skillStr);
            var zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
            label_packageElementDetailUI_rate.text = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
            string gearRateName = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
            label_packageElementDetailUI_name.text = gearRateName + " " + zhuangbeiColor + GameDataManager.gameData_getjifenzbShop[mIndex].name;
            label_packageElementDetailUI_iconName.text = GameDataManager.gameData_getjifenzbShop[mIndex].name;

            int indexCount;
            for (int j = 0; j < label_packageElementDetailUI_skill.Length; j++)
            {
                label_packageElementDetailUI_skill[j].text = "";
            }
            indexCount = 0;
            for (int k = 0; k < GameDataManager.gameData_getjifenzbShop[mIndex].skillStr.Length; k++)
            {
                if (GameDataManager.gameData_getjifenzbShop[mIndex].skillStr[k] != "")
                {
                    string colorStr = "";
                    if (k >= 0 && k < 2)
                    {
                        colorStr = GameTextManager.white;
                    }
                    else if (k >= 2 && k < 7)
                    {
                        colorStr = GameTextManager.yellow;
                    }
                    else if (k >= 7 && k < 12)
                    {
                        colorStr = GameTextManager.red;
                    }
                    else if (k == 12)
                    {
                        colorStr = GameTextManager.orange;
                    }
                    label_packageElementDetailUI_skill[indexCount].text = colorStr + GameDataManager.gameData_getjifenzbShop[mIndex].skillStr[k];
                    indexCount++;
                }
            }
        }
    }

    public void HidePackageElementDetail()
    {
        packageElementDetailUI.SetActive(false);
        scrollViewUI.SetActive(true);
    }

    void ClickBtn_chongzhi()
    {
        GameSoundManager.playBtn();
        panel_chongzhi.SetActive(true);
    }

    /// <summary>
    /// The four top-up buttons send the same request with fixed second arguments of 1000, 100, 50
    /// and 10. None of them updates the balance labels here.
    /// </summary>
    void ClickBtn_chongzhi_1()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chongzhi(GameDataManager.GetUserId(), 1000);
    }

    void ClickBtn_chongzhi_2()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chongzhi(GameDataManager.GetUserId(), 100);
    }

    void ClickBtn_chongzhi_3()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chongzhi(GameDataManager.GetUserId(), 50);
    }

    void ClickBtn_chongzhi_4()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chongzhi(GameDataManager.GetUserId(), 10);
    }

    void ClickBtn_chongzhi_close()
    {
        GameSoundManager.playTab();
        panel_chongzhi.SetActive(false);
    }

    /// <summary>
    /// This only shows a popup for the outcome and leaves the balance labels untouched.
    /// </summary>
    public void Res_chongchi(bool isChongzhiSuccessful)
    {
        if (isChongzhiSuccessful == true)
        {
            GamePlay_Panel.ShowPopInfo("充值成功");
        }
        else
        {
            GamePlay_Panel.ShowPopInfo("充值失败");
        }
    }

    /// <summary>
    /// Title and balance are rewritten for the current mType from the cached role status, without
    /// rebuilding any rows.
    /// </summary>
    public void RefreshRoleStatus()
    {
        if (mType == 0)
        {
            label_title.text = "钻石铁匠铺";
            label_money.text = "拥有钻石: " + GameDataManager.gameData_getrolestatus.diamond;
        }
        else if (mType == 1)
        {
            label_title.text = "金币铁匠铺";
            label_money.text = "拥有金币: " + GameDataManager.gameData_getrolestatus.points;
        }
    }

    /// <summary>
    /// This only stores into the static fields; nothing moves until SetScrollViewPos applies them.
    /// </summary>
    public void RefreshScrollViewPos(Vector3 pos, Vector2 clipOffset)
    {
        scrollView_pos = pos;
        scrollView_clipOffset = clipOffset;
    }

    /// <summary>
    /// Both saved values are written back onto scrollViewUI, which must carry a UIPanel.
    /// </summary>
    public void SetScrollViewPos()
    {
        scrollViewUI.transform.localPosition = scrollView_pos;
        scrollViewUI.GetComponent<UIPanel>().clipOffset = scrollView_clipOffset;
    }
}
