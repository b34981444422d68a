/*
 * Shows a scrollable list with one row per entry of GameDataManager.gameData_getmissions, and can
 * restore the list's scroll position after a rebuild. SetInfo builds the rows through
 * UIRootManager and fills each row by its index. The saved position lives in static fields, so it
 * outlives a destroyed panel, and it is applied only while
 * Panel_ui_10_rewardElement.isElementBtnClicked is true.
 */
using BestHTTP.JSON;
using UnityEngine;

public class Panel_ui_10_reward : MonoBehaviour
{
    Panel_ui_10_rewardElement[] elementScripts;
    int totalElmentAmount = 0;
    GameObject[] newObjs;
    public GameObject scroll_prefab;
    public GameObject scroll_prefab_parent;

    public UIButton btn_close;

    /// <summary>
    /// This static index names the row that RefreshScrollViewElements refreshes. It must be a valid
    /// row index when that method runs.
    /// </summary>
    public static int tijiaoItemIndex;

    public GameObject scrollViewUI;

    static Vector3 scrollView_pos;
    static Vector2 scrollView_clipOffset;

    public UILabel label_title;

    void Start()
    {
        EventDelegate eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);
    }

    /// <summary>
    /// Existing rows are refilled each time the panel is re-enabled. Before the first SetInfo the
    /// array is null and nothing happens.
    /// </summary>
    private void OnEnable()
    {
        if (elementScripts != null)
        {
            for (int i = 0; i < elementScripts.Length; i++)
            {
                elementScripts[i].SetInfo(i);
            }
        }
    }

    void ClickBtn_close()
    {
        // Clearing the flag means the next list built starts at its default scroll position
        // instead of the saved one.
        Panel_ui_10_rewardElement.isElementBtnClicked = false;
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    public void RefreshRoleStatus()
    {

    }

    public void SetInfo()
    {
        SetScrollViewElements();
    }

    void SetScrollViewElements()
    {
        label_title.text = "任务";

        totalElmentAmount = GameDataManager.gameData_getmissions.Count;

        int elementHeight = 85;
        newObjs = new GameObject[totalElmentAmount];
        // The row count comes from the mission list at call time. The returned array must hold
        // that many objects, each carrying a Panel_ui_10_rewardElement.
        newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, elementHeight);

        elementScripts = new Panel_ui_10_rewardElement[totalElmentAmount];
        for (int i = 0; i < totalElmentAmount; i++)
        {
            elementScripts[i] = newObjs[i].GetComponent<Panel_ui_10_rewardElement>();
            elementScripts[i].SetInfo(i);
        }
        if (Panel_ui_10_rewardElement.isElementBtnClicked == true)
        {
            SetScrollViewPos();
        }
    }

    public void RefreshScrollViewElements()
    {
        GameSoundManager.playReward1();
        elementScripts[tijiaoItemIndex].RefreshInfo();
    }

    public void RefreshScrollViewPos(Vector3 pos, Vector2 clipOffset)
    {
        scrollView_pos = pos;
        scrollView_clipOffset = clipOffset;
    }

    public void SetScrollViewPos()
    {
        scrollViewUI.transform.localPosition = scrollView_pos;
        scrollViewUI.GetComponent<UIPanel>().clipOffset = scrollView_clipOffset;
    }
}
