/*
 * Fills one shop row from the list that the type passed to SetInfo selects. When its buy or icon
 * button is pressed, it saves the scroll view's position on the parent Panel_ui_1_tiejiangpu and
 * opens that panel's detail view for the row's index and type. The static isElementBtnClicked
 * flag, shared with the panel, decides whether a rebuilt list restores the saved position.
 */
using System.Collections.Generic;
using BestHTTP.JSON;
using UnityEngine;

public class Panel_ui_1_tiejiangpuElement : MonoBehaviour
{
    int mIndex;
    int mType;

    public UITexture texture_icon;
    public UILabel label_name;
    public UILabel label_skill;
    public UILabel label_price_1;
    public UILabel label_price_2;
    public UILabel label_itemName;
    public UIButton btn_buy;
    public UIButton btn_icon;

    Transform scrollView;
    Panel_ui_1_tiejiangpu panel_ui_1_tiejiangpu;

    public static bool isElementBtnClicked = false;

    private void Start()
    {
        EventDelegate eventOKTemp = new EventDelegate(this, "ClickBtn_buy");
        btn_buy.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_buy");
        btn_icon.onClick.Add(eventOKTemp);

        // This assumes the row sits directly under the scroll view, which in turn sits directly
        // under the Panel_ui_1_tiejiangpu object.
        scrollView = transform.parent;
        panel_ui_1_tiejiangpu = transform.parent.parent.gameObject.GetComponent<Panel_ui_1_tiejiangpu>();
    }

    public void SetInfo(int index, int type)
    {
        mIndex = index;
        mType = type;

        List<GameData_zbshop> gameData_zbshop = new List<GameData_zbshop>();
        // type must be 0 or 1. Any other value leaves the list empty, and indexing it below
        // throws.
        if (mType == 0)
        {
            gameData_zbshop = GameDataManager.gameData_getzbshop;
            label_price_1.text = "钻石:";
        }
        else if (mType == 1)
        {
            gameData_zbshop = GameDataManager.gameData_getjifenzbShop;
            label_price_1.text = "金币:";
        }

        label_name.text = gameData_zbshop[mIndex].name;
        label_skill.text = GameTextManager.green + gameData_zbshop[mIndex].pingfen;
        label_price_2.text = gameData_zbshop[mIndex].price.ToString();

        var rateColor = GameDataManager.GetZhuangbeiColor(GameDataManager.GetZhuangbeiRate(gameData_zbshop[mIndex].skillStr));
        label_itemName.text = rateColor + gameData_zbshop[mIndex].name;
    }

    void ClickBtn_buy()
    {
        // The position is saved and the flag set before the detail view opens, so a later rebuild
        // of the list can scroll back to this row.
        panel_ui_1_tiejiangpu.RefreshScrollViewPos(scrollView.localPosition, scrollView.GetComponent<UIPanel>().clipOffset);
        isElementBtnClicked = true;
        GameSoundManager.playBtn();
        transform.parent.parent.gameObject.GetComponent<Panel_ui_1_tiejiangpu>().ShowPackageElementDetail(mIndex, mType);
    }
}
