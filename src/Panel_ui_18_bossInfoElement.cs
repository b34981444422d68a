/*
 * Fills one boss list row with its name, count and reward from gameData_getboss at the given
 * index, remembering the guaiid. Choosing the row starts the fight through ClickBtn_19_bossBattle
 * when the count is above 0 and destroys the list two parents up. Otherwise it shows a wait
 * message and reopens the boss list.
 */
using System;
using UnityEngine;
public class Panel_ui_18_bossInfoElement : MonoBehaviour
{
	private int mIndex;
	public UILabel label_name;
	public UILabel label_reward;
	public UIButton btn_choose;
	private int guaiid;
	private void Start()
	{
		EventDelegate item = new EventDelegate (this, "ClickBtn_choose");
		this.btn_choose.onClick.Add (item);
	}
	public void SetInfo(int i)
	{
		this.mIndex = i;
		this.guaiid = GameDataManager.gameData_getboss[i].guaiid;
		this.label_name.text = GameDataManager.gameData_getboss[i].name + " x " + GameDataManager.gameData_getboss[i].num;
		this.label_reward.text = GameDataManager.gameData_getboss[i].ziyuanname;
	}
	public void ClickBtn_choose()
	{
		GameSoundManager.playBtn ();
		// The count is read again at click time, not from SetInfo, so it reflects the current
		// data.
		if (GameDataManager.gameData_getboss[this.mIndex].num > 0) {
			GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_19_bossBattle (this.guaiid);
			UnityEngine.Object.Destroy (base.transform.parent.parent.gameObject);
		} else {
			GamePlay_Panel.ShowPopInfo ("请等待BOSS刷新");
			GamePlay_Panel.currentIndex = -1;
			GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_19_boss ();
		}
	}
}
