/*
 * Fills one leaderboard row and forwards clicks on it. SetInfo stores the row's index and type,
 * then writes the rank, name and value (zhanli, or "Lv." plus lv) from the matching ranking list,
 * coloring ranks 1, 2 and 3 red, orange and yellow and the rest white. Both buttons call
 * ClickBtn_check, which opens the player detail on the leaderboard panel.
 */
using UnityEngine;

public class Panel_ui_9_leaderboardElement : MonoBehaviour 
{

	int mIndex;
	int mType;
	public UILabel label_order;

	public UILabel label_name;
	public UILabel label_number;
	public UIButton btn_check;
	public UIButton btn_order;
	// Use this for initialization
	void Start () 
	{
		EventDelegate ed = new EventDelegate(this, "ClickBtn_check");
		btn_check.onClick.Add(ed);

		ed = new EventDelegate (this, "ClickBtn_check");
		btn_order.onClick.Add (ed);
	}

	public void SetInfo (int index , int type) 
	{
		mIndex = index;
		mType = type;
		int order = index + 1;
		string colorStr = GameTextManager.white;
		if (order == 1) {
			colorStr = GameTextManager.red;
		} else if (order == 2) {
			colorStr = GameTextManager.orange;
		} else if (order == 3) {
			colorStr = GameTextManager.yellow;
		}
		if (mType == 0) 
		{
			label_order.text = colorStr + order.ToString ();
			label_name.text = colorStr+GameDataManager.gameData_rankpk.player [index].name;
			label_number.text = GameTextManager.blue+GameDataManager.gameData_rankpk.player [index].zhanli;
		} else if (mType == 1) 
		{
			label_order.text = colorStr + order.ToString ();
			label_name.text = colorStr+GameDataManager.gameData_ranklv.player [index].name;
			label_number.text = GameTextManager.blue+"Lv."+GameDataManager.gameData_ranklv.player [index].lv;
		}
	}

	void ClickBtn_check()
	{
		GameSoundManager.playBtn();
		// Expects the Panel_ui_9_leaderboard component on this row's grandparent; with any other
		// hierarchy GetComponent returns null.
		transform.parent.parent.gameObject.GetComponent<Panel_ui_9_leaderboard> ().ShowPlayerDetail (mIndex , mType);
	}

}
