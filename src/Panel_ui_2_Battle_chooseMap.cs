/*
 * Builds one button row for each map in gameData_getMap. A click stores the row index, asks the
 * sibling battle panel to show its monster list, and destroys this panel. Closing instead clears
 * the battle panel's choose and player-sent-order flags.
 */
using UnityEngine;

/// <summary>
/// 类说明：选择地图界面(ChooseMap_Panel)。列出 gameData_getMap，每行是带 UILabel 的 UIButton；
/// 选中后把地图交给选择怪物界面并打开它。
/// </summary>
public class Panel_ui_2_Battle_chooseMap : MonoBehaviour
{
	public UIButton btn_close;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;

	void Start ()
	{
		EventDelegate ed = new EventDelegate (this, "ClickBtn_close");
		btn_close.onClick.Add (ed);

		GameObject[] rows = UIRootManager.GetInstance ().SetScrollViewElements (scroll_prefab, scroll_prefab_parent, gameObject, GameDataManager.gameData_getMap.Count, 90);
		for (int i = 0; i < rows.Length; i++) {
			// Each lambda gets its own copy of the index; the shared loop variable would leave
			// every row at rows.Length.
			int k = i;
			rows [i].GetComponentInChildren<UILabel> ().text = GameDataManager.gameData_getMap [i].name + "(" + GameDataManager.gameData_getMap [i].level + "级)";
			rows [i].GetComponent<UIButton> ().onClick.Add (new EventDelegate (() => ClickBtn_map (k)));
		}
	}

	//单击地图：把地图交给选择怪物界面并打开它
	private void ClickBtn_map (int index)
	{
		GameSoundManager.playBtn ();
		// This is the position in gameData_getMap, not the map's id field.
		Panel_ui_2_Battle_chooseMapMonster.mapId_chosen = index;
		// Found by its clone name under the same parent. If it is missing, only the index is
		// stored and the panel still closes.
		Transform battle = transform.parent.Find ("Panel_ui_2_Battle(Clone)");
		if (battle != null) {
			battle.GetComponent<Panel_ui_2_Battle> ().ShowMapMonster ();
		}
		Destroy (gameObject);
	}

	//单击按钮：关闭，恢复挂机
	private void ClickBtn_close ()
	{
		GameSoundManager.playBtn ();
		Panel_ui_2_Battle.isChooseBtnClicked = false;
		Panel_ui_2_Battle.isDaguaiOrderSendByPlayer = false;
		Destroy (gameObject);
	}
}
