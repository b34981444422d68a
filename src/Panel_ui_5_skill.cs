/*
 * Builds a scroll list of every skill in GameDataManager.gameData_getSkills and lets the player
 * fill or clear four equip slots. RefreshSkillBtnInfo rebuilds the static chosenIndex from each
 * skill's use flag. Slot edits are not drawn locally; they are sent to the server by
 * SendSkillOrder, and RefreshSkillUI redraws the slots from that flag. Skill rows call back into
 * ClickBtn_chosenSkill and RefreshScrollViewPos, and the saved scroll position is restored when
 * the list is rebuilt after a row's button was clicked. Closing or switching skill type destroys
 * the panel and hands control to GamePlay_Panel.
 */
using UnityEngine;

/// <summary>
/// Skill panel with four equip slots; chosenIndex holds indexes into gameData_getSkills, and -1 marks
/// an empty slot.
/// </summary>
public class Panel_ui_5_skill : MonoBehaviour {
	private Panel_ui_5_skillElement[] elementScripts;
	private int totalElmentAmount;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;

	public UIButton btn_zhuDongSkill;
	public UIButton btn_beiDongSkill;
	public UIButton btn_close;
	public UILabel[] label_chosenSkill;
	public UIButton[] btn_removeSkill;
	private int mType;

	public UIButton btn_close_packageElementDetail;
	public GameObject scrollViewUI;
	/// <summary>
	/// These are static so the scroll position saved by a row outlives this panel instance and can
	/// be reapplied by the next one.
	/// </summary>
	private static Vector3 scrollView_pos;
	private static Vector2 scrollView_clipOffset;

	/// <summary>
	/// Slot i matches label_chosenSkill[i] and btn_removeSkill[i]; being static, the array is
	/// shared across panel instances until RefreshSkillBtnInfo replaces it.
	/// </summary>
	private static int[] chosenIndex;
	public GameObject obj_chosenSkill_detail_warning;

	void Start () {
		EventDelegate onClickDelegate1 = new EventDelegate (this, "ClickBtn_zhuDongSkill");
		btn_zhuDongSkill.onClick.Add(onClickDelegate1);
		EventDelegate onClickDelegate2 = new EventDelegate (this, "ClickBtn_beiDongSkill");
		btn_beiDongSkill.onClick.Add(onClickDelegate2);

		// The inspector value is replaced by a lookup through the child names, so the panel needs
		// a child Info_1_Sprite that contains Close_Button.
		btn_close = transform.Find ("Info_1_Sprite").Find ("Close_Button").GetComponent<UIButton>();
		EventDelegate onClickDelegate3 = new EventDelegate (this, "ClickBtn_close");
		btn_close.onClick.Add(onClickDelegate3);

		EventDelegate onClickDelegate4 = new EventDelegate (this, "ClickBtn_removeSkill_1");
		btn_removeSkill[0].onClick.Add(onClickDelegate4);
		EventDelegate onClickDelegate5 = new EventDelegate (this, "ClickBtn_removeSkill_2");
		btn_removeSkill[1].onClick.Add(onClickDelegate5);
		EventDelegate onClickDelegate6 = new EventDelegate (this, "ClickBtn_removeSkill_3");
		btn_removeSkill[2].onClick.Add(onClickDelegate6);
		EventDelegate onClickDelegate7 = new EventDelegate (this, "ClickBtn_removeSkill_4");
		btn_removeSkill[3].onClick.Add(onClickDelegate7);

		EventDelegate onClickDelegate8 = new EventDelegate (this, "ClickBtn_close_packageElementDetail");
		btn_close_packageElementDetail.onClick.Add(onClickDelegate8);
	}
	void OnEnable(){
		// elementScripts stays null until SetInfo has built the rows, so the first enable skips
		// this refresh.
		if (elementScripts != null) {
			for(int k=0;k<elementScripts.Length;k++){
				elementScripts[k].SetInfo(k,mType);
			}
		}
	}
	public void SetInfo(int type){
		// mType must be set before the rows are built, because each row receives it.
		mType = type;

		SetScrollViewElements ();

		RefreshSkillBtnInfo ();
	}
	private void RefreshSkillBtnInfo(){
		chosenIndex = new int[4];
		for (int i = 0; i < chosenIndex.Length; i++) {
			chosenIndex [i] = -1;
		}
		int index = 0;
		// Slots fill in list order with the first four skills whose use flag is set, and any more
		// are ignored; for example, use flags on entries 2, 5 and 6 give {2,5,6,-1}.
		for (int i = 0; i < GameDataManager.gameData_getSkills.Count; i++) {
			if(index<4 && GameDataManager.gameData_getSkills[i].use){
				chosenIndex[index] = i;
				index++;
			}
		}
		for (int i = 0; i < chosenIndex.Length; i++) {
			if(chosenIndex[i]>=0){
				label_chosenSkill [i].text = GameDataManager.gameData_getSkills [chosenIndex [i]].name;
				btn_removeSkill[i].gameObject.SetActive (true);
			}else{
				label_chosenSkill[i].text = "无";
				btn_removeSkill[i].gameObject.SetActive (false);
			}
		}
	}
	void SetScrollViewElements(){
		totalElmentAmount = GameDataManager.gameData_getSkills.Count;
		int elementDeep = 90;
		GameObject[] _elementInstances = new GameObject[totalElmentAmount];
		// One scroll_prefab instance is created per skill, and each row is given its list index i,
		// which it uses to read gameData_getSkills.
		_elementInstances = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent,
		                                                                      this.gameObject,totalElmentAmount,elementDeep);
		elementScripts = new Panel_ui_5_skillElement[totalElmentAmount];
		for (int i = 0; i < totalElmentAmount; i++) {
			elementScripts[i] = _elementInstances[i].GetComponent<Panel_ui_5_skillElement>();
			elementScripts[i].SetInfo(i,mType);
		}
		// The saved scroll position is restored only when this rebuild follows a row's equip
		// click, so the list stays where the player left it.
		if (Panel_ui_5_skillElement.isElementBtnClicked) {
			SetScrollViewPos();
		}
	}
	
	void ClickBtn_zhuDongSkill(){
		GameSoundManager.playBtn ();
		ChangeSkill (0);
	}
	void ClickBtn_beiDongSkill(){
		GameSoundManager.playBtn ();
		ChangeSkill (1);
	}
	void ChangeSkill(int index){
		// The flag is cleared so the next panel opens at its default scroll position instead of a
		// stale saved one.
		Panel_ui_5_skillElement.isElementBtnClicked = false;
		Destroy (this.gameObject);
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickSkill (index);
	}
	void ClickBtn_close(){
		Panel_ui_5_skillElement.isElementBtnClicked = false;
		GameSoundManager.playBtn ();
		Destroy (this.gameObject);
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_1_battle ();
	}
	void ClickBtn_close_packageElementDetail(){
		GameSoundManager.playBtn ();
		HidePackageElementDetail ();
	}
	/*---------------------------显示详情-----------------------------*/
	public void ShowPackageElementDetail(int index){
		// A warning object is shown when all four slots are taken, and the list is hidden while
		// the detail is open.
		if (IsSkillCellFull ()) {
			obj_chosenSkill_detail_warning.SetActive(true);
		}else{
			obj_chosenSkill_detail_warning.SetActive(false);
		}
		scrollViewUI.SetActive (false);
	}
	public void HidePackageElementDetail(){
		scrollViewUI.SetActive (true);
	}
	private bool IsSkillCellFull(){
		bool isFull = false;
		// The slots count as full only when none of the four holds -1.
		if (chosenIndex [0] < 0 || chosenIndex [1] < 0 || chosenIndex [2] < 0 || chosenIndex [3] < 0) {
			isFull = false;
		}else{
			isFull = true;
		}
		return isFull;
	}
	/*---------------------------装备、详情-----------------------------*/
	void ClickBtn_removeSkill_1(){
		GameSoundManager.playBtn ();
		// The slot is cleared only in chosenIndex, and the remaining skills are sent to the
		// server; the labels are not redrawn here.
		chosenIndex [0] = -1;
		SendSkillOrder ();
	}
	void ClickBtn_removeSkill_2(){
		GameSoundManager.playBtn ();
		chosenIndex [1] = -1;
		SendSkillOrder ();
	}
	void ClickBtn_removeSkill_3(){
		GameSoundManager.playBtn ();
		chosenIndex [2] = -1;
		SendSkillOrder ();
	}
	void ClickBtn_removeSkill_4(){
		GameSoundManager.playBtn ();
		chosenIndex [3] = -1;
		SendSkillOrder ();
	}
	/// <summary>
	/// Packs the filled slots into an array with no gaps; e.g. chosenIndex {3,-1,7,-1} becomes the
	/// skill ids of entries 3 and 7, length 2.
	/// </summary>
	private void SendSkillOrder(){
		int realLen = 0;
		for (int i = 0; i < chosenIndex.Length; i++) {
			if(chosenIndex[i]>=0){
				realLen ++;
			}
		}
		int[] skillArr = new int[realLen];
		int index = 0;
		for(int i = 0;i<chosenIndex.Length;i++){
			// An index no longer within gameData_getSkills is skipped, and no id is written for
			// it.
			if(chosenIndex[i]>=0 && chosenIndex[i] < GameDataManager.gameData_getSkills.Count){
				skillArr[index] = GameDataManager.gameData_getSkills[chosenIndex[i]].id;
				index++;
			}
		}
		GameWWWManager.Order_useskill(GameDataManager.GetUserId(), skillArr);
	}
	public void ClickBtn_chosenSkill(int skillIndex){
		GameSoundManager.playBtn ();
		if (IsSkillCellFull ()) {
			GamePlay_Panel.ShowPopInfo("技能装配栏已满，请先移除技能");
			return;
		}
		for (int i = 0; i < chosenIndex.Length; i++) {
			// Takes the first empty slot if the skill is not yet equipped, or the slot already
			// holding it, so a skill is never equipped twice; for example, with {4,-1,-1,-1},
			// skillIndex 2 goes to slot 1, while skillIndex 4 matches slot 0 and leaves it
			// unchanged.
			if((chosenIndex[i]<0 && System.Array.IndexOf(chosenIndex, skillIndex) < 0) || skillIndex == chosenIndex[i]){
				chosenIndex[i] = skillIndex;
				break;
			}
		}
		SendSkillOrder ();
	}
	public void RefreshSkillOrder (){
		// Asks the server for the player's current skills.
		GameWWWManager.Order_getskills (GameDataManager.GetUserId ());
	}
	public void RefreshSkillUI(){
		RefreshSkillBtnInfo ();
	}

	public void ShowSkillErrInfo(string errStr){
		GamePlay_Panel.ShowPopInfo (errStr);
	}
	public void RefreshRoleStatus(){
	}
	/// <summary>
	/// Called by a row before it triggers a slot change; SetScrollViewPos reads these values back.
	/// </summary>
	public void RefreshScrollViewPos(Vector3 pos,Vector2 clipOffset){
		scrollView_pos = pos;
		scrollView_clipOffset = clipOffset;
	}
	public void SetScrollViewPos(){
		scrollViewUI.transform.localPosition = scrollView_pos;
		scrollViewUI.GetComponent<UIPanel> ().clipOffset = scrollView_clipOffset;
	}
}
