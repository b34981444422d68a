using UnityEngine;

/// <summary>
/// One mission row showing gameData_getmissions[mIndex]. A done mission hides its submit button.
/// </summary>
public class Panel_ui_10_rewardElement : MonoBehaviour
{
    int mIndex;

    public UILabel label_title;
    public UILabel label_name;
    public UILabel label_des;
    public UILabel label_done;
    public UIButton btn_tijiao;

    Transform scrollView;
    Panel_ui_10_reward panel_ui_10_reward;

    public static bool isElementBtnClicked = false;

    private void Start()
    {
        EventDelegate eventOKTemp = new EventDelegate(this, "ClickBtn_tijiao");
        btn_tijiao.onClick.Add(eventOKTemp);

        scrollView = transform.parent;
        // Assumes the hierarchy is row → scroll view → reward panel.
        panel_ui_10_reward = transform.parent.parent.gameObject.GetComponent<Panel_ui_10_reward>();
    }

    public void SetInfo(int index)
    {
        mIndex = index;

        GameData_getmission mission = GameDataManager.gameData_getmissions[mIndex];
        label_title.text = mission.title;
        label_name.text = mission.name;
        label_des.text = mission.des;
        label_done.text = mission.done ? GameTextManager.green + "已完成" : "";
        btn_tijiao.gameObject.SetActive(!mission.done);
    }

    /// <summary>
    /// Redraws the row from the list that replaced the old one after a submit.
    /// </summary>
    public void RefreshInfo()
    {
        if (mIndex < GameDataManager.gameData_getmissions.Count)
        {
            SetInfo(mIndex);
        }
    }

    /// <summary>
    /// tijiaoItemIndex must be set before sending: the mission list reply refreshes only that row.
    /// </summary>
    void ClickBtn_tijiao()
    {
        Panel_ui_10_reward.tijiaoItemIndex = mIndex;
        panel_ui_10_reward.RefreshScrollViewPos(scrollView.localPosition, scrollView.GetComponent<UIPanel>().clipOffset);
        isElementBtnClicked = true;
        GameSoundManager.playBtn();
        GameWWWManager.Order_donemissionRes(GameDataManager.GetUserId(), GameDataManager.gameData_getmissions[mIndex].ID);
    }
}
