/*
 * Runs a boss fight panel. Start registers the buttons, requests map, role and percent data, and
 * begins a timed intro in PrepareBattle. When the intro finishes, Update sends one boss-fight
 * request after timeSearch seconds. A successful result reaching RefreshMap starts BattleProcess,
 * which replays the server's precomputed rounds one every half second, updating bars, log text and
 * effects. After the last round it maps g_win to battleStatus, prints the outcome and rewards, and
 * ResetText then destroys the panel and hands control back to GamePlay_Panel.
 */
using System;
using UnityEngine;
public class Panel_ui_18_bossBattle : MonoBehaviour
{
	private int enemy_amount = 1;
	public UIButton btn_choose;
	public UIButton btn_skip;
	public UIButton btn_qq;
	public UIButton btn_quit;
	/// <summary>
	/// Stops a skip from running twice in one battle; SetBattleInfo clears it when a new battle
	/// starts.
	/// </summary>
	private bool isSkipBtnClicked;
	public UILabel mapName;
	public UILabel label_tili;
	public static string mapNameStr;
	/// <summary>
	/// 0 while rounds are still replaying; set from g_win after the last round to 1 (defeat), 2
	/// (victory) or 3 (too many rounds). It is static, so every instance shares it.
	/// </summary>
	private static int battleStatus;
	/// <summary>
	/// Index into zhandou, where each entry is one attack; two entries make one displayed turn.
	/// </summary>
	private int round_current = 1;
	private int totalNum = 2;
	private string enemy_name;
	public GameObject obj_enemy;
	public GameObject[] obj_enemy_texture;
	private int mapGuaiId_current = 0;
	private int mapGuaiId_previous = 0;
	public Transform enemy_health_bar;
	public Transform enemy_mana_bar;
	public UILabel enemy_nameLabel;
	public TweenPosition enemy_healthTween;
	public TweenAlpha enemy_hitEffect;
	public TweenAlpha enemy_baojiEffect;
	public TweenAlpha enemy_shanbiEffect;
	private string me_name;
	public Transform me_health_bar;
	public Transform me_mana_bar;
	public UILabel me_nameLabel;
	public TweenPosition me_healthTween;
	public TweenAlpha me_hitEffect;
	public TweenAlpha me_baojiEffect;
	public TweenAlpha me_shanbiEffect;
	public TweenAlpha label_jinengUseEffect_me;
	public TweenAlpha label_jinengUseEffect_enmey;
	public TweenAlpha lable_jinengDesEffect;
	public UILabel label_jinengUse_me;
	public UILabel label_jinengUse_enmey;
	public UILabel lable_jinengDes;
	/// <summary>
	/// Positions for floating damage numbers: index 0 is used when the attacker is "g", index 1
	/// when it is "u".
	/// </summary>
	private Vector3[] hitEffectPosition;
	public UISpriteAnimation me_battleEffect;
	public UISpriteAnimation enemy_battleEffect;
	public int timeSearch;
	/// <summary>
	/// Static gate read by Update and BattleProcess; SetBattleInfo sets it true, and Start, intro
	/// step 4 and RefreshMap_failToSearchMonster set it false.
	/// </summary>
	public static bool isInBattle;
	private float time_current;
	private float time_previous;
	public static bool isGetmapOrderSendByPlayer;
	public static bool isDaguaiOrderSendByPlayer;
	public static bool isShowBattleNews;
	/// <summary>
	/// Seconds between replayed rounds, and also the delay before the first round.
	/// </summary>
	private float timeInterval = 0.5f;
	public GameObject Obj_expBar;
	public UILabel label_level;
	public UILabel label_coinNum;
	public UILabel label_diamondNum;
	/// <summary>
	/// Intro step counter: steps 0 to 4 print the intro lines, and 5 marks the intro as done, which
	/// lets Update start searching.
	/// </summary>
	private int battlePrepareIndex = 0;
	private int bossIndex;
	/// <summary>
	/// Limits Order_daguai to one send for each panel instance.
	/// </summary>
	private bool isBossApiSent;
	private void Start()
	{
		this.timeSearch = 3;
		Panel_ui_18_bossBattle.isInBattle = false;
		this.time_current = Time.time;
		this.time_previous = this.time_current;
		this.isBossApiSent = false;
		// Set early because Update, BattleProcess and hitEffectTweenStart only act while
		// currentIndex is 18.
		GamePlay_Panel.currentIndex = 18;
		this.SetHitEffectPositions();
		EventDelegate item = new EventDelegate (this, "ClickBtn_choose");
		this.btn_choose.onClick.Add (item);
		item = new EventDelegate (this, "ClickBtn_skip");
		this.btn_skip.onClick.Add (item);
		item = new EventDelegate (this, "ClickBtn_qq");
		this.btn_qq.onClick.Add (item);
		item = new EventDelegate (this, "ClickBtn_quit");
		this.btn_quit.onClick.Add (item);
		this.mapName.text = "boss挑战";
		this.me_nameLabel.text = GameDataManager.GetUserAccount ();
		Panel_ui_18_bossBattle.isGetmapOrderSendByPlayer = false;
		// Sent with isGetmapOrderSendByPlayer already false, so this request is not marked as
		// coming from the player.
		GameWWWManager.Order_getmap(GameDataManager.GetUserId ());
		Panel_ui_18_bossBattle.isShowBattleNews = true;
		this.isSkipBtnClicked = false;
		this.label_level.text = "";
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId ());
        GameWWWManager.Order_getpercent(GameDataManager.GetUserId ());
		GameTextManager.Set_skillIndex();
		// Starts the intro at step 0; it then calls itself once a second until it reaches step 5.
		this.battlePrepareIndex = 0;
		this.PrepareBattle ();
	}
	private void SetHitEffectPositions()
	{
		this.hitEffectPosition = new Vector3[2];
		this.hitEffectPosition[0] = new Vector3(158f, 288f, 0f);
		this.hitEffectPosition[1] = new Vector3(-135f, 288f, 0f);
	}
	/// <summary>
	/// Refills all four bars, shows both names and zeroes battleStatus and round_current, so the
	/// replay starts at the first zhandou entry.
	/// </summary>
	private void SetBattleInformation()
	{
		this.me_name = GameDataManager.GetUserAccount ();
		this.me_health_bar.localScale = new Vector3(1f, 1f, 1f);
		this.me_mana_bar.localScale = new Vector3(1f, 1f, 1f);
		this.me_nameLabel.text = this.me_name;
		this.enemy_name = GameDataManager.gameData_bossBattle.init_guai_name;
		this.enemy_health_bar.localScale = new Vector3(1f, 1f, 1f);
		this.enemy_mana_bar.localScale = new Vector3(1f, 1f, 1f);
		this.enemy_nameLabel.text = this.enemy_name;
		Panel_ui_18_bossBattle.battleStatus = 0;
		this.round_current = 0;
		this.enemy_health_bar.gameObject.SetActive (true);
	}
	/// <summary>
	/// Starts a battle only if the result succeeded and has round data; otherwise it does nothing.
	/// The first BattleProcess call runs after timeInterval.
	/// </summary>
	public void SetBattleInfo()
	{
		if (GameDataManager.gameData_bossBattle.success && GameDataManager.gameData_bossBattle.zhandou != null)
		{
			Panel_ui_18_bossBattle.isInBattle = true;
			this.isSkipBtnClicked = false;
			this.enemy_name = GameDataManager.gameData_bossBattle.init_guai_name;
			this.ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "遇到了boss" + GameTextManager.red + this.enemy_name + GameTextManager.white + "，开始战斗");
            this.obj_enemy.SetActive (true);
			this.SetBattleInformation ();
			Panel_ui_18_bossBattle.battleStatus = 0;
			base.Invoke ("BattleProcess", this.timeInterval);
		}
	}
	/// <summary>
	/// Re-schedules itself through Invoke after each round it shows. Once round_current reaches the
	/// round count, one call sets battleStatus from g_win and schedules another call, and that next
	/// call prints the result and queues ResetText.
	/// </summary>
	private void BattleProcess()
	{
		// With auto battle set to 1, the first call skips straight to the result.
		if (Panel_ui_18_bossBattle.isInBattle && !this.isSkipBtnClicked && GameDataManager.GetAutoBattle () == 1)
		{
			this.ClickBtn_skip ();
		}
		// Each end state logs its message and a notice of automatic exit, refreshes role data, and
		// destroys the panel through ResetText 3 seconds later.
		if (Panel_ui_18_bossBattle.battleStatus == 1 || Panel_ui_18_bossBattle.battleStatus == 2 || Panel_ui_18_bossBattle.battleStatus == 3)
		{
			if (Panel_ui_18_bossBattle.battleStatus == 1) {
				this.ShowText (GameTextManager.red + "战斗结束：战斗失败。");
				this.ShowText (GameTextManager.white + "3秒钟后自动退出");
                this.RefreshUIData ();
				base.Invoke ("ResetText", 3f);
			} else {
				if (Panel_ui_18_bossBattle.battleStatus == 2) {
					this.ShowText (GameTextManager.green + "战斗结束：战斗胜利!");
					this.ShowText (GameTextManager.white + "3秒钟后自动退出");
                    this.obj_enemy.SetActive (false);
					this.ShowRewardText ();
                    // The reward popup appears only if this panel is still the current one.
                    if (GamePlay_Panel.currentIndex == 18) {
                        this.ShowRewardPopUI ();
                    }
                    this.RefreshUIData ();
					base.Invoke ("ResetText", 3f);
				} else {
					if (Panel_ui_18_bossBattle.battleStatus == 3)
					{
						this.ShowText (GameTextManager.red + "战斗结束：回合数太多体力不支，战斗失败。");
						this.ShowText (GameTextManager.white + "3秒钟后自动退出");
                        this.RefreshUIData ();
						base.Invoke ("ResetText", 3f);
					}
				}
			}
		}
		else
		{
			if (GameDataManager.gameData_bossBattle.zhandou != null)
			{
				if (this.round_current < GameDataManager.gameData_bossBattle.zhandou.Count)
				{
					// Two entries make one turn: round_current 0 and 1 give turn 1, 2 and 3 give
					// turn 2, and 5 gives turn 3.
					int turn = this.round_current / 2 + 1;
					int g_hp = GameDataManager.gameData_bossBattle.zhandou[this.round_current].g_hp;
					int g_mp = GameDataManager.gameData_bossBattle.zhandou[this.round_current].g_mp;
					int u_hp = GameDataManager.gameData_bossBattle.zhandou[this.round_current].u_hp;
					int u_mp = GameDataManager.gameData_bossBattle.zhandou[this.round_current].u_mp;
					int init_me_hp = GameDataManager.gameData_bossBattle.init_me_hp;
					int init_me_mp = GameDataManager.gameData_bossBattle.init_me_mp;
					int init_guai_hp = GameDataManager.gameData_bossBattle.init_guai_hp;
					int init_guai_mp = GameDataManager.gameData_bossBattle.init_guai_mp;
					// Negative values are clamped to 0, and a maximum is raised when a round
					// reports more than it, so each bar scale stays between 0 and 1. For example,
					// init_me_hp 100 with g_hp 120 gives a maximum of 120 and a scale of 1, and
					// g_hp -5 gives a scale of 0.
					if (g_hp < 0)
					{
						g_hp = 0;
					}
					if (g_mp < 0)
					{
						g_mp = 0;
					}
					if (g_hp > init_me_hp)
					{
						init_me_hp = g_hp;
					}
					if (g_mp > init_me_mp)
					{
						init_me_mp = g_mp;
					}
					if (u_hp < 0)
					{
						u_hp = 0;
					}
					if (u_mp < 0)
					{
						u_mp = 0;
					}
					if (u_hp > init_guai_hp)
					{
						init_guai_hp = u_hp;
					}
					if (u_mp > init_guai_mp)
					{
						init_guai_mp = u_mp;
					}
					// The g values drive the player's bars and the u values drive the enemy's
					// bars.
					this.me_health_bar.localScale = new Vector3((float)g_hp / init_me_hp, 1f, 1f);
					this.me_mana_bar.localScale = new Vector3((float)g_mp / init_me_mp, 1f, 1f);
					this.enemy_health_bar.localScale = new Vector3((float)u_hp / init_guai_hp, 1f, 1f);
					this.enemy_mana_bar.localScale = new Vector3((float)u_mp / init_guai_mp, 1f, 1f);
					string userAccount = GameDataManager.GetUserAccount ();
					string init_guai_name = GameDataManager.gameData_bossBattle.init_guai_name;
					string jineng_name = GameDataManager.gameData_bossBattle.zhandou[this.round_current].jineng_name;
					string jineng_des = GameDataManager.gameData_bossBattle.zhandou[this.round_current].jineng_des;
					int shanghai = GameDataManager.gameData_bossBattle.zhandou[this.round_current].shanghai;
					string jinengColor = GameTextManager.white;
					// Any skill other than "普攻" is shown in yellow and, below, also triggers the
					// skill label, the description and the skill sound.
					if (jineng_name != "普攻")
					{
						jinengColor = GameTextManager.yellow;
					}
					// A "g" row is logged under the player's account name and a "u" row under the
					// boss name. A row with any other attacker value only advances the round.
					if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].attacker == "g")
					{
						this.me_healthTween.PlayForward ();
						// Called before round_current is incremented, so the damage number comes
						// from this same row.
						this.hitEffectTweenStart (1);
						this.ShowText (GameTextManager.white + "[" + GameTextManager.yellow + turn + GameTextManager.white + "]" + GameTextManager.green + userAccount + GameTextManager.white + "使用了" + jinengColor + jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害" + GameTextManager.white);
						if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].baoji)
						{
							this.me_baojiEffect.gameObject.SetActive (true);
							this.me_baojiEffect.PlayForward ();
						}
						if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].shanbi)
						{
							this.me_shanbiEffect.gameObject.SetActive (true);
							this.me_shanbiEffect.PlayForward ();
						}
						if (jineng_name != "普攻")
						{
							this.label_jinengUse_me.text = jineng_name;
							this.label_jinengUseEffect_me.gameObject.SetActive (true);
							this.label_jinengUseEffect_me.PlayForward ();
							this.lable_jinengDes.text = jineng_name + ": " + jineng_des;
							this.lable_jinengDesEffect.gameObject.SetActive (true);
							this.lable_jinengDesEffect.PlayForward ();
							GamePlay_Panel.ShowPopInfo ("使用技能：" + GameTextManager.yellow + jineng_name);
							GameSoundManager.playHit_skill (jineng_name);
						}
                        else
                            GameSoundManager.playHit_me();
                    }
                    else {
						if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].attacker == "u")
						{
							this.enemy_healthTween.PlayForward ();
							this.hitEffectTweenStart (0);
							this.ShowText (GameTextManager.white + "[" + GameTextManager.yellow + turn + GameTextManager.white + "]" + GameTextManager.red + init_guai_name + GameTextManager.white + "使用了" + jinengColor + jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害" + GameTextManager.white);
							if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].baoji)
							{
								this.enemy_baojiEffect.gameObject.SetActive (true);
								this.enemy_baojiEffect.PlayForward ();
							}
							if (GameDataManager.gameData_bossBattle.zhandou[this.round_current].shanbi)
							{
								this.enemy_shanbiEffect.gameObject.SetActive (true);
								this.enemy_shanbiEffect.PlayForward ();
							}
							if (jineng_name != "普攻")
							{
								this.label_jinengUse_enmey.text = jineng_name;
								this.label_jinengUseEffect_enmey.gameObject.SetActive (true);
								this.label_jinengUseEffect_enmey.PlayForward ();
								this.lable_jinengDes.text = jineng_name + ": " + jineng_des;
								this.lable_jinengDesEffect.gameObject.SetActive (true);
								this.lable_jinengDesEffect.PlayForward ();
								GameSoundManager.playHit_skill (jineng_name);
							}
                            else
                                GameSoundManager.playHit_enemy();
                        }
					}
					// Moves to the next row, then schedules the next call; a skip that sets
					// round_current to the count sends the next call to the result branch.
					this.round_current++;
					base.Invoke ("BattleProcess", this.timeInterval);
				}
				else
				{
					// g_win values 1, 2 and 3 map to victory, defeat and round-limit defeat.
					if (GameDataManager.gameData_bossBattle.g_win == 1) {
						Panel_ui_18_bossBattle.battleStatus = 2;
					} else {
						if (GameDataManager.gameData_bossBattle.g_win == 2) {
							Panel_ui_18_bossBattle.battleStatus = 1;
						} else {
							if (GameDataManager.gameData_bossBattle.g_win == 3)
							{
								Panel_ui_18_bossBattle.battleStatus = 3;
							}
						}
					}
					base.Invoke ("BattleProcess", this.timeInterval);
				}
			}
		}
	}
	public void meHealthTweenEnd()
	{
		this.me_healthTween.ResetToBeginning ();
	}
	public void enemyHealthTweenEnd_1()
	{
		this.enemy_healthTween.ResetToBeginning ();
	}
	/// <summary>
	/// Shows "-damage" from the current zhandou row at hitEffectPosition[0] for index 1 or at [1]
	/// for index 0. It does nothing for any other index, when round_current is past the end, or
	/// when another panel is current.
	/// </summary>
	public void hitEffectTweenStart(int index)
	{
		if (index == 1)
		{
			this.SetHitEffectPositions ();
			if (GameDataManager.gameData_bossBattle.zhandou != null && this.round_current < GameDataManager.gameData_bossBattle.zhandou.Count && GamePlay_Panel.currentIndex == 18)
			{
				int shanghai = GameDataManager.gameData_bossBattle.zhandou[this.round_current].shanghai;
				if (GamePlay_Panel.currentIndex == 18)
				{
					GamePlay_Panel.ShowPopInfoNum ("-" + shanghai, this.hitEffectPosition[0]);
				}
			}
		}
		else
		{
			if (index == 0)
			{
				this.SetHitEffectPositions ();
				if (GameDataManager.gameData_bossBattle.zhandou != null && this.round_current < GameDataManager.gameData_bossBattle.zhandou.Count && GamePlay_Panel.currentIndex == 18)
				{
					int shanghai = GameDataManager.gameData_bossBattle.zhandou[this.round_current].shanghai;
					if (GamePlay_Panel.currentIndex == 18)
					{
						GamePlay_Panel.ShowPopInfoNum ("-" + shanghai, this.hitEffectPosition[1]);
					}
				}
			}
		}
	}
	public void hitEffectTweenEnd()
	{
	}
	/// <summary>
	/// One shared end callback, so both sides' critical-hit effects are reset and hidden together.
	/// </summary>
	public void baojiEffectTweenEnd()
	{
		this.me_baojiEffect.ResetToBeginning ();
		this.enemy_baojiEffect.ResetToBeginning ();
		this.me_baojiEffect.gameObject.SetActive (false);
		this.enemy_baojiEffect.gameObject.SetActive (false);
	}
	/// <summary>
	/// Same shared reset as the critical-hit callback, applied to the dodge effects.
	/// </summary>
	public void shanbiEffectTweenEnd()
	{
		this.me_shanbiEffect.ResetToBeginning ();
		this.enemy_shanbiEffect.ResetToBeginning ();
		this.me_shanbiEffect.gameObject.SetActive (false);
		this.enemy_shanbiEffect.gameObject.SetActive (false);
	}
	public void jineng_me_EffectTweenEnd()
	{
		this.label_jinengUseEffect_me.ResetToBeginning ();
		this.label_jinengUseEffect_me.gameObject.SetActive (false);
	}
	public void jineng_enemy_EffectTweenEnd()
	{
		this.label_jinengUseEffect_enmey.ResetToBeginning ();
		this.label_jinengUseEffect_enmey.gameObject.SetActive (false);
	}
	public void jinengDes_EffectTweenEnd()
	{
		this.lable_jinengDesEffect.ResetToBeginning ();
		this.lable_jinengDesEffect.gameObject.SetActive (false);
	}
	private void ShowText(string text)
	{
		Buluo_News_Label.AddText (text);
	}
	/// <summary>
	/// Logs each equipment reward in its rarity color with its rate and slot names, then each item
	/// and the experience if above 0. The reward sound plays only when at least one equipment or
	/// item was received.
	/// </summary>
	private void ShowRewardText()
	{
		if (GameDataManager.gameData_bossBattle.jiangli.zb != null)
		{
			for (int i = 0; i < GameDataManager.gameData_bossBattle.jiangli.zb.Count; i++)
			{
				GameData_jiangli_zb gameData_jiangli_zb = GameDataManager.gameData_bossBattle.jiangli.zb[i];
				// The rate is used as an index into gearRateName, and buwei as an index into
				// gearTypeName, so both must fall within those arrays.
				int zhuangbeiRate_skill = GameDataManager.GetZhuangbeiRate(gameData_jiangli_zb.skillStr);
				string zhuangbeiColor_skill = GameDataManager.GetZhuangbeiColor(zhuangbeiRate_skill);
				Buluo_News_Label.AddText(GameTextManager.green + "获取装备：" + zhuangbeiColor_skill + gameData_jiangli_zb.name + "(" + GameTextManager.gearRateName[zhuangbeiRate_skill] + "-" + GameTextManager.gearTypeName[gameData_jiangli_zb.buwei] + ")" + GameTextManager.white);
			}
		}
		if (GameDataManager.gameData_bossBattle.jiangli.daoju != null)
		{
			for (int j = 0; j < GameDataManager.gameData_bossBattle.jiangli.daoju.Count; j++)
			{
				GameData_jiangli_daoju gameData_jiangli_daoju = GameDataManager.gameData_bossBattle.jiangli.daoju[j];
				Buluo_News_Label.AddText(GameTextManager.green + "获取道具：" + GameTextManager.white + gameData_jiangli_daoju.name);
			}
		}
		if (GameDataManager.gameData_bossBattle.jiangli.earnExp > 0)
		{
			Buluo_News_Label.AddText(GameTextManager.green + "获取经验：" + GameTextManager.white + GameDataManager.gameData_bossBattle.jiangli.earnExp + "点");
		}
		if ((GameDataManager.gameData_bossBattle.jiangli.zb != null && GameDataManager.gameData_bossBattle.jiangli.zb.Count > 0) || (GameDataManager.gameData_bossBattle.jiangli.daoju != null && GameDataManager.gameData_bossBattle.jiangli.daoju.Count > 0))
		{
			GameSoundManager.playReward2 ();
		}
		// A non-empty note is logged and also sends Order_yijianfenjie for each of the six
		// categories whose auto setting is 1.
		if (GameDataManager.gameData_bossBattle.note != null && GameDataManager.gameData_bossBattle.note != "")
		{
			Buluo_News_Label.AddText(GameTextManager.yellow + GameDataManager.gameData_bossBattle.note);
			if (GameDataManager.Get_yijianfenjie_auto_1 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 1);
			}
			if (GameDataManager.Get_yijianfenjie_auto_2 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 2);
			}
			if (GameDataManager.Get_yijianfenjie_auto_3 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 3);
			}
			if (GameDataManager.Get_yijianfenjie_auto_4 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 4);
			}
			if (GameDataManager.Get_yijianfenjie_auto_5 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 5);
			}
			if (GameDataManager.Get_yijianfenjie_auto_6 () == 1)
			{
				GameWWWManager.Order_yijianfenjie (GameDataManager.GetUserId (), 1, 6);
			}
		}
	}
	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so the following line still runs on
	/// this instance.
	/// </summary>
	private void ResetText()
	{
		this.isBossApiSent = false;
		UnityEngine.Object.Destroy (base.gameObject);
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_19_boss ();
	}
	/// <summary>
	/// Restarts the intro at step 2, which skips the blank and the entering lines.
	/// </summary>
	private void ResetbossBattle()
	{
		this.battlePrepareIndex = 2;
		this.PrepareBattle ();
	}
	/// <summary>
	/// Jumps round_current to the end so the next BattleProcess call goes to the result branch. It
	/// acts only once per battle, but the button sound always plays.
	/// </summary>
	private void ClickBtn_skip()
	{
		GameSoundManager.playBtn ();
		if (Panel_ui_18_bossBattle.isInBattle && !this.isSkipBtnClicked)
		{
			if (GameDataManager.gameData_bossBattle.zhandou != null)
			{
				this.round_current = GameDataManager.gameData_bossBattle.zhandou.Count;
			}
			this.ShowText (GameTextManager.blue + "跳过战斗");
			this.isSkipBtnClicked = true;
		}
	}
	private void ClickBtn_qq()
	{
		GameSoundManager.playBtn ();
	}
	private void ClickBtn_quit()
	{
		this.ResetText ();
	}
	/// <summary>
	/// Marks both requests as sent by the player before asking for the map again.
	/// </summary>
	private void ClickBtn_choose()
	{
		GameSoundManager.playBtn ();
		Panel_ui_18_bossBattle.isGetmapOrderSendByPlayer = true;
		Panel_ui_18_bossBattle.isDaguaiOrderSendByPlayer = true;
		GameWWWManager.Order_getmap (GameDataManager.GetUserId ());
	}
	public void RefreshMap_failToSearchMonster()
	{
		Panel_ui_18_bossBattle.isInBattle = false;
	}
	/// <summary>
	/// Both branches pick the last monster whose id matches GetGuaiId_daguai, or index 0 if none
	/// matches, and store the map name. Only a successful result shows the enemy texture and starts
	/// the battle.
	/// </summary>
	public void RefreshMap()
	{
		if (!GameDataManager.gameData_bossBattle.success)
		{
			this.round_current = 0;
			int mapId_daguai = GameDataManager.GetMapId_daguai ();
			int guaiIndex = 0;
			for (int i = 0; i < GameDataManager.gameData_getMap[mapId_daguai].guai.Count; i++)
			{
				if (GameDataManager.gameData_getMap[mapId_daguai].guai[i].id == GameDataManager.GetGuaiId_daguai ())
				{
					guaiIndex = i;
				}
			}
            Panel_ui_18_bossBattle.mapNameStr = GameDataManager.gameData_getMap[mapId_daguai].name;
            GameData_getMap_guai gameData_getmap_guai = GameDataManager.gameData_getMap[mapId_daguai].guai[guaiIndex];
            this.mapName.text = "boss挑战";
		}
		else
		{
			if (GameDataManager.gameData_bossBattle.success)
			{
				this.round_current = 0;
                GamePlay_Panel.currentIndex = 18;
                Panel_ui_18_bossBattle.isShowBattleNews = true;
				int mapId_daguai = GameDataManager.GetMapId_daguai ();
				int guaiIndex = 0;
				for (int j = 0; j < GameDataManager.gameData_getMap[mapId_daguai].guai.Count; j++)
				{
					if (GameDataManager.gameData_getMap[mapId_daguai].guai[j].id == GameDataManager.GetGuaiId_daguai ())
					{
						guaiIndex = j;
						this.mapGuaiId_current = GameDataManager.gameData_getMap[mapId_daguai].guai[j].id;
					}
				}
                Panel_ui_18_bossBattle.mapNameStr = GameDataManager.gameData_getMap[mapId_daguai].name;
                GameData_getMap_guai gameData_getmap_guai = GameDataManager.gameData_getMap[mapId_daguai].guai[guaiIndex];
                this.mapName.text = "boss挑战";
				this.obj_enemy_texture [0].SetActive (true);
				this.SetBattleInfo ();
			}
		}
	}
	private void ShowRewardPopUI()
	{
	}
	public void RefreshUI_hide()
	{
		Panel_ui_18_bossBattle.isShowBattleNews = false;
	}
	public void RefreshUI_show()
	{
		Panel_ui_18_bossBattle.isShowBattleNews = true;
	}
	public void RefreshRoleStatus()
	{
		this.label_tili.text = "体力：" + GameDataManager.gameData_getrolestatus.tili.ToString();
		this.label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv.ToString() + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		this.label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString ();
		this.label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString ();
	}
	private void RefreshUIData()
	{
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId ());
        GameWWWManager.Order_getpercent(GameDataManager.GetUserId ());
	}
	/// <summary>
	/// The percent becomes the bar scale: for example, 45 gives 0.45.
	/// </summary>
	public void RefreshExpBar()
	{
		float expScale = GameDataManager.gameData_getpercent / 100f;
		this.Obj_expBar.transform.localScale = new Vector3(expScale, 1f, 1f);
		this.label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv.ToString() + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		this.label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString();
		this.label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString();
	}
	/// <summary>
	/// Steps run one second apart: 0 writes a blank line, 1 writes the entering line, 2 and 3 write
	/// the searching line, and 4 clears isInBattle and moves to 5 without scheduling another call.
	/// </summary>
	private void PrepareBattle()
	{
		if (this.battlePrepareIndex == 0)
		{
			this.ShowText ("");
			this.battlePrepareIndex++;
			base.Invoke ("PrepareBattle", 1f);
		}
		else
		{
			if (this.battlePrepareIndex == 1)
			{
				this.ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "进入了战斗区域");
				this.battlePrepareIndex++;
				base.Invoke ("PrepareBattle", 1f);
			}
			else
			{
				if (this.battlePrepareIndex == 2)
				{
					this.ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "在努力寻找boss中...");
					this.battlePrepareIndex++;
					base.Invoke ("PrepareBattle", 1f);
				}
				else
				{
					if (this.battlePrepareIndex == 3)
					{
						this.ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "在努力寻找boss中...");
						this.battlePrepareIndex++;
						base.Invoke ("PrepareBattle", 1f);
					}
					else
					{
						if (this.battlePrepareIndex == 4)
						{
							Panel_ui_18_bossBattle.isInBattle = false;
							this.battlePrepareIndex++;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Stores the boss index sent with Order_daguai; it must be set before Update fires that
	/// request.
	/// </summary>
	public void SetInfo(int index)
	{
		this.bossIndex = index;
	}
	/// <summary>
	/// Once the intro is done and no battle is running, this logs a search line every time more
	/// than timeSearch seconds pass. Because time_previous is set in Start and the intro takes
	/// about 4 s, which is more than 3, the first search, and the only request, fires as soon as
	/// step 5 is reached.
	/// </summary>
	private void Update()
	{
        if (!Panel_ui_18_bossBattle.isInBattle && this.battlePrepareIndex >= 5 && GamePlay_Panel.currentIndex == 18)
        {
            this.time_current = Time.time;
            if (Math.Abs(this.time_current - this.time_previous) > this.timeSearch)
            {
                this.ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "在努力寻找boss中...");
                this.mapName.text = "boss挑战";
                this.obj_enemy.SetActive(false);
                this.me_health_bar.localScale = new Vector3(1f, 1f, 1f);
                this.me_mana_bar.localScale = new Vector3(1f, 1f, 1f);
                this.time_previous = this.time_current;
                Panel_ui_18_bossBattle.isDaguaiOrderSendByPlayer = false;
                if (!this.isBossApiSent)
                {
                    GameWWWManager.Order_daguai(GameDataManager.GetUserId(), this.bossIndex);
                    this.isBossApiSent = true;
                }
            }
        }
	}
}
