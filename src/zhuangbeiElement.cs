/*
 * Fills three kinds of NGUI list rows for the package panel and routes their clicks back to that
 * panel. Each SetInfo reads one static GameDataManager list by index and writes the row's labels.
 * Each Start registers a click handler by method name, so renaming a handler quietly breaks its
 * button. Each handler plays the button sound, then climbs a fixed number of transform parents to
 * find the Panel_ui_3_package and passes it the stored index or gem id. Only the item row checks
 * its index against its list's length.
 */
using System;
using UnityEngine;

public class Panel_ui_3_packageElement : MonoBehaviour
{
	private int mIndex;
	/// <summary>
	/// Page number of the bag view, used together with mIndex to locate the item in the whole bag.
	/// </summary>
	private int tableIndex;
	/// <summary>
	/// Position in GameDataManager.gameData_getbag across all pages, set by SetInfo and later sent
	/// on click.
	/// </summary>
	private int itemIndex;
	public UILabel label_name;
	public UILabel label_number;
	public UITexture texture_icon;
	public UIButton btn_item;
	private void Start()
	{
		EventDelegate item = new EventDelegate(this, "ClickBtn_item");
		this.btn_item.onClick.Add(item);
	}
	public void SetInfo(int i, int table)
	{
		this.mIndex = i;
		this.tableIndex = table;
		// Turns a page-local slot into a bag position; with 20 rows per page, slot 3 on page 2
		// gives 3 + 20 * 2 = 43.
		this.itemIndex = this.mIndex + Panel_ui_3_package.totalElmentAmount_beibao * this.tableIndex;
		// Slots past the end of the bag hide their row, so a partly filled last page shows only
		// occupied slots.
		if (this.itemIndex < GameDataManager.gameData_getbag.Count)
		{
			this.label_number.text = GameDataManager.gameData_getbag[this.itemIndex].num.ToString();
			this.label_name.text = GameDataManager.gameData_getbag[this.itemIndex].name;
			base.gameObject.SetActive(true);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}
	private void ClickBtn_item()
	{
		GameSoundManager.playBtn();
		// Relies on the row sitting exactly three levels below the package panel. It sends the
		// whole-bag position, not the page-local slot.
		base.transform.parent.parent.parent.gameObject.GetComponent<Panel_ui_3_package>().ShowPackageElementDetail_Daoju(this.itemIndex);
	}
}
public class Panel_ui_3_zhuangbeiElement : MonoBehaviour
{
	private int mIndex;
	public UITexture texture_icon;
	public UILabel label_level;
	public UILabel label_itemName;
	public UILabel label_skill;
	public UILabel label_name;
	public UIButton btn_zhuangpei;
	public UIButton btn_icon;
	private void Start()
	{
		EventDelegate item = new EventDelegate(this, "ClickBtn_zhuangpei");
		this.btn_zhuangpei.onClick.Add(item);
		// Both the equip button and the icon open the same detail view.
		EventDelegate item2 = new EventDelegate(this, "ClickBtn_zhuangpei");
		this.btn_icon.onClick.Add(item2);
	}
	/// <summary>
	/// Table 0 to 5 picks one of the six equipment lists; any other value leaves the labels as they
	/// were. The index i is not range-checked here.
	/// </summary>
	public void SetInfo(int i, int table)
	{
		this.mIndex = i;
		if (table == 0)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_1[i].name;
			// The rate found from skillStr sets both the text colour and which gearRateName entry
			// is shown, so it must be a valid index into gearRateName.
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_1[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_1[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_1[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			// The result has the form "Lv.<needlv> <rate> <name> +<lv>", with colour codes in
			// front. For example, needlv 10 and lv 3 give "Lv.10", then the coloured rate and
			// name, then "+3" in blue.
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_1[i].name + " " + lvText;
			// The pingfen value is shown in green in the skill label.
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_1[i].pingfen;
			return;
		}
		if (table == 1)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_2[i].name;
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_2[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_2[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_2[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_2[i].name + " " + lvText;
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_2[i].pingfen;
			return;
		}
		if (table == 2)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_3[i].name;
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_3[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_3[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_3[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_3[i].name + " " + lvText;
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_3[i].pingfen;
			return;
		}
		if (table == 3)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_4[i].name;
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_4[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_4[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_4[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_4[i].name + " " + lvText;
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_4[i].pingfen;
			return;
		}
		if (table == 4)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_5[i].name;
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_5[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_5[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_5[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_5[i].name + " " + lvText;
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_5[i].pingfen;
			return;
		}
		if (table == 5)
		{
			this.label_name.text = GameDataManager.gameData_getzbbag_6[i].name;
			int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_getzbbag_6[i].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
			string needlvText = "Lv." + GameDataManager.gameData_getzbbag_6[i].needlv;
			string lvText = GameTextManager.blue + "+" + GameDataManager.gameData_getzbbag_6[i].lv;
			string rateText = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate];
			this.label_itemName.text = needlvText + " " + rateText + " " + zhuangbeiColor + GameDataManager.gameData_getzbbag_6[i].name + " " + lvText;
			this.label_skill.text = GameTextManager.green + GameDataManager.gameData_getzbbag_6[i].pingfen;
		}
	}
	private void ClickBtn_zhuangpei()
	{
		GameSoundManager.playBtn();
		// The table passed to SetInfo is not stored on this row, so the panel receives only the
		// row index and a fixed 0.
		base.transform.parent.parent.parent.gameObject.GetComponent<Panel_ui_3_package>().ShowPackageElementDetail_Zhuangbei(this.mIndex, 0);
	}
}
public class Panel_ui_3_zhuangbeiGemElement : MonoBehaviour
{
	private int mIndex;
	public UITexture texture_icon;
	public UILabel label_name;
	public UILabel label_have;
	public UILabel label_info;
	public UIButton btn_xiangqin;
	private void Start()
	{
		EventDelegate item = new EventDelegate(this, "ClickBtn_xiangqin");
		this.btn_xiangqin.onClick.Add(item);
	}
	public void SetInfo(int i)
	{
		this.mIndex = i;
		// The name colour comes from the gem's id, not from its position in the list.
		string gemColor = GameDataManager.GetGemColor(GameDataManager.gameData_itemGem[this.mIndex].id);
		this.label_name.text = gemColor + GameDataManager.gameData_itemGem[this.mIndex].name;
		// Both haveNum and des are shown in white.
		this.label_have.text = GameTextManager.white + GameDataManager.gameData_itemGem[this.mIndex].haveNum;
		this.label_info.text = GameTextManager.white + GameDataManager.gameData_itemGem[this.mIndex].des;
	}
	private void ClickBtn_xiangqin()
	{
		GameSoundManager.playBtn();
		// This row is nested five levels below the package panel, deeper than the other rows. It
		// passes the gem's id rather than its list index.
		base.transform.parent.parent.parent.parent.parent.gameObject.GetComponent<Panel_ui_3_package>().ClickBtn_packageElementDetailUI_Zhuangbei_gem_xiangQian(GameDataManager.gameData_itemGem[this.mIndex].id);
	}
	public void DestroyThisGameobject()
	{
		// Unity carries out Destroy after the current Update loop, so the row is still present for
		// the rest of this frame.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
