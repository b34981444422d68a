/*
 * Shows one mail row: the mail's description and, for mails that need an answer, accept and
 * decline buttons that send Order_donemails with confirm 1 or 0. Before sending, a click stores
 * the parent scroll view's position in Panel_ui_15_mail and sets isElementBtnClicked, so the
 * rebuilt list reopens at the same place.
 */
using UnityEngine;

public class Panel_ui_15_mailElement : MonoBehaviour
{
	int mIndex;
	int mType;

	public UILabel label_des_1;
	public UILabel label_des_2;
	public UIButton btn_yes;
	public UIButton btn_no;

	Transform scrollView;
	Panel_ui_15_mail panel_ui_15_mail_script;
	public static bool isElementBtnClicked;

	// Use this for initialization
	void Start()
	{
		EventDelegate ed = new EventDelegate(this, "ClickBtn_yes");
		btn_yes.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_no");
		btn_no.onClick.Add(ed);

		// Expects the row's parent to be the scroll view and its grandparent to hold
		// Panel_ui_15_mail.
		scrollView = transform.parent;
		panel_ui_15_mail_script = transform.parent.parent.gameObject.GetComponent<Panel_ui_15_mail>();
	}



	//设置信息
	public void SetInfo(int index)
	{
		mIndex = index;

		label_des_1.text = GameDataManager.gameData_getmails[mIndex].des;
		label_des_2.text = GameDataManager.gameData_getmails[mIndex].des;
		// leibie 0 is an info-only mail, shown with no buttons and the second label; any other
		// value shows the buttons with the first label.
		if (GameDataManager.gameData_getmails[mIndex].leibie == 0)
		{
			btn_yes.gameObject.SetActive(false);
			btn_no.gameObject.SetActive(false);

			label_des_1.gameObject.SetActive(false);
			label_des_2.gameObject.SetActive(true);
		}
		else
		{
			btn_yes.gameObject.SetActive(true);
			btn_no.gameObject.SetActive(true);

			label_des_1.gameObject.SetActive(true);
			label_des_2.gameObject.SetActive(false);
		}
	}

	private void ClickBtn_yes()
	{
		GameSoundManager.playBtn();
		panel_ui_15_mail_script.RefreshScrollViewPos(scrollView.localPosition, scrollView.GetComponent<UIPanel>().clipOffset);
		isElementBtnClicked = true;

		// Records which row was answered in the panel's static field.
		Panel_ui_15_mail.mailItemIndex = mIndex;

		// confirm 1 accepts the mail and 0 declines it; both send the same request with the
		// mail's ID.
		int confirm = 1;
		int ID = GameDataManager.gameData_getmails[mIndex].ID;

		GameWWWManager.Order_donemails(GameDataManager.GetUserId(), ID, confirm);
	}
	private void ClickBtn_no()
	{
		GameSoundManager.playBtn();
		panel_ui_15_mail_script.RefreshScrollViewPos(scrollView.localPosition, scrollView.GetComponent<UIPanel>().clipOffset);
		isElementBtnClicked = true;

		Panel_ui_15_mail.mailItemIndex = mIndex;

		int confirm = 0;
		int ID = GameDataManager.gameData_getmails[mIndex].ID;

		GameWWWManager.Order_donemails(GameDataManager.GetUserId(), ID, confirm);
	}
}
