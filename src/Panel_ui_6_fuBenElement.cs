using UnityEngine;

/// <summary>
/// One row of the dungeon list. A click makes it the chosen dungeon; the list keeps the choice
/// 1-based (mIndex + 1), as Panel_ui_6_fuBen.ClickBtn_update expects.
/// </summary>
public class Panel_ui_6_fuBenElement : MonoBehaviour
{
	private int mIndex;
	public UILabel label_name;
	public UILabel label_des;
	public UILabel label_level;
	public UIButton btn_choose;
	public GameObject obj_choosePic;

	private void Start()
	{
		EventDelegate item = new EventDelegate (this, "ClickBtn_choose");
		this.btn_choose.onClick.Add (item);
	}
	public void SetInfo(int i)
	{
		this.mIndex = i;
		this.label_name.text = GameDataManager.gameData_getFuben[i].name;
		this.label_des.text = GameDataManager.gameData_getFuben[i].des;
		this.label_level.text = GameDataManager.gameData_getFuben[i].level + "级开放";
		// The first dungeon starts chosen, as Panel_ui_6_fuBen.Start sets currentFubenIndex = 1.
		this.RefreshUI (1);
	}
	private void ClickBtn_choose()
	{
		GameSoundManager.playBtn ();
		// Two levels up from the row is the dungeon list.
		base.transform.parent.parent.GetComponent<Panel_ui_6_fuBen>().RefreshElementsUI (this.mIndex + 1);
	}
	public void RefreshUI(int currentFubenIndex)
	{
		this.obj_choosePic.SetActive (this.mIndex + 1 == currentFubenIndex);
	}
}
