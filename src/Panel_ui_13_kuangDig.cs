/*
 * Builds one button row for each city in gameData_getchengchis. A click opens the city battle for
 * that city's guaiid through GamePlay_Panel. The dig button sends one dig request at a time.
 * isDigging holds further clicks until DigFinished clears it and requests the city list again.
 */
using UnityEngine;

/// <summary>
/// 类说明：矿洞（城池）界面。每个城池一行(带 UILabel 的 UIButton)，单击进攻该城池；挖矿按钮发送 wakuang。
/// </summary>
public class Panel_ui_13_kuangDig : MonoBehaviour
{
	public UIButton btn_close;
	public UIButton btn_dig;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;

	private bool isDigging = false;  //挖矿指令已发出，等待回复

	void Start ()
	{
		EventDelegate ed = new EventDelegate (this, "ClickBtn_close");
		btn_close.onClick.Add (ed);
		ed = new EventDelegate (this, "ClickBtn_dig");
		btn_dig.onClick.Add (ed);
		RefreshKuangInfoUI ();
	}

	//按 gameData_getchengchis 重建城池列表
	public void RefreshKuangInfoUI ()
	{
		int count = GameDataManager.gameData_getchengchis.Count;
		GameObject[] rows = UIRootManager.GetInstance ().SetScrollViewElements (scroll_prefab, scroll_prefab_parent, gameObject, count, 90);
		for (int i = 0; i < count; i++) {
			// k copies i so each lambda keeps its own row index; capturing i would give every row
			// the final count and go out of range.
			int k = i;
			GameData_getchengchis chengchi = GameDataManager.gameData_getchengchis [i];
			rows [i].GetComponentInChildren<UILabel> ().text = chengchi.name + " x " + chengchi.num + "  " + GameTextManager.yellow + chengchi.ziyuanname;
			rows [i].GetComponent<UIButton> ().onClick.Add (new EventDelegate (() => ClickBtn_attack (k)));
		}
	}

	//单击城池：进入城市争夺战(ShowKuangBattle 会关闭本界面)
	private void ClickBtn_attack (int index)
	{
		GameSoundManager.playBtn ();
		// The index is read at click time, so if the city list was replaced after the rows were
		// drawn, this uses the new entry at that position.
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_13_kuangBattle (GameDataManager.gameData_getchengchis [index].guaiid);
	}

	//单击按钮：挖矿
	private void ClickBtn_dig ()
	{
		GameSoundManager.playBtn ();
		// Repeated clicks while a request is pending only play the sound.
		if (!isDigging) {
			isDigging = true;
			GameWWWManager.Order_wakuang (GameDataManager.GetUserId ());
		}
	}

	//挖矿结束(Res_wakuang 已弹出结果)：刷新城池数据
	public void DigFinished ()
	{
		isDigging = false;
		GameWWWManager.Order_getchengchis (GameDataManager.GetUserId ());
	}

	//单击按钮：关闭
	private void ClickBtn_close ()
	{
		Destroy (gameObject);
		// Clears the mine flag and the screen index, then reopens the battle screen, the same exit
		// path the PVP panel uses.
		Panel_ui_2_Battle.isKuang = false;
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_1_battle ();
	}
}
