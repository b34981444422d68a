/*
 * Shows the mail list as a scroll view of Panel_ui_15_mailElement rows, plus a small team-invite
 * dialog. SetInfo builds one row per entry in GameDataManager.gameData_getmails. When a row's
 * button was clicked before the rebuild, the saved scroll position and clip offset are restored so
 * the list keeps its place. The invite dialog swaps places with the scroll view and sends
 * Order_zudui with the typed name, while the quit button sends Order_quitteam.
 */
using UnityEngine;

public class Panel_ui_15_mail : MonoBehaviour
{
	Panel_ui_15_mailElement[] elementScripts;

	int totalElmentAmount;

	GameObject[] newObjs;

	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;

	public UIButton btn_close;
	public static int mailItemIndex;
	public GameObject scrollViewUI;
	/// <summary>
	/// Static, so a row click can store the position and a later rebuild, even in a new panel
	/// instance, can restore it.
	/// </summary>
	static Vector3 scrollView_pos;
	static Vector2 scrollView_clipOffset;

	public GameObject obj_createTeam;
	public UIButton btn_createTeam;
	public UIButton btn_quitTeam;
	public UIButton btn_createTeam_close;
	public UIButton btn_createTeam_yes;
	public UIButton btn_createTeam_no;

	public UIInput nameInput;
	string nameInputStr;
	public UILabel label_nameInput;

	// Use this for initialization
	void Start()
	{
		//关闭按钮
		EventDelegate ed = new EventDelegate(this, "ClickBtn_close");
		btn_close.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_createTeam");
		btn_createTeam.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_quitTeam");
		btn_quitTeam.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_createTeam_close");
		btn_createTeam_close.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_createTeam_yes");
		btn_createTeam_yes.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_createTeam_no");
		btn_createTeam_no.onClick.Add(ed);

		nameInputStr = "";
		label_nameInput.text = nameInputStr;
	}

	void OnEnable()
	{
		// Rows already built re-read their mail data each time the panel is re-enabled.
		if (elementScripts != null)
		{
			for (int i = 0; i < elementScripts.Length; i++)
			{
				elementScripts[i].SetInfo(i);
			}
		}
	}

	//关闭按钮
	private void ClickBtn_close()
	{
		// Clearing the flag means the next list opens at its default scroll position.
		Panel_ui_15_mailElement.isElementBtnClicked = false;

		Destroy(this.gameObject);

		// -1 marks no panel as current before switching to the battle panel.
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
	}
	private void ClickBtn_createTeam()
	{
		obj_createTeam.gameObject.SetActive(true);
		scrollViewUI.gameObject.SetActive(false);
	}
	private void ClickBtn_createTeam_close()
	{
		nameInputStr = "";
		label_nameInput.text = nameInputStr;

		obj_createTeam.gameObject.SetActive(false);
		scrollViewUI.gameObject.SetActive(true);
	}
	private void ClickBtn_createTeam_yes()
	{
		// An empty name keeps the dialog open and only shows a popup.
		if (nameInputStr == null || nameInputStr == "")
		{
			GamePlay_Panel.ShowPopInfo("邀请玩家的名字不能为空白");
			return;
		}
		//做邀请好友函数
		GameWWWManager.Order_zudui(GameDataManager.GetUserId(), nameInputStr);

		obj_createTeam.gameObject.SetActive(false);
		scrollViewUI.gameObject.SetActive(true);
	}
	private void ClickBtn_createTeam_no()
	{
		nameInputStr = "";
		label_nameInput.text = nameInputStr;

		obj_createTeam.gameObject.SetActive(false);
		scrollViewUI.gameObject.SetActive(true);
	}
	private void ClickBtn_quitTeam()
	{
		//做退出队伍函数
		GameWWWManager.Order_quitteam(GameDataManager.GetUserId());
	}


	//刷新UI
	public void RefreshRoleStatus()
	{

	}
	//设置信息
	public void SetInfo()
	{
		SetScrollViewElements();
	}

	//设置ScrollView里面的元素
	private void SetScrollViewElements()
	{
		totalElmentAmount = GameDataManager.gameData_getmails.Count;
		int height = 85;
		// This allocation is replaced by the array that UIRootManager returns: one object per
		// mail, laid out 85 units apart.
		newObjs = new GameObject[totalElmentAmount];
		newObjs = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent, this.gameObject, totalElmentAmount, height);

		elementScripts = new Panel_ui_15_mailElement[totalElmentAmount];
		for (int i = 0; i < totalElmentAmount; i++)
		{
			elementScripts[i] = newObjs[i].GetComponent<Panel_ui_15_mailElement>();
			elementScripts[i].SetInfo(i);
		}

		// The scroll position is restored only when the rebuild follows a row's accept or decline.
		if (Panel_ui_15_mailElement.isElementBtnClicked)
		{
			SetScrollViewPos();
		}
	}

	//刷新ScrollView里面的元素
	public void RefreshScrollViewElements()
	{
		GameSoundManager.playReward1();
	}

	/// <summary>
	/// Called by a row before it sends its request, so the position survives the list being
	/// rebuilt.
	/// </summary>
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
	//设置邀请人的名字
	public void OnInputVauleChanged_name()
	{
		GameSoundManager.playClick();
		// The typed value is copied to the label and kept for the invite request.
		nameInputStr = nameInput.value;
		label_nameInput.text = nameInputStr;
	}
}
