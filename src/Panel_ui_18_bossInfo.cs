/*
 * Shows a scrolling list of bosses, one row for each entry in gameData_getboss. Each row is built
 * with height 90 and given its index through SetInfo. Closing the list destroys the panel, resets
 * currentIndex to -1 and calls GamePlay_Panel.ClickBtn_1_battle.
 */
using System;
using UnityEngine;
public class Panel_ui_18_bossInfo : MonoBehaviour
{
	public UIButton btn_close;
	private Panel_ui_18_bossInfoElement[] elementScripts;
	private int totalElmentAmount;
	public GameObject scroll_prefab;
	public GameObject scroll_prefab_parent;
	private int bossIndex;
	private void Start()
	{
		EventDelegate item = new EventDelegate (this, "ClickBtn_close");
		this.btn_close.onClick.Add (item);
	}
	private void ClickBtn_close()
	{
		UnityEngine.Object.Destroy (base.gameObject);
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle ();
	}
	public void SetInfo()
	{
		this.SetScrollViewElements ();
	}
	private void SetScrollViewElements()
	{
		// The row count follows the boss data length, and it is assumed that the returned rows
		// array holds at least that many entries.
		this.totalElmentAmount = GameDataManager.gameData_getboss.Count;
		int elementHeight = 90;
		GameObject[] rows = UIRootManager.GetInstance ().SetScrollViewElements (this.scroll_prefab, this.scroll_prefab_parent, base.gameObject, this.totalElmentAmount, elementHeight);
		this.elementScripts = new Panel_ui_18_bossInfoElement[this.totalElmentAmount];
		for (int i = 0; i < this.totalElmentAmount; i++)
		{
			this.elementScripts[i] = rows[i].GetComponent<Panel_ui_18_bossInfoElement>();
			this.elementScripts[i].SetInfo (i);
		}
	}
}
