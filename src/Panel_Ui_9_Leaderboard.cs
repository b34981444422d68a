/*
 * Drives a leaderboard screen with two rankings, one read from GameDataManager.gameData_rankpk and
 * one from gameData_ranklv, chosen by mType. SetInfo sends a role status request, sets the title
 * and builds one row per ranked player. Each row calls back into ShowPlayerDetail, which swaps the
 * scroll list for a detail view of that player's stats and gear and records mIndex and mType. The
 * six gear buttons then read that same recorded player and open ShowWeaponDetail, which fills a
 * gear panel with sockets and colored skill lines. Switching rankings or closing destroys this
 * panel and hands control back to GamePlay_Panel.
 */
using UnityEngine;

public class Panel_ui_9_leaderboard : MonoBehaviour 
{

	//Section 1
	Panel_ui_9_leaderboardElement[] elementScripts;
	/// <summary>
	/// Row count of the last build, taken from the player count of the selected ranking; it keeps
	/// its previous value if the type is neither 0 nor 1.
	/// </summary>
	int totalElmentAmount;
	public GameObject scroll_prefab;
	/// <summary>
	/// Besides parenting the rows, this object is hidden while the player detail view is open and
	/// shown again when that view closes.
	/// </summary>
	public GameObject scroll_prefab_parent;

	public UIButton btn_close;
	public UIButton btn_zhanli;
	public UIButton btn_level;

	/// <summary>
	/// Position, in the selected ranking, of the player shown in the detail view; ShowPlayerDetail
	/// sets it, and all six gear button handlers and ShowWeaponDetail read it.
	/// </summary>
	int mIndex;
	/// <summary>
	/// Only 0 and 1 fill the title, rows and detail views; the gear button handlers treat every
	/// value other than 0 as the level ranking.
	/// </summary>
	int mType;//0：战力，1：等级

	public UILabel label_title;

	//Section 2
	public GameObject obj_playerDetail;
	public UIButton btn_playerDetail_close;
	/// <summary>
	/// Start wires the button at array position i to the handler whose name ends in i+1; handlers
	/// exist for suffixes 1 to 6.
	/// </summary>
	public UIButton[] btn_playerDetail_weapon;
	public UITexture[] texture_playerDetail_weaponIcon;
	/// <summary>
	/// These per-slot arrays share the indexing of a player's zb gear array, so each must be at
	/// least as long as zb for ShowPlayerDetail's loop.
	/// </summary>
	public GameObject[] obj_playerDetail_noneTexture;
	public UILabel[] label_playerDetail_gearName;
	public UILabel[] label_playerDetail_gearSkill_1;
	public UILabel[] label_playerDetail_gearSkill_2;
	public UILabel label_playerDetail_name;
	public UILabel label_playerDetail_level;
	public UILabel label_playerDetail_zhanli;
	public UILabel label_playerDetail_wuli;
	public UILabel label_playerDetail_minjie;
	public UILabel label_playerDetail_dingli;
	public UILabel label_playerDetail_tizhi;
	public UILabel label_playerDetail_gongji;
	public UILabel label_playerDetail_mingzhong;
	public UILabel label_playerDetail_qixue;
	public UILabel label_playerDetail_fangyu;
	public UILabel label_playerDetail_shanbi;
	public UILabel label_playerDetail_baoji;
	public UILabel label_playerDetail_jianren;
	public UILabel label_playerDetail_fali;
	public UILabel label_playerDetail_zhiye;

	/// <summary>
	/// The three socket groups below (sprite, empty-slot marker, texture, name label per socket)
	/// are set only by ShowWeaponDetail.
	/// </summary>
	public GameObject obj_playerDetail_sprite_kong1;
	public GameObject obj_playerDetail_sprite_kong2;
	public GameObject obj_playerDetail_sprite_kong3;

	public GameObject obj_playerDetail_empty_kong1;
	public GameObject obj_playerDetail_empty_kong2;
	public GameObject obj_playerDetail_empty_kong3;

	public UITexture texture_playerDetail_kong1;
	public UITexture texture_playerDetail_kong2;
	public UITexture texture_playerDetail_kong3;

	public UILabel label_playerDetail_kongName1;
	public UILabel label_playerDetail_kongName2;
	public UILabel label_playerDetail_kongName3;

	//Section 3
	public GameObject obj_gearDetail;
	public UIButton btn_gearDetail_close;
	public UITexture texture_gearDetail_weaponIcon;
	public UILabel label_gearDetail_iconName;
	public UILabel label_gearDetail_name;
	public UILabel label_gearDetail_level;
	public UILabel label_gearDetail_type;
	public UILabel label_gearDetail_needLevel;
	public UILabel label_gearDetail_rate;
	public UILabel[] label_gearDetail_skill;

	/// <summary>
	/// Exactly one of these two is active after ShowPlayerDetail, chosen by whether the shown
	/// player's name equals the current user account.
	/// </summary>
	public GameObject obj_me;
	public GameObject obj_enemy;
	// Use this for initialization
	void Start () 
	{
		// EventDelegate binds by method name string, so renaming any ClickBtn_ handler also
		// requires changing its string here.
		EventDelegate ed = new EventDelegate(this, "ClickBtn_close");
		btn_close.onClick.Add (ed);

		ed = new EventDelegate (this, "ClickBtn_zhanli");
		btn_zhanli.onClick.Add (ed);

		ed = new EventDelegate (this, "ClickBtn_level");
		btn_level.onClick.Add (ed);

		ed = new EventDelegate(this, "ClickBtn_playerDetail_close");
		btn_playerDetail_close.onClick.Add (ed);

		for (int i = 0; i < btn_playerDetail_weapon.Length; i++) 
		{
			// Handler names are 1-based while the array is 0-based: button 0 binds
			// ClickBtn_playerDetail_weapon_1, button 5 binds ClickBtn_playerDetail_weapon_6.
			int index = i+1;
			ed = new EventDelegate (this, "ClickBtn_playerDetail_weapon_" + index + "");
			btn_playerDetail_weapon [i].onClick.Add (ed);
		}

		ed = new EventDelegate(this, "ClickBtn_gearDetail_close");
		btn_gearDetail_close.onClick.Add (ed);
	}


	void OnEnable()
	{
		// elementScripts stays null until SetScrollViewElements has run once, so an enable before
		// SetInfo skips this; afterwards each row is rebound to its index and the current mType.
		if (elementScripts != null) 
		{
			for (int i = 0; i < elementScripts.Length; i++) 
			{
				elementScripts [i].SetInfo (i , mType);
			}
		}
	}

	/// <summary>
	/// Entry point taking the ranking type; it sends a role status request for the current user
	/// through GameWWWManager, then builds rows from the ranking lists already held in
	/// GameDataManager.
	/// </summary>
	public void SetInfo (int type) 
	{
		mType = type;

		GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());

		// A type other than 0 or 1 leaves the title text unchanged.
		if (mType == 0) 
		{
			label_title.text = "战力排行榜";
		} else if (mType == 1) 
		{
			label_title.text = "等级排行榜";
		}
		SetScrollViewElements();
	}

	/// <summary>
	/// Builds one row per ranked player, using a fixed row spacing of 90. newObjs must hold
	/// at least totalElmentAmount objects, each with a Panel_ui_9_leaderboardElement, or the loop
	/// fails. An empty ranking produces zero rows and an empty elementScripts array, not null.
	/// </summary>
	void SetScrollViewElements()
	{
		if (mType == 0) 
		{
			// With a type other than 0 or 1 neither branch runs, so the previous row count is used
			// for the rebuild.
			totalElmentAmount = GameDataManager.gameData_rankpk.player.Count;
		} else if (mType == 1) 
		{
			totalElmentAmount = GameDataManager.gameData_ranklv.player.Count;
		}
		int elementDeep = 90;


		GameObject[] newObjs = null;
		newObjs = UIRootManager.GetInstance ().SetScrollViewElements (scroll_prefab, scroll_prefab_parent, gameObject, totalElmentAmount, elementDeep);
		// Element i shows rank i+1: with 5 players, rows 0 to 4 show ranks 1 to 5, and each row
		// keeps its index to pass back to ShowPlayerDetail.
		elementScripts = new Panel_ui_9_leaderboardElement[totalElmentAmount];
		for (int i = 0; i < totalElmentAmount; i++) 
		{
			elementScripts [i] = newObjs [i].GetComponent<Panel_ui_9_leaderboardElement> ();
			elementScripts [i].SetInfo (i , mType);
		}
	}

	/// <summary>
	/// Both tab buttons play the tab sound and then rebuild through ChangeLeaderboard, even when
	/// the chosen ranking is already shown.
	/// </summary>
	void ClickBtn_zhanli()
	{
		GameSoundManager.playTab();
		ChangeLeaderboard (0);
	}

	void ClickBtn_level()
	{
		GameSoundManager.playTab();
		ChangeLeaderboard(1);
	}

	/// <summary>
	/// Switching rankings destroys this panel and asks GamePlay_Panel to open the leaderboard again
	/// with the new type, so the screen is rebuilt rather than refreshed in place. Unity defers
	/// Object.Destroy to the end of the frame, so the call after it still runs from this object.
	/// </summary>
	void ChangeLeaderboard(int type)
	{
		mType = type;
		Object.Destroy (gameObject);

		GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickLeaderboard(mType);
	}

	void ClickBtn_close()
	{
		// The static GamePlay_Panel.currentIndex is reset before the battle handler runs, so that
		// handler sees -1.
		Object.Destroy (gameObject);
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle ();
	}

	public void RefreshRoleStatus()
	{
	}

	/// <summary>
	/// Reverses ShowPlayerDetail's visibility swap; the gear detail panel is not touched here and
	/// stays as it is.
	/// </summary>
	public void ClickBtn_playerDetail_close()
	{
		GameSoundManager.playTab();
		obj_playerDetail.SetActive (false);
		scroll_prefab_parent.SetActive (true);
	}

	/// <summary>
	/// index is a position in the ranking list picked by type, as passed from a row; the mIndex and
	/// mType stored here are what the gear buttons and ShowWeaponDetail use, and the new mType also
	/// drives the next OnEnable row refresh.
	/// </summary>
	public void ShowPlayerDetail(int index , int type)
	{
		obj_playerDetail.SetActive(true);
		scroll_prefab_parent.SetActive(false);

		mIndex = index;
		mType = type;

		if (mType == 0) {
			// An unknown profession code falls back to key 1 so the roleName lookup finds a key.
			int profession = GameDataManager.gameData_rankpk.player[mIndex].zhiye;
			if (!GameTextManager.roleName.ContainsKey(profession))
				profession = 1;
			label_playerDetail_zhiye.text = GameTextManager.roleName[profession] + "  " +GameTextManager.roleInfo [profession];
			label_playerDetail_name.text = GameDataManager.gameData_rankpk.player [mIndex].name + " " + GameTextManager.roleName [profession];
			label_playerDetail_level.text = "等级" + GameDataManager.gameData_rankpk.player [mIndex].lv.ToString ();
			label_playerDetail_zhanli.text = GameDataManager.gameData_rankpk.player [mIndex].zhanli.ToString ();
			label_playerDetail_wuli.text = GameDataManager.gameData_rankpk.player [mIndex].wulis.ToString ();
			label_playerDetail_minjie.text = GameDataManager.gameData_rankpk.player [mIndex].minjies.ToString ();
			label_playerDetail_dingli.text = GameDataManager.gameData_rankpk.player [mIndex].dinglis.ToString ();
			label_playerDetail_tizhi.text = GameDataManager.gameData_rankpk.player [mIndex].tizhis.ToString ();
			label_playerDetail_gongji.text = GameDataManager.gameData_rankpk.player [mIndex].gongjis.ToString ();
			label_playerDetail_mingzhong.text = GameDataManager.gameData_rankpk.player [mIndex].mingzhongs.ToString ();
			label_playerDetail_qixue.text = GameDataManager.gameData_rankpk.player [mIndex].qixues.ToString ();
			label_playerDetail_fangyu.text =GameDataManager.gameData_rankpk.player [mIndex].fangyus.ToString ();
			label_playerDetail_shanbi.text = GameDataManager.gameData_rankpk.player [mIndex].shanbis.ToString ();
			label_playerDetail_baoji.text = GameDataManager.gameData_rankpk.player [mIndex].baojis.ToString ();
			label_playerDetail_jianren.text = GameDataManager.gameData_rankpk.player [mIndex].jianrens.ToString ();
			label_playerDetail_fali.text = GameDataManager.gameData_rankpk.player [mIndex].falis.ToString ();

			// The current account is compared with the displayed player's name to choose between
			// the me and enemy markers.
			if (GameDataManager.GetUserAccount () == GameDataManager.gameData_rankpk.player [mIndex].name) {
				obj_me.SetActive (true);
				obj_enemy.SetActive (false);
			} else {
				obj_me.SetActive (false);
				obj_enemy.SetActive (true);
			}

			// Each gear slot with a non-empty name shows color plus name plus "+" plus level, e.g.
			// name "Blade" at level 4 gives color + "Blade+4", and its first two skill strings, so
			// skillStr needs at least two entries; an empty name shows the none texture and clears
			// the slot's labels.
			for (int i = 0; i < GameDataManager.gameData_rankpk.player[mIndex].zb.Length; i++) 
			{
				if (!string.IsNullOrEmpty(GameDataManager.gameData_rankpk.player[mIndex].zb[i].name)) 
				{
					// The color comes from the rate derived from the slot's skillStr, the same
					// rate ShowWeaponDetail uses for its name line.
					string zhuangbeiColor = GameDataManager.GetZhuangbeiColor (GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_rankpk.player[mIndex].zb[i].skillStr));
					label_playerDetail_gearName[i].text = zhuangbeiColor + GameDataManager.gameData_rankpk.player[mIndex].zb[i].name +"+"+ GameDataManager.gameData_rankpk.player[mIndex].zb[i].lv;
					label_playerDetail_gearName[i].gameObject.SetActive(true);
					obj_playerDetail_noneTexture[i].SetActive (false);
					label_playerDetail_gearSkill_1[i].text = GameDataManager.gameData_rankpk.player[mIndex].zb[i].skillStr[0];
					label_playerDetail_gearSkill_2[i].text = GameDataManager.gameData_rankpk.player[mIndex].zb[i].skillStr[1];
				} else {
					obj_playerDetail_noneTexture[i].SetActive (true);
					label_playerDetail_gearName[i].text = "";
					label_playerDetail_gearSkill_1[i].text = "";
					label_playerDetail_gearSkill_2[i].text = "";
				}
			}
		} else if (mType == 1) 
		{
			// Level ranking branch: same steps as the branch above, reading gameData_ranklv.
			int profession = GameDataManager.gameData_ranklv.player[mIndex].zhiye;
			if (!GameTextManager.roleName.ContainsKey(profession))
				profession = 1;
			label_playerDetail_zhiye.text = GameTextManager.roleName[profession] + "  " +GameTextManager.roleInfo [profession];
			label_playerDetail_name.text = GameDataManager.gameData_ranklv.player [mIndex].name + " " + GameTextManager.roleName [profession];
			label_playerDetail_level.text = "等级" + GameDataManager.gameData_ranklv.player [mIndex].lv.ToString ();
			label_playerDetail_zhanli.text = GameDataManager.gameData_ranklv.player [mIndex].zhanli.ToString ();
			label_playerDetail_wuli.text = GameDataManager.gameData_ranklv.player [mIndex].wulis.ToString ();
			label_playerDetail_minjie.text = GameDataManager.gameData_ranklv.player [mIndex].minjies.ToString ();
			label_playerDetail_dingli.text = GameDataManager.gameData_ranklv.player [mIndex].dinglis.ToString ();
			label_playerDetail_tizhi.text = GameDataManager.gameData_ranklv.player [mIndex].tizhis.ToString ();
			label_playerDetail_gongji.text = GameDataManager.gameData_ranklv.player [mIndex].gongjis.ToString ();
			label_playerDetail_mingzhong.text = GameDataManager.gameData_ranklv.player [mIndex].mingzhongs.ToString ();
			label_playerDetail_qixue.text = GameDataManager.gameData_ranklv.player [mIndex].qixues.ToString ();
			label_playerDetail_fangyu.text =GameDataManager.gameData_ranklv.player [mIndex].fangyus.ToString ();
			label_playerDetail_shanbi.text = GameDataManager.gameData_ranklv.player [mIndex].shanbis.ToString ();
			label_playerDetail_baoji.text = GameDataManager.gameData_ranklv.player [mIndex].baojis.ToString ();
			label_playerDetail_jianren.text = GameDataManager.gameData_ranklv.player [mIndex].jianrens.ToString ();
			label_playerDetail_fali.text = GameDataManager.gameData_ranklv.player [mIndex].falis.ToString ();

			if (GameDataManager.GetUserAccount () == GameDataManager.gameData_ranklv.player [mIndex].name) {
				obj_me.SetActive (true);
				obj_enemy.SetActive (false);
			} else {
				obj_me.SetActive (false);
				obj_enemy.SetActive (true);
			}

			for (int i = 0; i < GameDataManager.gameData_ranklv.player[mIndex].zb.Length; i++) 
			{
				if (!string.IsNullOrEmpty(GameDataManager.gameData_ranklv.player[mIndex].zb[i].name)) 
				{
					string zhuangbeiColor = GameDataManager.GetZhuangbeiColor (GameDataManager.GetZhuangbeiRate(GameDataManager.gameData_ranklv.player[mIndex].zb[i].skillStr));
					label_playerDetail_gearName[i].text = zhuangbeiColor + GameDataManager.gameData_ranklv.player[mIndex].zb[i].name +"+"+ GameDataManager.gameData_ranklv.player[mIndex].zb[i].lv;
					obj_playerDetail_noneTexture[i].SetActive (false);
					label_playerDetail_gearSkill_1[i].text = GameDataManager.gameData_ranklv.player[mIndex].zb[i].skillStr[0];
					label_playerDetail_gearSkill_2[i].text = GameDataManager.gameData_ranklv.player[mIndex].zb[i].skillStr[1];
				} else {
					obj_playerDetail_noneTexture[i].SetActive (true);
					label_playerDetail_gearName[i].text = GameTextManager.white + GameTextManager.gearTypeName [i+1];
					label_playerDetail_gearName[i].text = "";
					label_playerDetail_gearSkill_1[i].text = "";
					label_playerDetail_gearSkill_2[i].text = "";
				}
			}
		}
	}

	/// <summary>
	/// The icon name is cleared before the panel is hidden. ShowWeaponDetail sets it again on the
	/// next open.
	/// </summary>
	public void ClickBtn_gearDetail_close()
	{
		label_gearDetail_iconName.text = "";
		GameSoundManager.playTab();

		obj_gearDetail.SetActive(false);
	}

	/// <summary>
	/// Each of the six handlers checks its slot's gear name for the recorded player in the ranking
	/// picked by mType (0 reads rankpk, any other value ranklv); an empty slot only plays the
	/// sound, a filled one activates the gear panel before ShowWeaponDetail fills it.
	/// </summary>
	public void ClickBtn_playerDetail_weapon_1()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [0].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (0);
		}
	}

	public void ClickBtn_playerDetail_weapon_2()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [1].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (1);
		}
	}

	public void ClickBtn_playerDetail_weapon_3()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [2].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (2);
		}
	}

	public void ClickBtn_playerDetail_weapon_4()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [3].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (3);
		}
	}

	public void ClickBtn_playerDetail_weapon_5()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [4].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (4);
		}
	}

	public void ClickBtn_playerDetail_weapon_6()
	{
		GameSoundManager.playBtn();
		if (!string.IsNullOrEmpty ((mType == 0 ? GameDataManager.gameData_rankpk : GameDataManager.gameData_ranklv).player [mIndex].zb [5].name)) 
		{
			obj_gearDetail.SetActive(true);
			ShowWeaponDetail (5);
		}
	}

	/// <summary>
	/// weaponIndex is the 0-based gear slot of the player at mIndex in the ranking picked by mType;
	/// a type other than 0 or 1 changes nothing.
	/// </summary>
	public void ShowWeaponDetail(int weaponIndex)
	{
		if (mType == 0) 
		{
			label_gearDetail_iconName.text = GameDataManager.gameData_rankpk.player [mIndex].zb [weaponIndex].name;

			// buwei is used directly as an index into gearTypeName.
			label_gearDetail_type.text = GameTextManager.gearTypeName[GameDataManager.gameData_rankpk.player [mIndex].zb [weaponIndex].buwei];
			label_gearDetail_needLevel.text = GameDataManager.gameData_rankpk.player [mIndex].zb [weaponIndex].needlv.ToString ();

			// The rate derived from skillStr picks the name color, the rate name from
			// gearRateName[rate], and whether sockets are shown: only rate 3 shows them.
			int rate = GameDataManager.GetZhuangbeiRate (GameDataManager.gameData_rankpk.player [mIndex].zb [weaponIndex].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor (rate);
			if (rate == 3) 
			{
				// For each socket, kong 0 shows the empty-slot marker without the gem sprite and
				// clears the label; any non-zero value shows both, and the label shows
				// GetGemColor(kong) plus the gem name's first character only when kong is positive
				// and the name is non-empty, e.g. kong1 = 2 with name "Ruby" shows that color +
				// "R".
				if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong1 == 0)
				{
					obj_playerDetail_sprite_kong1.gameObject.SetActive(false);
					obj_playerDetail_empty_kong1.gameObject.SetActive(true);
					label_playerDetail_kongName1.text = "";
					label_playerDetail_kongName1.gameObject.SetActive(false);
				} 
				else 
				{
					if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong1 > 0 && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname1 != null && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname1 != "")
					{
						string colorStr = GameDataManager.GetGemColor(GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong1);
						label_playerDetail_kongName1.text = colorStr + GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname1.Substring(0, 1);
						label_playerDetail_kongName1.gameObject.SetActive(true);
					}
					else
						label_playerDetail_kongName1.gameObject.SetActive(false);
					obj_playerDetail_sprite_kong1.gameObject.SetActive(true);
					obj_playerDetail_empty_kong1.gameObject.SetActive(true);
				}
                // Sockets 2 and 3 follow the same rules with kong2/kongname2 and kong3/kongname3.
                if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong2 == 0)
                {
                    obj_playerDetail_sprite_kong2.gameObject.SetActive(false);
                    obj_playerDetail_empty_kong2.gameObject.SetActive(true);
                    label_playerDetail_kongName2.text = "";
					label_playerDetail_kongName2.gameObject.SetActive(false);
				} 
				else 
				{
					if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong2 > 0 && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname2 != null && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname2 != "")
					{
						string colorStr = GameDataManager.GetGemColor(GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong2);
						label_playerDetail_kongName2.text = colorStr + GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname2.Substring(0, 1);
						label_playerDetail_kongName2.gameObject.SetActive(true);
					}
					else
						label_playerDetail_kongName2.gameObject.SetActive(false);
					obj_playerDetail_sprite_kong2.gameObject.SetActive(true);
					obj_playerDetail_empty_kong2.gameObject.SetActive(true);
				}

				if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong3 == 0)
				{
					obj_playerDetail_sprite_kong3.gameObject.SetActive(false);
					obj_playerDetail_empty_kong3.gameObject.SetActive(true);
					label_playerDetail_kongName3.text = "";
					label_playerDetail_kongName3.gameObject.SetActive(false);
				} 
				else 
				{
					if (GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong3 > 0 && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname3 != null && GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname3 != "")
					{
						string colorStr = GameDataManager.GetGemColor(GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kong3);
						label_playerDetail_kongName3.text = colorStr + GameDataManager.gameData_rankpk.player[mIndex].zb[weaponIndex].kongname3.Substring(0, 1);
						label_playerDetail_kongName3.gameObject.SetActive(true);
					}
					else
						label_playerDetail_kongName3.gameObject.SetActive(false);
					obj_playerDetail_sprite_kong3.gameObject.SetActive(true);
					obj_playerDetail_empty_kong3.gameObject.SetActive(true);
				}
			}
			else 
			{
				// Any rate other than 3 hides all three sockets, empty-slot markers included, and
				// clears their labels, so nothing from previously viewed gear remains.
				obj_playerDetail_sprite_kong1.gameObject.SetActive(false);
				obj_playerDetail_empty_kong1.gameObject.SetActive(false);
				label_playerDetail_kongName1.text = "";
				label_playerDetail_kongName1.gameObject.SetActive(false);

				obj_playerDetail_sprite_kong2.gameObject.SetActive(false);
				obj_playerDetail_empty_kong2.gameObject.SetActive(false);
				label_playerDetail_kongName2.text = "";
				label_playerDetail_kongName2.gameObject.SetActive(false);

				obj_playerDetail_sprite_kong3.gameObject.SetActive(false);
				obj_playerDetail_empty_kong3.gameObject.SetActive(false);
				label_playerDetail_kongName3.text = "";
				label_playerDetail_kongName3.gameObject.SetActive(false);
			}

			// The name line is rate color + rate name, a space, rate color + gear name, a space,
			// then blue "+" and the level; e.g. level 5 ends in blue "+5".
			string lvStr = GameTextManager.blue+"+"+GameDataManager.gameData_rankpk.player[mIndex].zb [weaponIndex].lv.ToString();
			string gearRateName = zhuangbeiColor+GameTextManager.gearRateName[rate];
			label_gearDetail_name.text = gearRateName + " " + zhuangbeiColor + GameDataManager.gameData_rankpk.player[mIndex].zb [weaponIndex].name+" "+lvStr;

			// All skill labels are cleared first so gear with fewer skills does not keep lines
			// from the previously viewed gear.
			for (int i = 0; i < label_gearDetail_skill.Length; i++) 
			{
				label_gearDetail_skill [i].text = "";
			}
			// c packs non-empty entries into consecutive labels, while color follows the entry's
			// original position: 0 to 1 white, 2 to 6 yellow, 7 to 11 red, 12 orange, later
			// positions no prefix. E.g. entries at positions 0 and 3 fill labels 0 and 1, white
			// then yellow; the label array must hold as many labels as there are non-empty
			// entries.
			int c = 0;
			for (int i = 0; i < GameDataManager.gameData_rankpk.player[mIndex].zb [weaponIndex].skillStr.Length; i++) 
			{
				if (GameDataManager.gameData_rankpk.player[mIndex].zb [weaponIndex].skillStr [i] != "") 
				{
					string colorStr = "";
					if (i >= 0 && i < 2)
					{
						colorStr = GameTextManager.white;
					} 
					else if (i >= 2 && i < 7)
					{
						colorStr = GameTextManager.yellow;
					} 
					else if (i >= 7 && i < 12) 
					{
						colorStr = GameTextManager.red;
					} 
					else if (i == 12)
					{
						colorStr = GameTextManager.orange;
					}
					label_gearDetail_skill [c].text = colorStr + GameDataManager.gameData_rankpk.player[mIndex].zb [weaponIndex].skillStr [i];
					c++;
				}
			}
		} 
		else if (mType == 1) 
		{
			// Level ranking branch: same steps as the branch above, reading gameData_ranklv.
			label_gearDetail_iconName.text = GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].name;
			label_gearDetail_type.text = GameTextManager.gearTypeName[GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].buwei];
			label_gearDetail_needLevel.text = GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].needlv.ToString ();
			int rate = GameDataManager.GetZhuangbeiRate (GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].skillStr);
			string zhuangbeiColor = GameDataManager.GetZhuangbeiColor (rate);
			if (rate == 3) {
				if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong1 == 0) {
					obj_playerDetail_sprite_kong1.gameObject.SetActive (false);
					obj_playerDetail_empty_kong1.gameObject.SetActive (true);
					label_playerDetail_kongName1.text = "";
					label_playerDetail_kongName1.gameObject.SetActive (false);
				} else {
					if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong1 > 0 && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname1 != null && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname1 != "") {
						string colorStr = GameDataManager.GetGemColor (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong1);
						label_playerDetail_kongName1.text = colorStr + GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname1.Substring (0, 1);
						label_playerDetail_kongName1.gameObject.SetActive (true);
					}
					else
						label_playerDetail_kongName1.gameObject.SetActive (false);
					obj_playerDetail_sprite_kong1.gameObject.SetActive (true);
					obj_playerDetail_empty_kong1.gameObject.SetActive (true);
				}
				if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong2 == 0) {
					obj_playerDetail_sprite_kong2.gameObject.SetActive (false);
					obj_playerDetail_empty_kong2.gameObject.SetActive (true);
					label_playerDetail_kongName2.text = "";
					label_playerDetail_kongName2.gameObject.SetActive (false);
				} else {
					if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong2 > 0 && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname2 != null && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname2 != "") {
						string colorStr = GameDataManager.GetGemColor (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong2);
						label_playerDetail_kongName2.text = colorStr + GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname2.Substring (0, 1);
						label_playerDetail_kongName2.gameObject.SetActive (true);
					}
					else
						label_playerDetail_kongName2.gameObject.SetActive (false);
					obj_playerDetail_sprite_kong2.gameObject.SetActive (true);
					obj_playerDetail_empty_kong2.gameObject.SetActive (true);
				}

				if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong3 == 0) {
					obj_playerDetail_sprite_kong3.gameObject.SetActive (false);
					obj_playerDetail_empty_kong3.gameObject.SetActive (true);
					label_playerDetail_kongName3.text = "";
					label_playerDetail_kongName3.gameObject.SetActive (false);
				} else {
					if (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong3 > 0 && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname3 != null && GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname3 != "") {
						string colorStr = GameDataManager.GetGemColor (GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kong3);
						label_playerDetail_kongName3.text = colorStr + GameDataManager.gameData_ranklv.player [mIndex].zb [weaponIndex].kongname3.Substring (0, 1);
						label_playerDetail_kongName3.gameObject.SetActive (true);
					}
					else
						label_playerDetail_kongName3.gameObject.SetActive (false);
					obj_playerDetail_sprite_kong3.gameObject.SetActive (true);
					obj_playerDetail_empty_kong3.gameObject.SetActive (true);
				}
			} else {
				obj_playerDetail_sprite_kong1.gameObject.SetActive (false);
				obj_playerDetail_empty_kong1.gameObject.SetActive (false);
				label_playerDetail_kongName1.text = "";
				label_playerDetail_kongName1.gameObject.SetActive (false);

				obj_playerDetail_sprite_kong2.gameObject.SetActive (false);
				obj_playerDetail_empty_kong2.gameObject.SetActive (false);
				label_playerDetail_kongName2.text = "";
				label_playerDetail_kongName2.gameObject.SetActive (false);

				obj_playerDetail_sprite_kong3.gameObject.SetActive (false);
				obj_playerDetail_empty_kong3.gameObject.SetActive (false);
				label_playerDetail_kongName3.text = "";
				label_playerDetail_kongName3.gameObject.SetActive (false);
			}

			string lvStr = GameTextManager.blue+"+"+GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].lv.ToString();
			string gearRateName = zhuangbeiColor+GameTextManager.gearRateName[rate];
			label_gearDetail_name.text = gearRateName + " " + zhuangbeiColor + GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].name+" "+lvStr;

			for (int i = 0; i < label_gearDetail_skill.Length; i++) 
			{
				label_gearDetail_skill [i].text = "";
			}
			int c = 0;
			for (int i = 0; i < GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].skillStr.Length; i++) 
			{
				if (GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].skillStr [i] != "") 
				{
					string colorStr = "";
					if (i >= 0 && i < 2)
					{
						colorStr = GameTextManager.white;
					} 
					else if (i >= 2 && i < 7)
					{
						colorStr = GameTextManager.yellow;
					} 
					else if (i >= 7 && i < 12) 
					{
						colorStr = GameTextManager.red;
					} 
					else if (i == 12)
					{
						colorStr = GameTextManager.orange;
					}
					label_gearDetail_skill [c].text = colorStr + GameDataManager.gameData_ranklv.player[mIndex].zb [weaponIndex].skillStr [i];
					c++;
				}
			}
		}
	}
}
