/*
 * Shows one gem from GameDataManager.gameData_itemGem as a list row. The row's button passes that
 * gem's id to the Panel_ui_4_gear four transform levels up, so SetInfo must run before any click,
 * because the click handler reads mIndex.
 */
using UnityEngine;

public class Panel_ui_4_gearGemElement : MonoBehaviour {
	private int mIndex;
	public UITexture texture_icon;
	public UILabel label_name;
	public UILabel label_have;
	public UILabel label_info;
	public UIButton btn_xiangqin;
	
	void Start () {
		EventDelegate onClickDelegate = new EventDelegate (this, "ClickBtn_xiangqin");
		btn_xiangqin.onClick.Add(onClickDelegate);
	}
	public void SetInfo(int i){
		mIndex = i;
		string gemColor = GameDataManager.GetGemColor(GameDataManager.gameData_itemGem[mIndex].id);
		// The gem's colour string from GetGemColor goes in front of its name.
		label_name.text = gemColor + GameDataManager.gameData_itemGem[mIndex].name;
		label_have.text = GameTextManager.white + GameDataManager.gameData_itemGem[mIndex].haveNum;
		label_info.text = GameTextManager.white + GameDataManager.gameData_itemGem[mIndex].des;
	}
	void ClickBtn_xiangqin(){
		GameSoundManager.playBtn ();
		// The row must sit exactly four transform levels below the object that carries
		// Panel_ui_4_gear.
		transform.parent.parent.parent.parent.gameObject.GetComponent<Panel_ui_4_gear>().ClickBtn_packageElementDetailUI_Zhuangbei_gem_xiangQian(GameDataManager.gameData_itemGem[mIndex].id);
	}
	public void DestroyThisGameobject(){
		Destroy (this.gameObject);
	}
}
