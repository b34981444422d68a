/*
 * Runs the idle battle screen. While no battle is running and no panel is open, Update sends a
 * daguai request every timeSearch seconds. RefreshMap handles the reply: it relabels the map and,
 * on success, calls SetBattleInfo, which starts BattleProcess. BattleProcess replays the zhandou
 * list one entry per Invoke tick, scaling the health and mana bars and writing lines to
 * Buluo_News_Label. Once the list is used up, it maps g_win to battleStatus, shows the outcome and
 * rewards, and requests fresh role data. The other buttons open the settings, PVP, cross-server,
 * ads and bag panels, and the toggles are stored through GameDataManager.
 */
using System;
using UnityEngine;
using System.Timers;

/// <summary>
/// 类说明：战斗界面
/// </summary>
public class Panel_ui_2_Battle : MonoBehaviour
{
	//UI标签组件
	public UIButton btn_choose;            //按下该按钮显示其他界面
	public UIButton btn_skip;              //战斗终止
	public UIButton btn_qq;                //官方QQ群
	/// <summary>
	/// Lets ClickBtn_skip act once per battle. Start and SetBattleInfo clear it, and ClickBtn_skip
	/// sets it.
	/// </summary>
	private bool isSkipBtnClicked = false;
	public UILabel mapName;                //显示地图名
	public UILabel label_tili;			   //体力

	//Android当前Activity
	private AndroidJavaObject jo;

	//游戏逻辑变量
	public static string mapNameStr;        //显示战斗地图名
	/// <summary>
	/// Static, so every instance shares it. Only the g_win mapping in BattleProcess sets a final
	/// value, and SetBattleInformation and SetBattleInfo put it back to 0.
	/// </summary>
	private static int battleStatus;        //战斗状态： 0-战斗未结束，1-主机战斗失败，2-主机战斗胜利，3-战斗回合数过多
	private string enemy_name;              //敌人姓名

	public GameObject obj_enemy;
	public GameObject[] obj_enemy_texture;
	/// <summary>
	/// RefreshMap compares this with mapGuaiId_previous and shows obj_enemy_texture[0] only when
	/// the monster id changes. Both start at 0.
	/// </summary>
	private int mapGuaiId_current;
	private int mapGuaiId_previous;

	//战斗人物UI变量
	//怪物信息
	public Transform enemy_health_bar;     //生命条形条
	public Transform enemy_mana_bar;       //魔法条形条
	public UILabel enemy_nameLabel;        //显示敌人姓名
	public TweenPosition enemy_healthTween;//怪物生命丢失效果
	public TweenAlpha enemy_hitEffect;     //怪物被打伤效果
	public TweenAlpha enemy_baojiEffect;   //怪物被打中暴击效果
	public TweenAlpha enemy_shanbiEffect;  //怪物躲闪效果
	//玩家信息
	private string me_name;                //玩家姓名
	public Transform me_health_bar;        //生命条
	public Transform me_mana_bar;          //魔法条
	public UILabel me_nameLabel;           //显示玩家姓名
	public TweenPosition me_healthTween;   //玩家生命丢失效果
	public TweenAlpha me_hitEffect;        //玩家被打伤效果
	public TweenAlpha me_baojiEffect;	   //玩家被打中暴击效果
	public TweenAlpha me_shanbiEffect;     //玩家躲闪效果
	public TweenAlpha label_jinengUseEffect_me;   //使用技能效果
	public TweenAlpha label_jinengUseEffect_enmey;//使用技能效果
	public TweenAlpha lable_jinengDesEffect;      //场上技能描述显示
	public UILabel label_jinengUse_me;     //技能名称显示
	public UILabel label_jinengUse_enmey;  //技能名称显示
	public UILabel lable_jinengDes;        //技能描述显示

	/// <summary>
	/// SetHitEffectPositions rebuilds this before every damage popup. hitEffectTweenStart(1) uses
	/// slot 0 and hitEffectTweenStart(0) uses slot 1.
	/// </summary>
	private Vector3[] hitEffectPosition;   //打击特效显示位置
	public UISpriteAnimation me_battleEffect;   //开始进战斗效果
	public UISpriteAnimation enemy_battleEffect;//开始进战斗效果

	//动态加载资源
	public GameObject ChooseMap_Panel;//The choose map panel
	public GameObject	ChooseMapMonster_Panel;// The choose map monster panel

	/// <summary>
	/// Measured in seconds against Time.time. Start sets it to 3, which replaces any value assigned
	/// in the inspector.
	/// </summary>
	public int timeSearch; //每次寻找怪物时间间隔
	//战斗UI信息(战斗伤害请查看类：Game_Data)
	//战斗次数
	private int enemy_amount = 1;         //目前怪物的数量
	/// <summary>
	/// This is an index into the zhandou list, not the round number that is displayed.
	/// SetBattleInformation and RefreshMap reset it to 0, BattleProcess increments it, and
	/// ClickBtn_skip jumps it to the list's Count.
	/// </summary>
	private int round_current = 1;        //目前已经进行了的回合数
	private int totalNum = 2;             //总共的回合数
	/// <summary>
	/// The delay, in seconds, between one BattleProcess tick and the next. Each tick schedules the
	/// next one with Invoke.
	/// </summary>
	private float timeInterval = 0.5f;    //回合之间显示的间隔

	/// <summary>
	/// While true, Update does not poll for monsters. SetBattleInfo sets it; BattleProcess clears
	/// it once the outcome has been shown, and RefreshMap_failToSearchMonster also clears it.
	/// </summary>
	public static bool isInBattle=false;//Whether the user is battling now
	/// <summary>
	/// Set by the choose button, it blocks polling in Update. In this class only Start and
	/// RefreshMap_failToSearchMonster clear it again.
	/// </summary>
	public static bool isChooseBtnClicked=false; //Whether the btn_choose button is clicked
	/// <summary>
	/// time_current and time_previous hold Time.time readings. Update compares them to space its
	/// search requests.
	/// </summary>
	private float time_current; //Record the current time
	private float time_previous;//Record the previous time

	//Execute right meanings
	//For example: if the user clicks the btn_choose button, we need to control how frequent it sends the order
	public static bool isGetmapOrderSendByPlayer=false;//Whether the getMap Order is from user click btn_choose button
	/// <summary>
	/// Set true on the choose click and false before each polled daguai request in Update; this
	/// class never reads it.
	/// </summary>
	public static bool isDaguaiOrderSendByPlayer=false;//Whether the daguai Order is from user click btn_choose button
	/// <summary>
	/// Start, RefreshUI_show and closing settings set it true; opening settings and RefreshUI_hide
	/// set it false.
	/// </summary>
	public static bool isShowBattleNews=false;//Whether the battle news is judged to show or hide

	//User Exp Level
	public GameObject Obj_expBar;
	public UILabel label_level;
	public UILabel label_coinNum;
	public UILabel label_diamondNum;

	//PVP
	public static bool isPVP=false;
	public UIButton btn_pvp;
	public GameObject obj_pvp_enter;
	public UIButton btn_pvp_enter;
	public UIButton btn_pvp_close;

	//Game music manager;
	private GameMusicManager gameMusicManager;

	//Setting
	public UIButton btn_setting;           //Setting Button
	public GameObject obj_setting;
	public UIButton btn_setting_close_1;
	public UIButton btn_setting_close_2;
	public UIButton btn_setting_1_autoBattle;		
	public GameObject obj_setting_1_autoBattle_check;
	public UIButton btn_setting_2_playMusic;
	public GameObject obj_setting_2_playMusic_check;
	public UIButton btn_setting_3_playSound;
	public GameObject obj_setting_3_playSound_check;
	public UIButton btn_setting_4_yijianfenjie;
	public GameObject obj_setting_4_yijianfenjie_check;
	public UIButton btn_setting_5_yijianfenjie;
	public GameObject obj_setting_5_yijianfenjie_check;
	public UILabel label_setting_5_yijianfenjie;
	public UIButton btn_setting_6_yijianfenjie;
	public GameObject obj_setting_6_yijianfenjie_check;
	public UILabel label_setting_6_yijianfenjie;
	public UIButton btn_setting_7_yijianfenjie;
	public GameObject obj_setting_7_yijianfenjie_check;
	public UILabel label_setting_7_yijianfenjie;
	public UIButton btn_setting_8_yijianfenjie;
	public GameObject obj_setting_8_yijianfenjie_check;
	public UILabel label_setting_8_yijianfenjie;
	public UIButton btn_setting_9_yijianfenjie;
	public GameObject obj_setting_9_yijianfenjie_check;
	public UILabel label_setting_9_yijianfenjie;
	public UIButton btn_setting_10_yijianfenjie;
	public GameObject obj_setting_10_yijianfenjie_check;
	public UILabel label_setting_10_yijianfenjie;

	//背包复接
	public static bool isKuang=false;
	public UIButton btn_kuang;
	public UIButton btn_mail;
	public UIButton btn_boss;

	//Ads
	public UIButton btn_ads;
	public GameObject obj_ads;
	public UIButton btn_ads_yes;
	public UIButton btn_ads_close;

	//Kuafu
	public static bool isKuafu=false;
	public UIButton btn_Kuafu;
	public GameObject obj_Kuafu_enter;
	public UIButton btn_Kuafu_enter;
	public UIButton btn_Kuafu_close;


	// Use this for initialization
	void Start ()
	{
		// Static fields keep their values across scene loads, so Start resets the flags and the
		// clock here before Update begins polling.
		timeSearch = 3; //Initial search time is 3 seconds

		isInBattle = false;
		isChooseBtnClicked = false;
		time_current = Time.time;
		// Starting time_previous at the current time delays the first automatic search by
		// timeSearch seconds instead of firing it on the first frame.
		time_previous = time_current;
		// Requires an active object named GameMusicManager in the scene. Find returns null
		// otherwise, and GetComponent would then throw.
		gameMusicManager = GameObject.Find ("GameMusicManager").GetComponent<GameMusicManager> ();

		//战斗药剂数目初始化
		SetHitEffectPositions ();

		//添加按钮单击事件
		EventDelegate ed_btn_0 = new EventDelegate (this, "ClickBtn_choose");
		// EventDelegate binds each handler by its method-name string, so a renamed ClickBtn_
		// method must be renamed in the matching string as well.
		btn_choose.onClick.Add (ed_btn_0);
		EventDelegate ed_btn_1 = new EventDelegate (this, "ClickBtn_skip");
		btn_skip.onClick.Add (ed_btn_1);
		EventDelegate ed_btn_2 = new EventDelegate (this, "ClickBtn_qq");
		btn_qq.onClick.Add (ed_btn_2);

		//PVP
		EventDelegate ed_btn_3 = new EventDelegate (this, "ClickBtn_pvp");
		btn_pvp.onClick.Add (ed_btn_3);
		EventDelegate ed_btn_4 = new EventDelegate (this, "ClickBtn_pvp_enter");
		btn_pvp_enter.onClick.Add (ed_btn_4);
		EventDelegate ed_btn_5 = new EventDelegate (this, "ClickBtn_pvp_close");
		btn_pvp_close.onClick.Add (ed_btn_5);

		//Kuafu
		EventDelegate ed_btn_6 = new EventDelegate (this, "ClickBtn_Kuafu");
		btn_Kuafu.onClick.Add (ed_btn_6);
		EventDelegate ed_btn_7 = new EventDelegate (this, "ClickBtn_Kuafu_enter");
		btn_Kuafu_enter.onClick.Add (ed_btn_7);
		EventDelegate ed_btn_8 = new EventDelegate (this, "ClickBtn_Kuafu_close");
		btn_Kuafu_close.onClick.Add (ed_btn_8);

		//Ads
		EventDelegate ed_btn_9 = new EventDelegate (this, "ClickBtn_ads");
		btn_ads.onClick.Add (ed_btn_9);
		EventDelegate ed_btn_10 = new EventDelegate (this, "ClickBtn_ads_yes");
		btn_ads_yes.onClick.Add (ed_btn_10);
		EventDelegate ed_btn_11 = new EventDelegate (this, "ClickBtn_ads_close");
		btn_ads_close.onClick.Add (ed_btn_11);


		//背包系统
		EventDelegate ed_btn_12 = new EventDelegate (this, "ClickBtn_kuang");
		btn_kuang.onClick.Add (ed_btn_12);
		EventDelegate ed_btn_13 = new EventDelegate (this, "ClickBtn_mail");
		btn_mail.onClick.Add (ed_btn_13);
		EventDelegate ed_btn_14 = new EventDelegate (this, "ClickBtn_boss");
		btn_boss.onClick.Add (ed_btn_14);

		//Setting
		EventDelegate ed_btn_20 = new EventDelegate (this, "ClickBtn_setting");
		btn_setting.onClick.Add(ed_btn_20);
		EventDelegate ed_btn_21 = new EventDelegate (this, "ClickBtn_setting_close");
		// Both close buttons share one handler, so either one hides the settings panel and turns
		// the news back on.
		btn_setting_close_1.onClick.Add(ed_btn_21);
		EventDelegate ed_btn_22 = new EventDelegate (this, "ClickBtn_setting_close");
		btn_setting_close_2.onClick.Add(ed_btn_22);
		EventDelegate ed_btn_23 = new EventDelegate (this, "ClickBtn_setting_1_autoBattle");
		btn_setting_1_autoBattle.onClick.Add(ed_btn_23);
		EventDelegate ed_btn_24 = new EventDelegate (this, "ClickBtn_setting_2_playMusic");
		btn_setting_2_playMusic.onClick.Add(ed_btn_24);
		EventDelegate ed_btn_25 = new EventDelegate (this, "ClickBtn_setting_3_playSound");
		btn_setting_3_playSound.onClick.Add(ed_btn_25);
		EventDelegate ed_btn_26 = new EventDelegate (this, "ClickBtn_setting_4_yijianfenjie");
		btn_setting_4_yijianfenjie.onClick.Add(ed_btn_26);
		EventDelegate ed_btn_27 = new EventDelegate (this, "ClickBtn_setting_5_yijianfenjie");
		btn_setting_5_yijianfenjie.onClick.Add(ed_btn_27);
		EventDelegate ed_btn_28 = new EventDelegate (this, "ClickBtn_setting_6_yijianfenjie");
		btn_setting_6_yijianfenjie.onClick.Add(ed_btn_28);
		EventDelegate ed_btn_29 = new EventDelegate (this, "ClickBtn_setting_7_yijianfenjie");
		btn_setting_7_yijianfenjie.onClick.Add(ed_btn_29);
		EventDelegate ed_btn_30 = new EventDelegate (this, "ClickBtn_setting_8_yijianfenjie");
		btn_setting_8_yijianfenjie.onClick.Add(ed_btn_30);
		EventDelegate ed_btn_31 = new EventDelegate (this, "ClickBtn_setting_9_yijianfenjie");
		btn_setting_9_yijianfenjie.onClick.Add(ed_btn_31);
		EventDelegate ed_btn_32 = new EventDelegate (this, "ClickBtn_setting_10_yijianfenjie");
		btn_setting_10_yijianfenjie.onClick.Add(ed_btn_32);

		//Label Initial
		mapName.text = mapNameStr;
		me_nameLabel.text = GameDataManager.GetUserAccount();


		//Get map order send
		isGetmapOrderSendByPlayer = false;
		// This first map request is automatic, so the player flag is cleared before it goes out.
		GameWWWManager.Order_getmap (GameDataManager.GetUserId ());
		isShowBattleNews = true;//Default
		isSkipBtnClicked=false;//Default

		//Get rolestatus
		label_level.text = "";
		// label_level stays empty until the role-status reply fills it in through
		// RefreshRoleStatus or RefreshExpBar.
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		//Get percent
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());

		GameTextManager.Set_skillIndex ();
	}

	//战斗药剂数目位置设置
	private void SetHitEffectPositions ()
	{
		// Two fixed local positions for the damage numbers: one high at y 290 and one low at y
		// -180.
		hitEffectPosition = new Vector3[2];
		hitEffectPosition [0] = new Vector3 (-140f, 290f, 0f);
		hitEffectPosition [1] = new Vector3 (-140f, -180f, 0f);
	}

	//设置战斗信息
	private void SetBattleInformation ()
	{
		me_name = GameDataManager.GetUserAccount ();
		// The bars are reset to full scale and later shrink along x as BattleProcess scales them.
		me_health_bar.localScale = new Vector3 (1f, 1f, 1f);
		me_mana_bar.localScale = new Vector3 (1f, 1f, 1f);
		me_nameLabel.text = me_name;


		enemy_name = GameDataManager.gameData_daguai.init_guai_name;
		enemy_health_bar.localScale = new Vector3 (1f, 1f, 1f);
		enemy_mana_bar.localScale = new Vector3 (1f, 1f, 1f);
		enemy_nameLabel.text = enemy_name;

		// Both counters are reset so that the first BattleProcess tick reads zhandou entry 0.
		battleStatus = 0;
		round_current = 0;
		enemy_health_bar.gameObject.SetActive (true);
	}

	//收到大怪
	public void SetBattleInfo ()
	{
		// A battle starts only when the reply reports success and carries a zhandou list.
		// Otherwise nothing changes, and Update's gate decides whether polling continues.
		if (GameDataManager.gameData_daguai.success) {
			if (GameDataManager.gameData_daguai.zhandou != null) {
				isInBattle = true;
				isSkipBtnClicked = false;
				ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "找到" + GameTextManager.red + GameDataManager.gameData_daguai.init_guai_name + GameTextManager.white + "了，准备战斗");
				obj_enemy.SetActive (true);
				SetBattleInformation ();		
				battleStatus = 0;
				// Only the first tick is scheduled here; every later tick is scheduled by
				// BattleProcess itself.
				Invoke ("BattleProcess", timeInterval);
			}
		} 
	}

	//用户战斗过程
	private void BattleProcess ()
	{
		// With auto battle ON, the first tick calls ClickBtn_skip, which jumps round_current to
		// the end. The same tick then sets battleStatus from g_win, and the following tick shows
		// the result, so the round-by-round replay is skipped.
		if (isInBattle && !isSkipBtnClicked && GameDataManager.GetAutoBattle() == GameTextManager.ON) {
			ClickBtn_skip ();
		}
		// Final branch: it shows the outcome and schedules no further tick, which ends the Invoke
		// chain.
		if (battleStatus == 1 || battleStatus == 2 || battleStatus == 3) {
			if (battleStatus == 1) {
				ShowText (GameTextManager.red + "战斗结束：战斗失败");
				RefreshUIData ();
				Invoke("ResetText",1f);
			} else if (battleStatus == 2) {
				ShowText (GameTextManager.green + "战斗结束：战斗胜利");
				ShowRewardText ();
				// The reward popup appears only when no other panel is open; the reward text still
				// goes to the news log.
				if (GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
					ShowRewardPopUI ();
				}
				RefreshUIData ();
				Invoke("ResetText",1f);
			} else if (battleStatus == 3) {
				ShowText (GameTextManager.red + "战斗结束：回合数太多体力不支，战斗失败");
				RefreshUIData ();
				Invoke("ResetText",1f);
			}
			// Clearing isInBattle lets Update begin its search timer again.
			isInBattle = false;
		} else {
			// Replays one entry per tick for as long as entries remain.
			if (GameDataManager.gameData_daguai.zhandou!=null && round_current < GameDataManager.gameData_daguai.zhandou.Count) {
				//持续战斗过程：g_hp/g_mp是我方血蓝值变化， u_hp/u_mp是敌方血蓝变化
				int roundCount = round_current / 2 + 1;
				int me_g_hp = GameDataManager.gameData_daguai.zhandou [round_current].g_hp;
				int me_g_mp = GameDataManager.gameData_daguai.zhandou [round_current].g_mp;
				int enemy_u_hp = GameDataManager.gameData_daguai.zhandou [round_current].u_hp;
				int enemy_u_mp = GameDataManager.gameData_daguai.zhandou [round_current].u_mp;

				int me_init_hp = GameDataManager.gameData_daguai.init_me_hp;
				int me_init_mp = GameDataManager.gameData_daguai.init_me_mp;
				int enemy_init_hp = GameDataManager.gameData_daguai.init_guai_hp;
				int enemy_init_mp = GameDataManager.gameData_daguai.init_guai_mp;

				//Normalize the me_* and enemy_*
				if (me_g_hp < 0) {
					me_g_hp = 0;
				}
				if (me_g_mp < 0) {
					me_g_mp = 0;
				}
				if (me_g_hp > me_init_hp) {
					me_init_hp = me_g_hp;
				}
				if (me_g_mp > me_init_mp) {
					me_init_mp = me_g_mp;
				}

				if (enemy_u_hp < 0) {
					enemy_u_hp = 0;
				}
				if (enemy_u_mp < 0) {
					enemy_u_mp = 0;
				}
				if (enemy_u_hp > enemy_init_hp) {
					enemy_init_hp = enemy_u_hp;
				}
				if (enemy_u_mp > enemy_init_mp) {
					enemy_init_mp = enemy_u_mp;
				}

				// Each bar's x scale is the current value divided by its maximum; 30 hp out of 120
				// gives 0.25.
				me_health_bar.localScale = new Vector3 ((float)me_g_hp / (float)me_init_hp, 1f, 1f);
				me_mana_bar.localScale = new Vector3 ((float)me_g_mp / (float)me_init_mp, 1f, 1f);

				enemy_health_bar.localScale = new Vector3 ((float)enemy_u_hp / (float)enemy_init_hp, 1f, 1f);
				enemy_mana_bar.localScale = new Vector3 ((float)enemy_u_mp / (float)enemy_init_mp, 1f, 1f);

				string player_name = GameDataManager.GetUserAccount ();
				string enemy_name = GameDataManager.gameData_daguai.init_guai_name;
				string jinengName = GameDataManager.gameData_daguai.zhandou [round_current].jineng_name;
				string jinengDes = GameDataManager.gameData_daguai.zhandou [round_current].jineng_des;
				int skillDamage = GameDataManager.gameData_daguai.zhandou [round_current].shanghai;

				//Show the text
				string jinengColor = GameTextManager.white;
				// Any skill name other than the basic-attack literal is coloured yellow and,
				// further down, triggers the skill label, the description and the skill sound.
				if (jinengName != "普攻") {
					jinengColor = GameTextManager.yellow;
				}
				string meColor = GameTextManager.green;
				string enemyColor = GameTextManager.red;

				//me or enemy attack
				if (GameDataManager.gameData_daguai.zhandou [round_current].attacker == "g") {
					me_healthTween.PlayForward ();
					// Must run before round_current is incremented, because hitEffectTweenStart
					// reads the damage of the current entry.
					hitEffectTweenStart (1);
					ShowText (GameTextManager.white + "[" + GameTextManager.yellow +roundCount+ GameTextManager.white + "]" + meColor + player_name + GameTextManager.white +"使用了"+jinengColor+jinengName +GameTextManager.white + "，造成了" + GameTextManager.purple  + skillDamage + GameTextManager.white +"点伤害"+GameTextManager.white);

					if(GameDataManager.gameData_daguai.zhandou[round_current].baoji==true){
						me_baojiEffect.gameObject.SetActive(true);
						me_baojiEffect.PlayForward();
					}
					if(GameDataManager.gameData_daguai.zhandou[round_current].shanbi==true){
						me_shanbiEffect.gameObject.SetActive(true);
						me_shanbiEffect.PlayForward();
					}
					if (jinengName != "普攻") {
						//场上技能名称显示
						label_jinengUse_me.text=jinengName;
						label_jinengUseEffect_me.gameObject.SetActive(true);
						label_jinengUseEffect_me.PlayForward();

						//场上技能描述显示
						lable_jinengDes.text=jinengName+": "+jinengDes;
						lable_jinengDesEffect.gameObject.SetActive(true);
						lable_jinengDesEffect.PlayForward();
	
						//Pop up 使用技能
						GamePlay_Panel.ShowPopInfo("使用技能："+GameTextManager.yellow+jinengName);

						//Play sound effect according to the jinengname
						GameSoundManager.playHit_skill(jinengName);
					} else {
						GameSoundManager.playHit_me ();
					}
				} else if (GameDataManager.gameData_daguai.zhandou [round_current].attacker == "u") {
					enemy_healthTween.PlayForward ();
					hitEffectTweenStart (0);
					ShowText (GameTextManager.white + "[" + GameTextManager.yellow + roundCount+ GameTextManager.white + "]" +enemyColor + enemy_name + GameTextManager.white + "使用了"+jinengColor+jinengName  +GameTextManager.white+ "，造成了" + GameTextManager.purple + skillDamage + GameTextManager.white + "点伤害"+GameTextManager.white);

					if(GameDataManager.gameData_daguai.zhandou[round_current].baoji==true){
						enemy_baojiEffect.gameObject.SetActive(true);
						enemy_baojiEffect.PlayForward();
					}
					if(GameDataManager.gameData_daguai.zhandou[round_current].shanbi==true){
						enemy_shanbiEffect.gameObject.SetActive(true);
						enemy_shanbiEffect.PlayForward();
					}

					if (jinengName != "普攻") {
						//场上技能名称显示
						label_jinengUse_enmey.text=jinengName;
						label_jinengUseEffect_enmey.gameObject.SetActive(true);
						label_jinengUseEffect_enmey.PlayForward();

						//场上技能描述显示
						lable_jinengDes.text=jinengName+": "+jinengDes;
						lable_jinengDesEffect.gameObject.SetActive(true);
						lable_jinengDesEffect.PlayForward();

						//Play sound effect according to the jinengname
						GameSoundManager.playHit_skill(jinengName);
					} else {
						GameSoundManager.playHit_enemy ();
					}
				}

				// Advancing the index before scheduling the next tick makes every tick consume
				// exactly one entry.
				round_current++;
				Invoke ("BattleProcess", timeInterval);
			} else if (GameDataManager.gameData_daguai.zhandou != null) {//战斗结束后不久则自动重新开始
				if (GameDataManager.gameData_daguai.g_win == 1) {
					battleStatus = 2;
				} else if (GameDataManager.gameData_daguai.g_win == 2) {
					battleStatus = 1;
				} else if (GameDataManager.gameData_daguai.g_win == 3) {
					battleStatus = 3;
				}
				Invoke ("BattleProcess", timeInterval);
			}
		}
	}

	//平移效果
	public void meHealthTweenEnd ()
	{
		// Rewinding the tween lets the next PlayForward replay it from the start.
		me_healthTween.ResetToBeginning ();
	}

	public void enemyHealthTweenEnd_1 ()
	{
		enemy_healthTween.ResetToBeginning ();
	}

	public void hitEffectTweenStart (int index)
	{
		// The side index and the position slot are crossed: index 1 uses hitEffectPosition[0] and
		// index 0 uses hitEffectPosition[1]. A popup appears only while round_current is within
		// range and no other panel is open.
		if (index == 1) {
			//药剂数位置更新
			SetHitEffectPositions ();
			//Popup the damage number using the scroll effect
			if (GameDataManager.gameData_daguai.zhandou != null && round_current < GameDataManager.gameData_daguai.zhandou.Count && GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
				int shanghai = GameDataManager.gameData_daguai.zhandou [round_current].shanghai;
				if (GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
					GamePlay_Panel.ShowPopInfoNum ("-" + shanghai, hitEffectPosition[0]);
				}
			}	
		} else if (index == 0) {
			//药剂数位置更新
			SetHitEffectPositions ();
			//Popup the damage number using the scroll effect
			if (GameDataManager.gameData_daguai.zhandou != null && round_current < GameDataManager.gameData_daguai.zhandou.Count && GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
				int shanghai = GameDataManager.gameData_daguai.zhandou [round_current].shanghai;
				if (GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
					GamePlay_Panel.ShowPopInfoNum ("-" + shanghai, hitEffectPosition[1]);
				}
			}	
		}
	}

	public void hitEffectTweenEnd ()
	{
	}

	/// <summary>
	/// Resets and hides the crit effects on both sides at once, whichever one actually played.
	/// </summary>
	public void baojiEffectTweenEnd(){
		me_baojiEffect.ResetToBeginning ();
		enemy_baojiEffect.ResetToBeginning ();
		me_baojiEffect.gameObject.SetActive (false);
		enemy_baojiEffect.gameObject.SetActive (false);
	}
	/// <summary>
	/// Does the same for the dodge effects; deactivating them keeps them hidden until the next
	/// entry sets its shanbi flag.
	/// </summary>
	public void shanbiEffectTweenEnd(){
		me_shanbiEffect.ResetToBeginning ();
		enemy_shanbiEffect.ResetToBeginning ();
		me_shanbiEffect.gameObject.SetActive (false);
		enemy_shanbiEffect.gameObject.SetActive (false);
	}
	public void jineng_me_EffectTweenEnd(){
		label_jinengUseEffect_me.ResetToBeginning ();
		label_jinengUseEffect_me.gameObject.SetActive (false);
	}
	public void jineng_enemy_EffectTweenEnd(){
		label_jinengUseEffect_enmey.ResetToBeginning ();
		label_jinengUseEffect_enmey.gameObject.SetActive (false);
	}
	public void jinengDes_EffectTweenEnd(){
		lable_jinengDesEffect.ResetToBeginning ();
		lable_jinengDesEffect.gameObject.SetActive (false);
	}

	//显示文字内容
	private void ShowText (string text)
	{
		// The only way this class writes a battle line; every text message goes through
		// Buluo_News_Label.
		Buluo_News_Label.AddText (text);
	}

	//显示奖励
	private void ShowRewardText ()
	{
		// Each gear item's skillStr gives a rate, which selects the colour and indexes
		// gearRateName, while buwei indexes gearTypeName; both values must fall inside those
		// arrays.
		if (GameDataManager.gameData_daguai.jiangli.zb != null) {
			for (int i = 0; i < GameDataManager.gameData_daguai.jiangli.zb.Count; i++) {
				GameData_jiangli_zb jiangli = GameDataManager.gameData_daguai.jiangli.zb [i];
				int rate = GameDataManager.GetZhuangbeiRate (jiangli.skillStr);
				string color = GameDataManager.GetZhuangbeiColor (rate);
				Buluo_News_Label.AddText (GameTextManager.green + "获取装备：" + color + jiangli.name + "(" + GameTextManager.gearRateName [rate] + "-" + GameTextManager.gearTypeName [jiangli.buwei] + ")" + GameTextManager.white);
			}
		}
		if (GameDataManager.gameData_daguai.jiangli.daoju != null) {
			for (int i = 0; i < GameDataManager.gameData_daguai.jiangli.daoju.Count; i++) {
				GameData_jiangli_daoju jiangli = GameDataManager.gameData_daguai.jiangli.daoju [i];
				Buluo_News_Label.AddText (GameTextManager.green + "获取道具：" + GameTextManager.white + jiangli.name);
			}
		}
		// Experience is listed only when it is positive.
		if (GameDataManager.gameData_daguai.jiangli.earnExp > 0) {
			Buluo_News_Label.AddText (GameTextManager.green + "获取经验：" + GameTextManager.white + GameDataManager.gameData_daguai.jiangli.earnExp + "点");
		}
		//Play sound effect here
		if((GameDataManager.gameData_daguai.jiangli.zb!=null && GameDataManager.gameData_daguai.jiangli.zb.Count >0)||(GameDataManager.gameData_daguai.jiangli.daoju!=null && GameDataManager.gameData_daguai.jiangli.daoju.Count>0 )){
			GameSoundManager.playReward2();
		}

		//Send the note intially(First show the note)
		if(GameDataManager.gameData_daguai.note!=null && GameDataManager.gameData_daguai.note!=""){
			Buluo_News_Label.AddText (GameTextManager.yellow +GameDataManager.gameData_daguai.note);

			//有备注时按设置自动分解
			if(GameDataManager.Get_yijianfenjie_auto_1()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_1);
			}
			if(GameDataManager.Get_yijianfenjie_auto_2()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_2);
			}
			if(GameDataManager.Get_yijianfenjie_auto_3()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_3);
			}
			if(GameDataManager.Get_yijianfenjie_auto_4()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_4);
			}
			if(GameDataManager.Get_yijianfenjie_auto_5()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_5);
			}
			if(GameDataManager.Get_yijianfenjie_auto_6()==GameTextManager.ON){
				GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(),GameTextManager.ON,GameTextManager.STATUS_STORAGED_VALUE_6);
			}
		}

	}

	//清除显示
	private void ResetText ()
	{
	}

	//单击按钮：跳过战斗--单击进战斗领奖励
	private void ClickBtn_skip ()
	{
		// Acts only during a battle and only once. Setting round_current to Count does not cancel
		// the pending Invoke; the already scheduled tick finds the list used up and moves on to
		// the outcome.
		if (isInBattle&&!isSkipBtnClicked) {
			//battle continously end order send
			if (GameDataManager.gameData_daguai.zhandou != null) {
				// With a null zhandou list the index is left as it is and only the message and the
				// flag change.
				round_current = GameDataManager.gameData_daguai.zhandou.Count;
			}
			ShowText (GameTextManager.blue + "跳过战斗");
			isSkipBtnClicked=true;
		}
	}

	//单击按钮：官方QQ群
	private void ClickBtn_qq(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		AndroidJavaClass jc1 = new AndroidJavaClass ("com.taldatec.mytiaozhuan.appMainActivity");        
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");    
		
		ShowText ("进入官方QQ群号：100000000 获取攻略和进群礼包");

		// Takes the current activity from UnityPlayer's static field and passes it, together with
		// a link string, to a static Java method. This only works on an Android device.
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");   
		jc1.CallStatic ("joinQQGroup",jo,"mqqopensdkapi://bizAgent/qm/qr?url=http%3A%2F%2Fqm.qq.com%2Fcgi-bin%2Fqm%2Fqr%3Ffrom%3Dapp%26p%3Dandroid%26jump_from%3Dwebapi%26k%3DYOUR_QQ_GROUP_KEY");
	}


	//单击按钮:背包
	private void ClickBtn_kuang(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		isKuang = true;
		// The flag is set before control passes to GamePlay_Panel, so the flag is already true
		// when the bag panel opens.
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_12_kuang ();
	}
	
	//单击按钮：信箱
	private void ClickBtn_mail(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_14_mail ();
	}

	//单击按钮：BOSS介绍
	private void ClickBtn_boss(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_19_boss ();
	}

	//单击按钮：设置
	private void ClickBtn_setting(){
		//Play sound effect
		GameSoundManager.playBtn ();

		// Opening settings hides the battle news until a close button turns it back on.
		obj_setting.gameObject.SetActive(true);
		isShowBattleNews = false;
		Buluo_News_Label.AddText ("");

		//Set The Value
		if (GameDataManager.GetAutoBattle () == GameTextManager.OFF) {
			obj_setting_1_autoBattle_check.gameObject.SetActive (false);
		} else if (GameDataManager.GetAutoBattle () == GameTextManager.ON) {
			obj_setting_1_autoBattle_check.gameObject.SetActive (true);
		}
		// For music and sound, the mark is shown when the stored status is OFF, the reverse of the
		// other settings. The click handlers below keep the same pairing.
		if (GameDataManager.GetMusicStatus () == GameTextManager.OFF) {
			obj_setting_2_playMusic_check.gameObject.SetActive (true);
		} else if (GameDataManager.GetMusicStatus () == GameTextManager.ON) {
			obj_setting_2_playMusic_check.gameObject.SetActive (false);
		}
		if (GameDataManager.GetSoundStatus () == GameTextManager.OFF) {
			obj_setting_3_playSound_check.gameObject.SetActive (true);
		} else if (GameDataManager.GetSoundStatus () == GameTextManager.ON) {
			obj_setting_3_playSound_check.gameObject.SetActive (false);
		}
		   
		if (GameDataManager.GetAutoYijianfenjie () == GameTextManager.OFF) {
			obj_setting_4_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.GetAutoYijianfenjie () == GameTextManager.ON) {
			obj_setting_4_yijianfenjie_check.gameObject.SetActive (true);
		}

		//一键装备分解文字
		label_setting_5_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.white+"普通"+GameTextManager.white+"装备";
		label_setting_6_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.yellow+"精良"+GameTextManager.white+"装备";
		label_setting_7_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.orange+"混元"+GameTextManager.white+"装备";
		label_setting_8_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.red+"神器"+GameTextManager.white+"装备";
		label_setting_9_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.red+"单属性神器"+GameTextManager.white+"装备";
		label_setting_10_yijianfenjie.text=GameTextManager.white+"分解全部"+GameTextManager.red+"无相同神器属性"+GameTextManager.white+"装备";

		// Checkboxes 5 to 10 map to Get_yijianfenjie_auto_1 to 6, four below their button numbers.
		// ShowRewardText reads the same six values.
		if (GameDataManager.Get_yijianfenjie_auto_1 () == GameTextManager.OFF) {
			obj_setting_5_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_1 () == GameTextManager.ON) {
			obj_setting_5_yijianfenjie_check.gameObject.SetActive (true);
		}
		if (GameDataManager.Get_yijianfenjie_auto_2 () == GameTextManager.OFF) {
			obj_setting_6_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_2 () == GameTextManager.ON) {
			obj_setting_6_yijianfenjie_check.gameObject.SetActive (true);
		}
		if (GameDataManager.Get_yijianfenjie_auto_3 () == GameTextManager.OFF) {
			obj_setting_7_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_3 () == GameTextManager.ON) {
			obj_setting_7_yijianfenjie_check.gameObject.SetActive (true);
		}
		if (GameDataManager.Get_yijianfenjie_auto_4 () == GameTextManager.OFF) {
			obj_setting_8_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_4 () == GameTextManager.ON) {
			obj_setting_8_yijianfenjie_check.gameObject.SetActive (true);
		}
		if (GameDataManager.Get_yijianfenjie_auto_5 () == GameTextManager.OFF) {
			obj_setting_9_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_5 () == GameTextManager.ON) {
			obj_setting_9_yijianfenjie_check.gameObject.SetActive (true);
		}
		if (GameDataManager.Get_yijianfenjie_auto_6 () == GameTextManager.OFF) {
			obj_setting_10_yijianfenjie_check.gameObject.SetActive (false);
		} else if (GameDataManager.Get_yijianfenjie_auto_6 () == GameTextManager.ON) {
			obj_setting_10_yijianfenjie_check.gameObject.SetActive (true);
		}
	}

	//单击按钮：关闭设置界面
	private void ClickBtn_setting_close(){
		//Play sound effect
		GameSoundManager.playBtn ();

		obj_setting.gameObject.SetActive(false);
		isShowBattleNews = true;
		Buluo_News_Label.AddText ("");
	}
	
	//单击按钮：自动战斗
	private void ClickBtn_setting_1_autoBattle(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Flips between ON and OFF and moves the check mark with it. BattleProcess reads this
		// value on every tick of a battle.
		if (GameDataManager.GetAutoBattle () == GameTextManager.OFF) {
			GameDataManager.SetAutoBattle (GameTextManager.ON);
			obj_setting_1_autoBattle_check.gameObject.SetActive (true);
		} else if (GameDataManager.GetAutoBattle () == GameTextManager.ON) {
			GameDataManager.SetAutoBattle (GameTextManager.OFF);
			obj_setting_1_autoBattle_check.gameObject.SetActive (false);
		}
	}
	//单击按钮：音乐开关
	private void ClickBtn_setting_2_playMusic(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Stored ON is paired with stopping the background music and hiding the mark; stored OFF
		// is paired with playing it and showing the mark.
		if (GameDataManager.GetMusicStatus () == GameTextManager.OFF) {
			GameDataManager.SetMusicStatus (GameTextManager.ON);
            gameMusicManager.StopBackgroundMusic();
			obj_setting_2_playMusic_check.gameObject.SetActive (false);
		} else if (GameDataManager.GetMusicStatus () == GameTextManager.ON) {
			GameDataManager.SetMusicStatus (GameTextManager.OFF);
            gameMusicManager.PlayBackgroundMusic();
			obj_setting_2_playMusic_check.gameObject.SetActive (true);
		}
	}
	//单击按钮：音效开关
	private void ClickBtn_setting_3_playSound(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Same inverted mark as the music toggle: stored OFF shows the check.
		if (GameDataManager.GetSoundStatus () == GameTextManager.OFF) {
			GameDataManager.SetSoundStatus (GameTextManager.ON);
			obj_setting_3_playSound_check.gameObject.SetActive (false);
		} else if (GameDataManager.GetSoundStatus () == GameTextManager.ON) {
			GameDataManager.SetSoundStatus (GameTextManager.OFF);
			obj_setting_3_playSound_check.gameObject.SetActive (true);
		}
	}
	//单击按钮：是否自动一键分解
	private void ClickBtn_setting_4_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Persists the general auto-dismantle setting, which only the settings panel reads in this
		// class.
		if (GameDataManager.GetAutoYijianfenjie () == GameTextManager.OFF) {
			GameDataManager.SetAutoYijianfenjie (GameTextManager.ON);
			obj_setting_4_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.GetAutoYijianfenjie () == GameTextManager.ON) {
			GameDataManager.SetAutoYijianfenjie (GameTextManager.OFF);
			obj_setting_4_yijianfenjie_check.gameObject.SetActive (false);
		}
	}

	//单击按钮：是否自动[分解普通装备]
	private void ClickBtn_setting_5_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Button 5 controls auto_1, which ShowRewardText sends with STATUS_STORAGED_VALUE_1 after
		// a win that carries a note.
		if (GameDataManager.Get_yijianfenjie_auto_1 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_1 (GameTextManager.ON);
			obj_setting_5_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_1 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_1 (GameTextManager.OFF);
			obj_setting_5_yijianfenjie_check.gameObject.SetActive (false);
		}
	}
	
	//单击按钮：是否自动2
	private void ClickBtn_setting_6_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		if (GameDataManager.Get_yijianfenjie_auto_2 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_2 (GameTextManager.ON);
			obj_setting_6_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_2 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_2 (GameTextManager.OFF);
			obj_setting_6_yijianfenjie_check.gameObject.SetActive (false);
		}
	}
	
	//单击按钮：是否自动3
	private void ClickBtn_setting_7_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		if (GameDataManager.Get_yijianfenjie_auto_3 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_3 (GameTextManager.ON);
			obj_setting_7_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_3 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_3 (GameTextManager.OFF);
			obj_setting_7_yijianfenjie_check.gameObject.SetActive (false);
		}
	}
	//单击按钮：是否自动4
	private void ClickBtn_setting_8_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		if (GameDataManager.Get_yijianfenjie_auto_4 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_4 (GameTextManager.ON);
			obj_setting_8_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_4 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_4 (GameTextManager.OFF);
			obj_setting_8_yijianfenjie_check.gameObject.SetActive (false);
		}
	}
	//单击按钮：是否自动5
	private void ClickBtn_setting_9_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		if (GameDataManager.Get_yijianfenjie_auto_5 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_5 (GameTextManager.ON);
			obj_setting_9_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_5 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_5 (GameTextManager.OFF);
			obj_setting_9_yijianfenjie_check.gameObject.SetActive (false);
		}
	}
	//单击按钮：是否自动6
	private void ClickBtn_setting_10_yijianfenjie(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		if (GameDataManager.Get_yijianfenjie_auto_6 () == GameTextManager.OFF) {
			GameDataManager.Set_yijianfenjie_auto_6 (GameTextManager.ON);
			obj_setting_10_yijianfenjie_check.gameObject.SetActive (true);
		} else if (GameDataManager.Get_yijianfenjie_auto_6 () == GameTextManager.ON) {
			GameDataManager.Set_yijianfenjie_auto_6 (GameTextManager.OFF);
			obj_setting_10_yijianfenjie_check.gameObject.SetActive (false);
		}
	}


	//单击按钮：PVP
	private void ClickBtn_pvp(){
		//Play sound effect
		GameSoundManager.playBtn ();

		// Only opens the confirmation panel; isPVP is not set until the enter button is clicked.
		obj_pvp_enter.SetActive (true);
	}

	//单击按钮：PVP进入
	private void ClickBtn_pvp_enter(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Sets the static flag before GamePlay_Panel opens its PVP panel.
		isPVP = true;
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_11_pvp ();
	}

	//单击按钮：PVP退出
	private void ClickBtn_pvp_close(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		// Clears the flag and hides the confirmation panel without calling GamePlay_Panel.
		isPVP = false;
		obj_pvp_enter.SetActive (false);
	}

	//单击按钮：跨服
	private void ClickBtn_Kuafu(){
		//Play sound effect
		GameSoundManager.playBtn ();

		// Opens the cross-server confirmation panel; isKuafu is set only by the enter button.
		obj_Kuafu_enter.SetActive (true);
	}

	
	//单击按钮：跨服进入
	private void ClickBtn_Kuafu_enter(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		isKuafu = true;
		// Sets the flag before GamePlay_Panel opens its cross-server panel.
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().ClickBtn_20_kuafu ();
	}
	
	//单击按钮：跨服退出
	private void ClickBtn_Kuafu_close(){
		//Play sound effect
		GameSoundManager.playBtn ();
		
		isKuafu = false;
		obj_Kuafu_enter.SetActive (false);
	}

	//单击按钮：Ads
	private void ClickBtn_ads(){
		//Play sound effect
		GameSoundManager.playBtn ();

		obj_ads.SetActive (true);
	}
	
	//单击按钮：Ads_yes
	private void ClickBtn_ads_yes(){
		//Play sound effect
		GameSoundManager.playBtn ();

		// Deactivating and reactivating obj_ads runs its disable and enable callbacks in the same
		// click.
		obj_ads.SetActive (false);
		obj_ads.SetActive (true);
	}
	
	//单击按钮：Ads_close
	private void ClickBtn_ads_close(){
		//Play sound effect
		GameSoundManager.playBtn ();

		obj_ads.SetActive (false);
	}


	//单击开始战斗：选图按钮：单击进入战斗
	private void ClickBtn_choose ()
	{


		//Every ui button click play sound effect
		GameSoundManager.playBtn ();

		// Marks both follow-up requests as player-initiated. isChooseBtnClicked stops Update's
		// polling while the map choice is in progress.
		isGetmapOrderSendByPlayer = true;
		isDaguaiOrderSendByPlayer = true;
		isChooseBtnClicked = true;
		GameWWWManager.Order_getmap (GameDataManager.GetUserId ());
	}

	//Use innistantiate to add gameobject MapChoose to parent ui
	public void ShowMap ()
	{
		// Each call creates a new panel instance. The scale of 1.4 and the position (381, -51)
		// then replace the position passed to InstantiateUI.
		GameObject obj = UIRootManager.InstantiateUI (ChooseMap_Panel, transform.parent.gameObject, transform.localPosition);
		obj.SetActive (true);
		obj.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
		obj.transform.localPosition = new Vector3 (381f, -51f, 0);
	}

	//Use innistantiate to add gameobject MapMonsterChoose to parent ui
	public void ShowMapMonster(){
		// Same placement as ShowMap, but for the monster-choice prefab.
		GameObject obj = UIRootManager.InstantiateUI (ChooseMapMonster_Panel, transform.parent.gameObject, transform.localPosition);
		obj.SetActive (true);
		obj.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
		obj.transform.localPosition = new Vector3 (381f, -51f, 0);
	}

	//Unable to find the current monster
	public void RefreshMap_failToSearchMonster(){
		// Clearing both flags lets Update send a new search once timeSearch seconds have passed.
		isInBattle=false;
		isChooseBtnClicked=false;
	}


	//refresh the map label and when battle refreshes the beginning
	public void RefreshMap ()
	{
		// A failed search only relabels the map; no battle starts.
		if (!GameDataManager.gameData_daguai.success) {
			round_current = 0;
			int mapIndex = GameDataManager.GetMapId_daguai (); //Jump index
			int mapGuaiIndex = 0;
			// The loop keeps the last list index whose id matches the stored monster id. If
			// nothing matches, it falls back to index 0.
			for (int i = 0; i < GameDataManager.gameData_getMap [mapIndex].guai.Count; i++) {
				if (GameDataManager.gameData_getMap [mapIndex].guai [i].id == GameDataManager.GetGuaiId_daguai ()) {
					mapGuaiIndex = i;
				}
			}
			mapNameStr = GameDataManager.gameData_getMap [mapIndex].name;
			string guaiName = GameDataManager.gameData_getMap [mapIndex].guai [mapGuaiIndex].name;
			mapName.text = mapNameStr;
		}else if (GameDataManager.gameData_daguai.success) {
			round_current = 0;
			// Resetting currentIndex closes the panel state, which reopens Update's polling gate
			// and allows damage and reward popups.
			GamePlay_Panel.currentIndex = GamePlay_Panel.null_panel_index;
			int mapIndex = GameDataManager.GetMapId_daguai (); //Jump index
			int mapGuaiIndex = 0;
			for (int i = 0; i < GameDataManager.gameData_getMap [mapIndex].guai.Count; i++) {
				if (GameDataManager.gameData_getMap [mapIndex].guai [i].id == GameDataManager.GetGuaiId_daguai ()) {
					mapGuaiIndex = i;
					mapGuaiId_current = GameDataManager.gameData_getMap [mapIndex].guai [i].id;
				}
			}
			mapNameStr = GameDataManager.gameData_getMap [mapIndex].name;
			string guaiName = GameDataManager.gameData_getMap [mapIndex].guai [mapGuaiIndex].name;
			mapName.text = mapNameStr;

			//Show the monster texture when the monster changes
			if(mapGuaiId_current!=mapGuaiId_previous){
				mapGuaiId_previous=mapGuaiId_current;
				obj_enemy_texture[0].SetActive (true);
			}

			// Starts the battle from the daguai reply already stored in GameDataManager.
			SetBattleInfo ();
		}
		// Both branches show the game-info panel of the GamePlay_Panel found by name.
		GameObject.Find ("GamePlay_Panel").GetComponent<GamePlay_Panel> ().gameInfoPanel.SetActive(true);
	}

	//获得的装备和道具进行短提示
	private void ShowRewardPopUI(){
		string str= "";
		int zbCount = 0;
		int daojuCount = 0;

		// Lines are joined with "\r\n", with no separator after the last line. A separator goes
		// between gear and items only when both exist. For example, 2 gear and 1 item give three
		// lines and lineCount 3.
		if (GameDataManager.gameData_daguai.jiangli.zb != null && GameDataManager.gameData_daguai.jiangli.zb.Count>0) {
			for (int i = 0; i < GameDataManager.gameData_daguai.jiangli.zb.Count; i++) {
				GameData_jiangli_zb jiangli = GameDataManager.gameData_daguai.jiangli.zb [i];
				int rate = GameDataManager.GetZhuangbeiRate (jiangli.skillStr);
				string color = GameDataManager.GetZhuangbeiColor (rate);
				str = str+GameTextManager.green + "获取装备：" + color + jiangli.name + "(" + GameTextManager.gearRateName [rate] + "-" + GameTextManager.gearTypeName [jiangli.buwei] + ")" ;
				if(i+1<GameDataManager.gameData_daguai.jiangli.zb.Count){
					str=str+"\r\n";
				}
				zbCount++;
			}
		}
		if (GameDataManager.gameData_daguai.jiangli.daoju != null && GameDataManager.gameData_daguai.jiangli.daoju.Count>0) {
			if(zbCount>0){
				str=str+"\r\n";
			}
			for (int i = 0; i < GameDataManager.gameData_daguai.jiangli.daoju.Count; i++) {
				GameData_jiangli_daoju jiangli = GameDataManager.gameData_daguai.jiangli.daoju [i];
				str=str+GameTextManager.green + "获取道具：" + GameTextManager.white + jiangli.name;
				if(i+1<GameDataManager.gameData_daguai.jiangli.daoju.Count){
					str=str+"\r\n";
				}
				daojuCount++;
			}
		}
		// Counts one line per gear item and per item. For example, 2 gear and 0 items give 2
		// lines, and no popup is shown when the count is 0.
		int lineCount = zbCount+daojuCount;
		if (lineCount > 0) {
			GamePlay_Panel.ShowPopInfo(str,lineCount);
		}
	}

	//Refresh the UI visable
	public void RefreshUI_hide(){
		// Public switches that other panels use to hide or show the battle news.
		isShowBattleNews = false;
	}
	public void RefreshUI_show(){
		isShowBattleNews = true;
	}

	//更新用户信息
	public void RefreshRoleStatus(){
		// Reads the role-status data stored by the Order_getrolestatus reply. guizu ON shows
		// btn_qq and guizu OFF hides it.
		label_tili.text="体力："+GameDataManager.gameData_getrolestatus.tili.ToString ();
		label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv.ToString () + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString();
		label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString ();
		if (GameDataManager.gameData_getrolestatus.guizu == GameTextManager.OFF) {
			btn_qq.gameObject.SetActive (false);
		}else if(GameDataManager.gameData_getrolestatus.guizu == GameTextManager.ON){
			btn_qq.gameObject.SetActive (true);
		}
	}

	//跟新挂机界面数据
	private void RefreshUIData(){
		// Hides the monster and requests both role status and the experience percent after every
		// outcome.
		obj_enemy.SetActive (false);
		GameWWWManager.Order_getrolestatus (GameDataManager.GetUserId ());
		GameWWWManager.Order_getpercent (GameDataManager.GetUserId ());
	}

	//更新经验条
	public void RefreshExpBar(){
		// gameData_getpercent is divided by 100 to give a bar scale: 45 gives 0.45, and 130 is
		// capped at 1.
		float percent = GameDataManager.gameData_getpercent / 100f;
		if (percent > 1f) {
			percent = 1f;
		}
		Obj_expBar.transform.localScale = new Vector3 (percent, 1f, 1f);
		label_level.text = GameTextManager.white+"等级"+GameDataManager.gameData_getrolestatus.lv.ToString()+GameTextManager.white+"  "+GameDataManager.gameData_getrolestatus.name;
		label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString();
		label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Polling runs only while no battle is running, the choose flow is idle and no panel is
		// open.
		if (isInBattle == false && isChooseBtnClicked == false && GamePlay_Panel.currentIndex == GamePlay_Panel.null_panel_index) {
			time_current = Time.time; //Record the current time
			// Fires once strictly more than timeSearch seconds have passed. With timeSearch 3,
			// previous 10.0 and current 13.2, it fires and time_previous becomes 13.2.
			if (Math.Abs(time_current - time_previous) > timeSearch) {
				ShowText (GameTextManager.white + GameDataManager.GetUserAccount () + "在" + GameTextManager.blue + mapNameStr + GameTextManager.white + "努力寻找" + GameTextManager.blue + enemy_name + GameTextManager.white + "中...");
				// The map label stays empty until RefreshMap writes the name back.
				mapName.text="";//Show nothing when search every time
				obj_enemy.SetActive (false);
				me_health_bar.localScale = new Vector3 (1f, 1f, 1f);
				me_mana_bar.localScale = new Vector3 (1f, 1f, 1f);
				time_previous=time_current;
				isDaguaiOrderSendByPlayer=false;
				// Sends the stored monster id; the reply comes back through RefreshMap or
				// RefreshMap_failToSearchMonster.
				GameWWWManager.Order_daguai (GameDataManager.GetUserId (), GameDataManager.GetGuaiId_daguai ()); //Search the monster every time
			}
		}
	}
}
