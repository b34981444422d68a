/*
 * Plays back a dungeon fight that the server has already decided. RefreshFuben copies
 * gameData_fuben into fight, resets the counters and starts a chain of Invoke calls; each
 * BattleProcess call shows one zhandou entry and schedules the next. When the entries run out, or
 * the skip button or auto-battle jumps round_current to the end, the result and rewards go to the
 * news label and the same two requests as Start are sent again. RefreshExpBar fills the header
 * from the cached role status, and Update closes the panel once GamePlay_Panel.currentIndex leaves
 * 5.
 */
using System;
using UnityEngine;

/// <summary>
/// 类说明：地宫战斗界面。RefreshFuben 播放 gameData_fuben（可能在 Start 之前调用）：每 timeInterval 秒一个回合写入战报，
/// 怪物按 guai 的顺序出场，当前怪物的血量(u_hp)降到 0 时换下一个；结束后显示结果和奖励，退出按钮回到地宫列表。
/// </summary>
public class Panel_ui_6_fuBen_Battle : MonoBehaviour
{
	public UIButton btn_skip;              //跳过战斗
	public UIButton btn_quit;              //退出，回到地宫列表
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

	private GameData_fuben fight;          //正在播放的地宫战斗
	private int guaiIndex;                 //当前出场的怪物
	private string enemy_name = "";
	private int enemy_hp;
	private int enemy_mp;
	private bool isInBattle = false;
	private bool isSkipBtnClicked = false;
	private int round_current = 0;
	private float timeInterval = 0.5f;

	void Start ()
	{
		EventDelegate ed = new EventDelegate (this, "ClickBtn_skip");
		btn_skip.onClick.Add (ed);
		ed = new EventDelegate (this, "ClickBtn_quit");
		btn_quit.onClick.Add (ed);
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());
	}

	//收到地宫战斗：开始播放
	public void RefreshFuben ()
	{
		// 本界面不在 Buluo_News_Label 的开关名单里，借用战斗界面的开关显示战报
		Panel_ui_2_Battle.isShowBattleNews = true;
		GameTextManager.Set_skillIndex ();
		mapName.text = Panel_ui_6_fuBen.mapNameStr;
		me_nameLabel.text = GameDataManager.GetUserAccount ();
		// 被拒绝的挑战不打断正在播放的战斗
		if (!GameDataManager.gameData_fuben.success || GameDataManager.gameData_fuben.zhandou == null) {
			return;
		}
		// Stops any chain left from an earlier fight, so only one BattleProcess sequence writes to
		// the news and the bars.
		CancelInvoke ("BattleProcess");
		fight = GameDataManager.gameData_fuben;
		isInBattle = true;
		isSkipBtnClicked = false;
		round_current = 0;
		guaiIndex = 0;
		ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "进入了" + GameTextManager.blue + Panel_ui_6_fuBen.mapNameStr + GameTextManager.white + "，开始战斗");
		obj_enemy.SetActive (true);
		ShowEnemy ();
		SetBar (me_health_bar, 1, 1);
		SetBar (me_mana_bar, 1, 1);
		Invoke ("BattleProcess", timeInterval);
	}

	//显示当前怪物
	private void ShowEnemy ()
	{
		// Without a matching guai entry the previous name and maxima stay, but the bars still
		// reset to full.
		if (fight.guai != null && guaiIndex < fight.guai.Count) {
			enemy_name = fight.guai [guaiIndex].init_guai_name;
			enemy_hp = fight.guai [guaiIndex].init_guai_hp;
			enemy_mp = fight.guai [guaiIndex].init_guai_mp;
		}
		enemy_nameLabel.text = enemy_name;
		SetBar (enemy_health_bar, 1, 1);
		SetBar (enemy_mana_bar, 1, 1);
	}

	//战斗过程：每次播放一个回合，回合放完后显示结果
	private void BattleProcess ()
	{
		// With auto-battle on, the first call already jumps round_current to the end, so the
		// result is shown at once in that same call.
		if (!isSkipBtnClicked && GameDataManager.GetAutoBattle () == GameTextManager.ON) {
			ClickBtn_skip ();
		}
		if (round_current < fight.zhandou.Count) {
			GameData_daguai_zhandou z = fight.zhandou [round_current];
			SetBar (me_health_bar, z.g_hp, fight.init_me_hp);
			SetBar (me_mana_bar, z.g_mp, fight.init_me_mp);
			// Enemy bars scale against the current monster's starting values, which are held in
			// enemy_hp and enemy_mp.
			SetBar (enemy_health_bar, z.u_hp, enemy_hp);
			SetBar (enemy_mana_bar, z.u_mp, enemy_mp);
			bool isMe = z.attacker == "g";
			string who = isMe ? GameTextManager.green + GameDataManager.GetUserAccount () : GameTextManager.red + enemy_name;
			string skillColor = z.jineng_name != "普攻" ? GameTextManager.yellow : GameTextManager.white;
			// Two entries share a round number: round_current 0 and 1 show [1], and 2 and 3 show
			// [2].
			ShowText (GameTextManager.white + "[" + GameTextManager.yellow + (round_current / 2 + 1) + GameTextManager.white + "]" + who + GameTextManager.white + "使用了" + skillColor + z.jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + z.shanghai + GameTextManager.white + "点伤害");
			GamePlay_Panel.ShowPopInfoNum ("-" + z.shanghai, isMe ? new Vector3 (-140f, 290f, 0f) : new Vector3 (-140f, -180f, 0f));
			if (z.jineng_name != "普攻") {
				GameSoundManager.playHit_skill (z.jineng_name);
			} else if (isMe) {
				GameSoundManager.playHit_me ();
			} else {
				GameSoundManager.playHit_enemy ();
			}
			// 当前怪物倒下，下一个出场
			if (isMe && z.u_hp <= 0 && fight.guai != null && guaiIndex + 1 < fight.guai.Count) {
				guaiIndex++;
				ShowEnemy ();
				ShowText (GameTextManager.red + enemy_name + GameTextManager.white + "出现了");
			}
			round_current++;
			Invoke ("BattleProcess", timeInterval);
			return;
		}
		//战斗结束：g_win 为 true 时胜利
		if (fight.g_win) {
			ShowText (GameTextManager.green + "战斗结束：战斗胜利");
			obj_enemy.SetActive (false);
			ShowRewardText ();
		} else {
			ShowText (GameTextManager.red + "战斗结束：战斗失败");
		}
		// Also clears the battle panel's static flag; the two requests after it are the same ones
		// Start sends.
		isInBattle = false;
		Panel_ui_2_Battle.isInBattle = false;
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());
	}

	//条形条：按当前值/初始值缩放
	private void SetBar (Transform bar, int value, int max)
	{
		value = Math.Max (value, 0);
		// The ratio stays within 0..1: value 30 of max 120 gives 0.25, a negative value gives 0, a
		// value above max gives 1, and max 0 with value 0 divides by 1 rather than 0.
		bar.localScale = new Vector3 ((float)value / Math.Max (Math.Max (max, value), 1), 1f, 1f);
	}

	//显示奖励：地宫只给装备和经验
	private void ShowRewardText ()
	{
		string pop = "";
		int lines = 0;
		if (fight.jiangli.zb != null) {
			foreach (GameData_jiangli_zb zb in fight.jiangli.zb) {
				int rate = GameDataManager.GetZhuangbeiRate (zb.skillStr);
				string line = GameTextManager.green + "获取装备：" + GameDataManager.GetZhuangbeiColor (rate) + zb.name + "(" + GameTextManager.gearRateName [rate] + "-" + GameTextManager.gearTypeName [zb.buwei] + ")";
				ShowText (line + GameTextManager.white);
				// Only equipment goes into the popup, one line each, joined by CRLF. Experience
				// appears in the news only, so a fight that gives just experience plays no reward
				// sound.
				pop = pop + (lines > 0 ? "\r\n" : "") + line;
				lines++;
			}
		}
		if (fight.jiangli.earnExp > 0) {
			ShowText (GameTextManager.green + "获取经验：" + GameTextManager.white + fight.jiangli.earnExp + "点");
		}
		if (lines > 0) {
			GameSoundManager.playReward2 ();
			GamePlay_Panel.ShowPopInfo (pop, lines);
		}
	}

	//单击按钮：跳过战斗
	private void ClickBtn_skip ()
	{
		if (isInBattle && !isSkipBtnClicked) {
			// Moves the cursor past the last entry, so the next BattleProcess call goes straight
			// to the result.
			round_current = fight.zhandou.Count;
			ShowText (GameTextManager.blue + "跳过战斗");
			isSkipBtnClicked = true;
		}
	}

	//单击按钮：退出，回到地宫列表（ShowFuben 只在 currentIndex 不为 5 时打开）
	private void ClickBtn_quit ()
	{
		// Destroy only takes effect at the end of the frame, so the lines after it still run.
		Destroy (gameObject);
		GamePlay_Panel.currentIndex = -1;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_6_fuben ();
	}

	//显示文字内容
	private void ShowText (string text)
	{
		Buluo_News_Label.AddText (text);
	}

	//更新经验条和玩家信息
	public void RefreshExpBar ()
	{
		// gameData_getpercent is out of 100 and is capped at a full bar: 45 gives 0.45 and 130
		// gives 1.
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

	// 本界面不在 GamePlay_Panel 的界面名单里，打开别的界面时自己关闭
	void Update ()
	{
		if (GamePlay_Panel.currentIndex != 5) {
			Destroy (gameObject);
		}
	}
}
