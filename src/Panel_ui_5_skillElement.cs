/*
 * Displays one skill from gameData_getSkills as a row in the skill panel's scroll list and
 * forwards its equip button to Panel_ui_5_skill. Before forwarding, it saves the scroll view's
 * position and sets the static isElementBtnClicked, so the panel restores that position when it
 * rebuilds its list.
 */
using UnityEngine;

public class Panel_ui_5_skillElement : MonoBehaviour {
	private int mIndex;
	private int mType;
	public UITexture texture_icon;
	public UILabel label_name;
	public UILabel label_icon_name;
	public UILabel label_level;
	public UILabel label_addAttack;
	public UILabel label_des;
	public UIButton btn_zhuangpei;

	private Transform scrollView;
	private Panel_ui_5_skill panel_ui_5_skill_script;
	public static bool isElementBtnClicked;

	void Start () {
		EventDelegate onClickDelegate1 = new EventDelegate (this, "ClickBtn_zhuangpei");
		btn_zhuangpei.onClick.Add(onClickDelegate1);

		// Assumes the row's parent is the scroll view and its grandparent carries
		// Panel_ui_5_skill; both are looked up once here.
		scrollView = this.transform.parent;
		panel_ui_5_skill_script = transform.parent.parent.gameObject.GetComponent<Panel_ui_5_skill> ();
	}
	public void SetInfo(int i,int type){
		mIndex = i;
		mType = type;
		// label_name is blanked; the skill name is shown in label_icon_name.
		label_name.text = "";
		label_icon_name.text = GameDataManager.gameData_getSkills [i].name;
		label_level.text = GameDataManager.gameData_getSkills [i].lv + "级开放";
		label_addAttack.text = "攻击力附加" + GameDataManager.gameData_getSkills [i].addAttack;
		label_des.text = GameDataManager.gameData_getSkills [i].des;
	}

	void ClickBtn_zhuangpei(){
		panel_ui_5_skill_script.RefreshScrollViewPos (scrollView.localPosition, scrollView.GetComponent<UIPanel> ().clipOffset);
		isElementBtnClicked = true;
		GameSoundManager.playBtn ();
		transform.parent.parent.gameObject.GetComponent<Panel_ui_5_skill>().ClickBtn_chosenSkill(mIndex);
	}
}
