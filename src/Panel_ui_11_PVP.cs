/*
 * Plays back a PVP fight one round at a time. RefreshMap stores the reply in fight and starts a
 * BattleProcess chain through Invoke. Each call draws one round and schedules the next, until
 * round_current passes the end of the round list. isInBattle blocks new challenges while a fight
 * plays. Skipping, by button or by the auto-battle setting, moves round_current to the end, so the
 * next call prints the result. RefreshExpBar redraws level, stamina and money from the stored role
 * status and experience percent, which Start and the end of each fight request again.
 */
using System;
using UnityEngine;

/// <summary>
/// 类说明：PVP战斗界面。挑战按钮发送 daguai(guaiid = -1)，Res_daguaiRes 把 init_guai_map 为 -1 的战斗交给
/// RefreshMap；回合每 timeInterval 秒写入战报，结束后显示结果和奖励。
/// </summary>
public class Panel_ui_11_PVP : MonoBehaviour
{
	public UIButton btn_fight;             //挑战
	public UIButton btn_skip;              //跳过战斗
	public UIButton btn_quit;              //退出
	public UILabel mapName;
	public UILabel label_tili;

	public GameObject obj_enemy;
	public Transform enemy_health_bar;
	public Transform enemy_mana_bar;
	public UILabel enemy_nameLabel;
	public Transform me_health_bar;
	public Transform me_mana_bar;
	public UILabel me_nameLabel;

	public GameObject Obj_expBar;
	public UILabel label_level;
	public UILabel label_coinNum;
	public UILabel label_diamondNum;

	public static bool isShowBattleNews = false;//战报是否显示
	private const int PVP_GUAI_ID = -1;         //PVP的对手编号，回复的 init_guai_map 同为 -1
	private GameData_daguai fight;              //正在播放的战斗
	private bool isInBattle = false;
	private bool isSkipBtnClicked = false;
	/// <summary>
	/// Index of the next round to draw; zeroed for every new fight.
	/// </summary>
	private int round_current = 0;
	/// <summary>
	/// Delay in seconds before the first round and between rounds.
	/// </summary>
	private float timeInterval = 0.5f;

	void Start ()
	{
		EventDelegate ed = new EventDelegate (this, "ClickBtn_fight");
		btn_fight.onClick.Add (ed);
		ed = new EventDelegate (this, "ClickBtn_skip");
		btn_skip.onClick.Add (ed);
		ed = new EventDelegate (this, "ClickBtn_quit");
		btn_quit.onClick.Add (ed);

		mapName.text = "PVP";
		me_nameLabel.text = GameDataManager.GetUserAccount ();
		obj_enemy.SetActive (false);
		label_level.text = "";
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());
		// Renumbers the skill sounds from the current skill list before any round calls
		// playHit_skill.
		GameTextManager.Set_skillIndex ();
		ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "进入了竞技场，点击挑战寻找对手");
	}

	//单击按钮：挑战
	private void ClickBtn_fight ()
	{
		GameSoundManager.playBtn ();
		// While a fight is playing, the click only plays the button sound.
		if (!isInBattle) {
			ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "在努力寻找对手中...");
			GameWWWManager.Order_daguai (GameDataManager.GetUserId (), PVP_GUAI_ID);
		}
	}

	//收到PVP战斗：开始播放
	public void RefreshMap ()
	{
		// Set even for a failed reply; BattleProcess checks for 10 before it shows floating damage
		// numbers.
		GamePlay_Panel.currentIndex = 10;
		isShowBattleNews = true;
		// A failed reply, or one with no round list, leaves isInBattle and the running fight as
		// they were.
		if (!GameDataManager.gameData_daguai.success || GameDataManager.gameData_daguai.zhandou == null) {
			return;
		}
		// Stops any chain left from an earlier fight, so two chains never advance the same
		// round_current.
		CancelInvoke ("BattleProcess");
		fight = GameDataManager.gameData_daguai;
		isInBattle = true;
		isSkipBtnClicked = false;
		round_current = 0;
		ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "遇到了玩家" + GameTextManager.red + fight.init_guai_name + GameTextManager.white + "，狭路相逢，开始战斗");
		obj_enemy.SetActive (true);
		enemy_nameLabel.text = fight.init_guai_name;
		// All four bars start full; the first round rescales them against the init_ values.
		SetBar (me_health_bar, 1, 1);
		SetBar (me_mana_bar, 1, 1);
		SetBar (enemy_health_bar, 1, 1);
		SetBar (enemy_mana_bar, 1, 1);
		Invoke ("BattleProcess", timeInterval);
	}

	//战斗过程：每次播放一个回合，回合放完后显示结果
	private void BattleProcess ()
	{
		// With auto battle on, the first tick skips. The same call then falls straight through to
		// the result, because the skip moved round_current to the end.
		if (!isSkipBtnClicked && GameDataManager.GetAutoBattle () == GameTextManager.ON) {
			ClickBtn_skip ();
		}
		if (round_current < fight.zhandou.Count) {
			GameData_daguai_zhandou z = fight.zhandou [round_current];
			SetBar (me_health_bar, z.g_hp, fight.init_me_hp);
			SetBar (me_mana_bar, z.g_mp, fight.init_me_mp);
			SetBar (enemy_health_bar, z.u_hp, fight.init_guai_hp);
			SetBar (enemy_mana_bar, z.u_mp, fight.init_guai_mp);
			// Attacker "g" is the player: the player's hits pop up at y 290, the opponent's at y
			// -180.
			bool isMe = z.attacker == "g";
			string who = isMe ? GameTextManager.green + GameDataManager.GetUserAccount () : GameTextManager.red + fight.init_guai_name;
			string skillColor = z.jineng_name != "普攻" ? GameTextManager.yellow : GameTextManager.white;
			// Two rounds share one number, so round_current 0 and 1 show as [1], and 2 and 3 as
			// [2].
			ShowText (GameTextManager.white + "[" + GameTextManager.yellow + (round_current / 2 + 1) + GameTextManager.white + "]" + who + GameTextManager.white + "使用了" + skillColor + z.jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + z.shanghai + GameTextManager.white + "点伤害");
			// Popups show only while the PVP screen is still the current one.
			if (GamePlay_Panel.currentIndex == 10) {
				GamePlay_Panel.ShowPopInfoNum ("-" + z.shanghai, isMe ? new Vector3 (-140f, 290f, 0f) : new Vector3 (-140f, -180f, 0f));
			}
			// Any move other than 普攻 plays its skill sound; a skill not in skillIndex falls back
			// to the player hit sound.
			if (z.jineng_name != "普攻") {
				GameSoundManager.playHit_skill (z.jineng_name);
			} else if (isMe) {
				GameSoundManager.playHit_me ();
			} else {
				GameSoundManager.playHit_enemy ();
			}
			round_current++;
			// Schedules the next round; the return keeps the result code from running until the
			// list is used up.
			Invoke ("BattleProcess", timeInterval);
			return;
		}
		//战斗结束：g_win 1-胜利 2-失败 3-回合数过多
		if (fight.g_win == 1) {
			ShowText (GameTextManager.green + "战斗结束：战斗胜利");
			obj_enemy.SetActive (false);
			ShowRewardText ();
		} else if (fight.g_win == 3) {
			ShowText (GameTextManager.red + "战斗结束：回合数太多体力不支，战斗失败");
		} else {
			ShowText (GameTextManager.red + "战斗结束：战斗失败");
		}
		// Clearing isInBattle lets the challenge button work again.
		isInBattle = false;
		// Role status and experience percent are requested again after each fight.
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());
	}

	//条形条：按当前值/初始值缩放
	private void SetBar (Transform bar, int value, int max)
	{
		value = Math.Max (value, 0);
		// Example: value 30 of max 120 gives scale 0.25; value -5 gives 0; value 150 of max 120
		// divides by 150 and gives 1; max 0 with value 0 divides by 1. So the scale stays in 0..1
		// and never divides by zero.
		bar.localScale = new Vector3 ((float)value / Math.Max (Math.Max (max, value), 1), 1f, 1f);
	}

	//显示奖励：写入战报，获得装备或道具时弹出提示
	private void ShowRewardText ()
	{
		// pop gathers the gear and item lines joined by CRLF, and lines counts them for
		// ShowPopInfo.
		string pop = "";
		int lines = 0;
		if (fight.jiangli.zb != null) {
			foreach (GameData_jiangli_zb zb in fight.jiangli.zb) {
				// rate must be 0..3 and buwei 0..6, the keys GameTextManager fills, or the
				// dictionary lookup throws.
				int rate = GameDataManager.GetZhuangbeiRate (zb.skillStr);
				string line = GameTextManager.green + "获取装备：" + GameDataManager.GetZhuangbeiColor (rate) + zb.name + "(" + GameTextManager.gearRateName [rate] + "-" + GameTextManager.gearTypeName [zb.buwei] + ")";
				// The trailing white tag resets the colour after the quality-coloured gear name.
				ShowText (line + GameTextManager.white);
				pop = pop + (lines > 0 ? "\r\n" : "") + line;
				lines++;
			}
		}
		if (fight.jiangli.daoju != null) {
			foreach (GameData_jiangli_daoju daoju in fight.jiangli.daoju) {
				string line = GameTextManager.green + "获取道具：" + GameTextManager.white + daoju.name;
				ShowText (line);
				pop = pop + (lines > 0 ? "\r\n" : "") + line;
				lines++;
			}
		}
		// Experience and the note go only to the battle log, not to the popup.
		if (fight.jiangli.earnExp > 0) {
			ShowText (GameTextManager.green + "获取经验：" + GameTextManager.white + fight.jiangli.earnExp + "点");
		}
		if (!string.IsNullOrEmpty (fight.note)) {
			ShowText (GameTextManager.yellow + fight.note);
		}
		// The popup and reward sound appear only when gear or items dropped.
		if (lines > 0) {
			GameSoundManager.playReward2 ();
			GamePlay_Panel.ShowPopInfo (pop, lines);
		}
	}

	//单击按钮：跳过战斗
	private void ClickBtn_skip ()
	{
		// Works once per fight. The chain already scheduled keeps running, and its next call finds
		// round_current at the end and prints the result.
		if (isInBattle && !isSkipBtnClicked) {
			round_current = fight.zhandou.Count;
			ShowText (GameTextManager.blue + "跳过战斗");
			isSkipBtnClicked = true;
		}
	}

	//单击按钮：退出，回到战斗界面
	private void ClickBtn_quit ()
	{
		GameSoundManager.playBtn ();
		Destroy (gameObject);
		// Clears the PVP flag and the screen index before reopening the battle screen through
		// GamePlay_Panel.
		Panel_ui_2_Battle.isPVP = false;
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_1_battle ();
	}

	//显示文字内容
	private void ShowText (string text)
	{
		Buluo_News_Label.AddText (text);
	}

	//更新经验条和玩家信息
	public void RefreshExpBar ()
	{
		// gameData_getpercent is on a 0..100 scale: 45 gives a bar scale of 0.45, and anything
		// over 100 is clamped to a full bar.
		float percent = GameDataManager.gameData_getpercent / 100f;
		if (percent > 1f) {
			percent = 1f;
		}
		Obj_expBar.transform.localScale = new Vector3 (percent, 1f, 1f);
		label_tili.text = "体力：" + GameDataManager.gameData_getrolestatus.tili;
		label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString ();
		label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString ();
	}
}
