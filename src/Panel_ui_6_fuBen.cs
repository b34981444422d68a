/*
 * Lists dungeon entries from GameDataManager.gameData_getFuben and keeps the selected one in the
 * static currentFubenIndex. The update button asks the server to enter the selected dungeon. Rows
 * call RefreshElementsUI to change the selection, and RefreshFuben, given its flag, either closes
 * the panel or replaces it with an instance of fubenBattlePrefab.
 */
using UnityEngine;

public class Panel_ui_6_fuBen : MonoBehaviour {
	public UIButton btn_update;

	private Panel_ui_6_fuBenElement[] elementScripts;
	private int totalElmentAmount;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;
	public GameObject fubenBattlePrefab;

	public static int currentFubenIndex;
	public static string mapNameStr;
	public UIButton btn_close;
	
	void Start () {
		SetScrollViewElements ();

		EventDelegate onClickDelegate1 = new EventDelegate (this, "ClickBtn_update");
		btn_update.onClick.Add(onClickDelegate1);

		EventDelegate onClickDelegate2 = new EventDelegate (this, "ClickBtn_close");
		btn_close.onClick.Add(onClickDelegate2);

		// The selection starts at 1 and is 1-based, which is why ClickBtn_update subtracts 1 when
		// it reads gameData_getFuben.
		currentFubenIndex = 1;
	}
	void OnEnable(){
		if (elementScripts != null) {
			for(int i=0;i<elementScripts.Length;i++){
				elementScripts[i].SetInfo(i);
			}
		}
	}
	void SetScrollViewElements(){
		totalElmentAmount = GameDataManager.gameData_getFuben.Count;
		int elementDeep = 90;
		GameObject[] _elementInstances = new GameObject[totalElmentAmount];
		_elementInstances = UIRootManager.GetInstance().SetScrollViewElements(scroll_prefab, scroll_prefab_parent,
		                                                                              this.gameObject,totalElmentAmount,elementDeep);
		elementScripts = new Panel_ui_6_fuBenElement[totalElmentAmount];
		for (int i = 0; i < totalElmentAmount; i++) {
			elementScripts[i] = _elementInstances[i].GetComponent<Panel_ui_6_fuBenElement>();
			elementScripts[i].SetInfo(i);
		}
	}
	public void RefreshElementsUI(int index){
		currentFubenIndex = index;
		for (int i = 0; i < totalElmentAmount; i++) {
			// Every row gets the new selection so it can redraw its selected or unselected state.
			elementScripts[i].RefreshUI(currentFubenIndex);
		}
	}
	void ClickBtn_update(){
		GameSoundManager.playBtn ();
		GameDataManager.gameData_getfuben_mapIndex = currentFubenIndex;
		// Selection 1 reads entry 0, so gameData_getFuben must hold at least currentFubenIndex
		// entries.
		mapNameStr = GameDataManager.gameData_getFuben [currentFubenIndex-1].name;
		GameWWWManager.Order_fuben (GameDataManager.GetUserId (), currentFubenIndex);
	}
	void ClickBtn_close(){
		Destroy (this.gameObject);
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_1_battle ();
	}
	public void RefreshFuben(bool isShowFuben){
		if(!isShowFuben){
			Destroy(this.gameObject);
			GamePlay_Panel.currentIndex = -1;
		}else{
			if(isShowFuben){
				Destroy(this.gameObject);
				// If a battle panel already exists in the scene, its news text is cleared before
				// the new one is created.
				if((GameObject.Find("Panel_ui_6_fuBen_Battle"))){
					Buluo_News_Label.ClearText();
				}
				// The battle panel is placed under the same parent, reset to unit scale and local
				// position (0,10,0), and then told to load its dungeon data.
				GameObject fubenUI = UIRootManager.InstantiateUI(fubenBattlePrefab, transform.parent.gameObject, transform.localPosition);
				fubenUI.SetActive(true);
				fubenUI.transform.localScale = new Vector3(1,1,1);
				fubenUI.transform.localPosition = new Vector3(0,10,0);
				fubenUI.GetComponent<Panel_ui_6_fuBen_Battle>().RefreshFuben();
			}
		}
	}
	public void RefreshRoleStatus (){
	}
}
