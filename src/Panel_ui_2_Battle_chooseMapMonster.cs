/*
 * Builds one button per monster of the map in the static mapId_chosen, which must be set before
 * Start runs. A click stores the monster id, raises two static flags on Panel_ui_2_Battle and
 * sends the fight order. The two public Refresh methods handle the outcome: success saves map and
 * monster and hands over to the battle panel's RefreshMap, while failure keeps this panel open.
 * Closing clears both flags.
 */
using UnityEngine;

/// <summary>
/// 类说明：选择怪物界面。列出所选地图(mapId_chosen)的怪物，每行是带 UILabel 的 UIButton；
/// 选中后发送打怪指令，成功时记下地图和怪物，交给战斗界面并继续挂机打这个怪。
/// </summary>
public class Panel_ui_2_Battle_chooseMapMonster : MonoBehaviour
{
	public UIButton btn_close;
	public UILabel label_mapName;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;

	public static int mapId_chosen;    //选择地图界面选中的地图，选中怪物后才记下
	private int guaiId_chosen;    //玩家选中的怪物编号

	void Start ()
	{
		EventDelegate ed = new EventDelegate (this, "ClickBtn_close");
		btn_close.onClick.Add (ed);

		GameData_getMap map = GameDataManager.gameData_getMap [mapId_chosen];
		label_mapName.text = map.name;
		// Rows are 90 units apart and keep the order of map.guai, so row i stands for guai[i].
		GameObject[] rows = UIRootManager.GetInstance ().SetScrollViewElements (scroll_prefab, scroll_prefab_parent, gameObject, map.guai.Count, 90);
		for (int i = 0; i < map.guai.Count; i++) {
			// A copy per iteration, so each lambda keeps its own index instead of the shared loop
			// variable.
			int k = i;
			rows [i].GetComponentInChildren<UILabel> ().text = map.guai [i].name;
			rows [i].GetComponent<UIButton> ().onClick.Add (new EventDelegate (() => ClickBtn_guai (k)));
		}
	}

	//单击怪物：发送打怪指令，回复由 Res_daguaiRes 交回本界面
	private void ClickBtn_guai (int index)
	{
		GameSoundManager.playBtn ();
		guaiId_chosen = GameDataManager.gameData_getMap [mapId_chosen].guai [index].id;
		Panel_ui_2_Battle.isDaguaiOrderSendByPlayer = true;
		Panel_ui_2_Battle.isChooseBtnClicked = true;
		GameWWWManager.Order_daguai (GameDataManager.GetUserId (), guaiId_chosen);
	}

	//找到怪物：战斗界面播放这场战斗，之后继续挂机打这个怪
	public void RefreshMap_chooseMapMonster ()
	{
		GameDataManager.SetMapId_daguai (mapId_chosen);
		GameDataManager.SetGuaiId_daguai (guaiId_chosen);
		Transform battle = transform.parent.Find ("Panel_ui_2_Battle(Clone)");
		if (battle != null) {
			// 停掉上一场还在播放的战斗，免得两条回合链同时跑
			battle.GetComponent<Panel_ui_2_Battle> ().CancelInvoke ("BattleProcess");
			battle.GetComponent<Panel_ui_2_Battle> ().RefreshMap ();
		}
		// A failed search does not clear this flag, so it stays up while the player picks again.
		Panel_ui_2_Battle.isChooseBtnClicked = false;
		Destroy (gameObject);
	}

	//找不到怪物：提示玩家，界面保留以便重新选择
	public void RefreshMap_failToSearchMonster ()
	{
		GamePlay_Panel.ShowPopInfo (GameTextManager.red + "无法挑战该怪物，请重新选择");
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
