/*
 * Runs the city-capture battle screen. After a timed intro it looks for an opponent, then replays
 * the server's list of battle entries one every half second, updating health and mana bars, combat
 * text, popups and sounds, and finally shows the outcome and returns to the city panel. Start
 * wires the buttons, requests map and role data and starts PrepareBattle. Once PrepareBattle
 * reaches step 5, Update prints a searching message every timeSearch seconds and sends
 * Order_daguai once, until isDaguaiApiSent is cleared again. When RefreshMap is called with a
 * successful result it calls SetBattleInfo, which starts the self-rescheduling BattleProcess loop.
 * Static flags such as isInBattle and battleStatus, and GamePlay_Panel.currentIndex being 13, gate
 * each stage.
 */
using System;
using UnityEngine;
using BestHTTP;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class Panel_ui_14_kuangBattle : MonoBehaviour
{
	public UIButton btn_choose;
	public UIButton btn_skip;
	public UIButton btn_qq;
	public UIButton btn_quit;
	/// <summary>
	/// Set by ClickBtn_skip so that a skip, manual or automatic, is applied once per battle;
	/// SetBattleInfo clears it when a new battle starts.
	/// </summary>
	bool isSkipBtnClicked;

	public UILabel mapName;
	public UILabel label_tili;

	/// <summary>
	/// Filled by RefreshMap from the map entry for GetMapId_daguai; being static, it outlives this
	/// panel.
	/// </summary>
	public static string mapNameStr;

	/// <summary>
	/// Outcome state read at the top of BattleProcess: 0 while entries are still playing, 2 when
	/// g_win is 1, 1 when g_win is 2, 3 when g_win is 3. It is static, so it is shared by every
	/// instance and is reset to 0 only when a new battle is set up.
	/// </summary>
	static int battleStatus;
	private int enemy_amount = 1;

	//玩家跟怪物的属性
	private string enemy_name;   //怪物名
	public GameObject obj_enemy;  //显示怪物的物体
	public GameObject[] obj_enemy_texture;//声明怪物数组
	private int mapGuaiId_current;    //当前地图刷出怪物编号
	private int mapGuaiId_previous;   //上一个怪物编号
	public Transform enemy_health_bar;  //显示怪物体力的进度条
	public Transform enemy_mana_bar;    //显示怪物魔力的进度条
	public UILabel enemy_nameLabel;     //怪物名标签
	public TweenPosition enemy_healthTween;    //怪物体力条受到攻击伤害的伤害条
	public TweenAlpha enemy_hitEffect;      //声明怪物受击动画
	public TweenAlpha enemy_baojiEffect;    //怪物暴击效果
	public TweenAlpha enemy_shanbiEffect;   //怪物闪避效果

	private string me_name;            //玩家名
	public Transform me_health_bar;    //玩家体力进度条
	public Transform me_mana_bar;      //玩家魔力进度条
	public UILabel me_nameLabel;       //玩家名字显示标签
	public TweenPosition me_healthTween;   //玩家体力条受到攻击伤害的伤害条
	public TweenAlpha me_hitEffect;        //玩家受击动画
	public TweenAlpha me_baojiEffect;      //玩家暴击效果
	public TweenAlpha me_shanbiEffect;     //玩家闪避效果

	public TweenAlpha label_jinengUseEffect_me;//玩家使用技能动画
	public TweenAlpha label_jinengUseEffect_enmey;//怪物使用技能动画
	public TweenAlpha lable_jinengDesEffect;//技能动画
	public UILabel label_jinengUse_me;
	public UILabel label_jinengUse_enmey;
	public UILabel lable_jinengDes;

	Vector3[] hitEffectPosition;//飘血效果的数组

	public UISpriteAnimation me_battleEffect;//玩家战斗胜利效果
	public UISpriteAnimation enemy_battleEffect;//怪物战斗立即效果

	/// <summary>
	/// Index into zhandou of the next entry to play; each entry is one side's action, so two
	/// entries make one displayed round.
	/// </summary>
	private int round_current = 1;                    //当前回合数
	private int totalNum = 2;                         //进度条的总数
	/// <summary>
	/// Delay in seconds between BattleProcess steps, so each zhandou entry stays on screen for 0.5
	/// s.
	/// </summary>
	private float timeInterval = 0.5f;                  //怪物进度时间
	/// <summary>
	/// Seconds between searching steps in Update; Start sets it to 3 whatever the Inspector holds.
	/// </summary>
	public int timeSearch;                              //寻找怪物的时间

	/// <summary>
	/// True from SetBattleInfo until a search restarts; while it is true, Update does not search
	/// and ClickBtn_skip is allowed. Static, and reset by Start.
	/// </summary>
	public static bool isInBattle;//是否开始战斗
	/// <summary>
	/// Update compares these to space out searching steps; time_previous moves forward only when a
	/// step fires.
	/// </summary>
	private float time_current;
	private float time_previous;

	public static bool isGetmapOrderSendByPlayer;      //玩家是否刚在点击地图
	public static bool isDaguaiOrderSendByPlayer;      //玩家自己点击寻找怪物
	public static bool isShowBattleNews;
	public GameObject Obj_expBar;
	public UILabel label_level;
	public UILabel label_coinNum;
	public UILabel label_diamondNum; 

	private bool isDaguaiApiSent;  //大怪api是否已经发送
	
	// 开始战斗界面
	private void Start()
	{
		timeSearch = 3;             //初始化寻找时间
		isInBattle = false;          //初始化战斗状态
		time_current = Time.time;    //初始化当前时间
		time_previous = time_current;//初始化上一次的时间
		isDaguaiApiSent = false;     //大怪api没有发送
		GamePlay_Panel.currentIndex = 13;//当前界面为战斗界面

		SetHitEffectPositions();     //初始化飘血数字显示的位置

		// Handlers are bound by method name, so renaming any ClickBtn_ method leaves its button
		// without a handler and raises no compile error.
		EventDelegate ed = new EventDelegate(this, "ClickBtn_choose");
		btn_choose.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_skip");
		btn_skip.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_qq");
		btn_qq.onClick.Add(ed);
		ed = new EventDelegate(this, "ClickBtn_quit");
		btn_quit.onClick.Add(ed);
		//初始化界面信息
		mapName.text = "城市争夺战";
		me_nameLabel.text = GameDataManager.GetUserAccount();

		isGetmapOrderSendByPlayer = false; //未发送地图信息的api
		GameWWWManager.Order_getmap(GameDataManager.GetUserId());//发送地图信息的api
		isShowBattleNews = true;   //展示战斗的新闻
		isSkipBtnClicked = false;  //初始化未点击跳过按钮
		label_level.text = "";     //玩家等级
		GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());//获取玩家的状态
		GameWWWManager.Order_getpercent(GameDataManager.GetUserId());  //发送获取玩家进度的api
		GameTextManager.Set_skillIndex();

		// Step 0 makes PrepareBattle run its whole intro, one message per second, before Update
		// may start searching.
		battlePrepareIndex = 0;
		PrepareBattle();
	}
    
	/// <summary>
	/// Rebuilds the two popup anchors used by hitEffectTweenStart: index 0 near the top of the
	/// screen, index 1 near the bottom.
	/// </summary>
	private void SetHitEffectPositions()
	{
		hitEffectPosition = new Vector3[2];
		hitEffectPosition[0] = new Vector3(-140, 290, 0);
		hitEffectPosition[1] = new Vector3(-140, -180, 0);
	}
	/// <summary>
	/// Fills both sides' bars and names from the current battle data and rewinds round_current to
	/// 0, so BattleProcess replays zhandou from its first entry.
	/// </summary>
	private void SetBattleInformation()
	{
		//初始化玩家信息
		me_name = GameDataManager.GetUserAccount();
		me_health_bar.localScale = new Vector3(1, 1, 1);
		me_mana_bar.localScale = new Vector3(1, 1, 1);
		me_nameLabel.text = me_name;
		//初始化怪物
		enemy_name = GameDataManager.gameData_kuangBattle.init_guai_name;
		enemy_health_bar.localScale = new Vector3(1, 1, 1);
		enemy_mana_bar.localScale = new Vector3(1, 1, 1);
		enemy_nameLabel.text = enemy_name;

		//初始化战斗状态
		battleStatus = 0;
		round_current = 0;
		//怪物进度条
		enemy_health_bar.gameObject.SetActive(true);

	}

	//设置战斗的信息
	public void SetBattleInfo()
	{
		// Only a successful result with a non-null zhandou list starts a battle; otherwise the
		// panel is left as it is.
		if (GameDataManager.gameData_kuangBattle.success)
		{
			if (GameDataManager.gameData_kuangBattle.zhandou != null)
			{
				isInBattle = true;
				isSkipBtnClicked = false;  //可以点击跳过按钮 
				enemy_name = GameDataManager.gameData_kuangBattle.init_guai_name;//怪物姓名
				ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "遇到了玩家" + GameTextManager.red + enemy_name + GameTextManager.white + "，狭路相逢，开始战斗");
				//吧怪物物体登场
				obj_enemy.SetActive(true);
				//设置战斗信息
				SetBattleInformation();
				// The first BattleProcess step runs timeInterval seconds later, through Invoke by
				// method name.
				battleStatus = 0;
				//开启战斗进程
				Invoke("BattleProcess", timeInterval);
			}
		}
	}

	//战斗方法
	void BattleProcess()
	{
		//玩家选择了自动战斗
		if (isInBattle && !isSkipBtnClicked&&GameDataManager.GetAutoBattle()==GameTextManager.ON)
		{
			// With auto battle on, the skip happens on the first step after a battle starts;
			// isSkipBtnClicked keeps it from repeating on later steps.
			ClickBtn_skip();
		}
		//战斗结束显示相关信息
		if (battleStatus == 1 || battleStatus == 2 || battleStatus == 3)
		{
			// Each outcome branch prints a message, refreshes role data and schedules ResetText
			// after 3 seconds; returning without another Invoke ends the loop.
			if (battleStatus == 1)
			{
				ShowText(GameTextManager.red + "战斗结束：战斗失败。无法占领该城市。");
				ShowText(GameTextManager.white + "3秒钟后自动退出");
				//刷新数据
				RefreshUIData();
				//停止战斗
				Invoke("ResetText", 3);
				return;
			}

			if (battleStatus == 2)
			{
				ShowText(GameTextManager.green + "战斗结束：战斗胜利。成功占领该城市!");
				ShowText(GameTextManager.white + "3秒钟后自动退出");
				//奖励界面
				obj_enemy.SetActive(false);
				ShowRewardText();
				// The reward popup is only attempted while this panel is still the current one.
				if (GamePlay_Panel.currentIndex == 13)
				{
					ShowRewardPopUI();
				}
				//刷新数据
				RefreshUIData();

				//停止战斗
				Invoke("ResetText", 3);
				// A win also requests the city news.
				GameWWWManager.Order_kuangnews(GameDataManager.GetUserId());
				return;
			}

			if (battleStatus == 3)
			{
				ShowText(GameTextManager.red + "战斗结束：回合数太多体力不支，战斗失败。无法占领该城市。");
				ShowText(GameTextManager.white + "3秒钟后自动退出");
				//刷新数据
				RefreshUIData();
				//停止战斗
				Invoke("ResetText", 3);
			}
			return;
		}
		// If zhandou is null nothing reschedules BattleProcess, so the loop stops here.
		if (GameDataManager.gameData_kuangBattle.zhandou!=null)
		{
			// Each call plays one entry and reschedules itself. After the last entry, or after a
			// skip sets round_current to Count, control falls through to choosing the outcome.
			if (round_current< GameDataManager.gameData_kuangBattle.zhandou.Count)
			{
				//显示回合数
				int roundNum = round_current / 2 + 1;
				//战斗的血量信息
				int g_hp_ = GameDataManager.gameData_kuangBattle.zhandou[round_current].g_hp;
			    int g_mp_ = GameDataManager.gameData_kuangBattle.zhandou[round_current].g_mp;
				int u_hp_ = GameDataManager.gameData_kuangBattle.zhandou[round_current].u_hp;
				int u_mp_ = GameDataManager.gameData_kuangBattle.zhandou[round_current].u_mp;
				// The g_ values drive the player's bars and the u_ values the enemy's bars. The g
				// maxima come from init_me_hp and init_me_mp, the u maxima from init_guai_hp and
				// init_guai_mp.
				int g_hp_max = GameDataManager.gameData_kuangBattle.init_me_hp;
				int g_mp_max = GameDataManager.gameData_kuangBattle.init_me_mp;
				int u_hp_max = GameDataManager.gameData_kuangBattle.init_guai_hp;
				int u_mp_max = GameDataManager.gameData_kuangBattle.init_guai_mp;

				//设置防止特殊情况
				if (g_hp_<0)
				{
					g_hp_ = 0;
				}
				if (g_mp_<0)
				{
					g_mp_ = 0;
				}
				if (g_hp_>g_hp_max)
				{
					g_hp_max = g_hp_;
				}
				if (g_mp_>g_mp_max)
				{
					g_mp_max = g_mp_;
				}

				if (u_hp_<0)
				{
					u_hp_ = 0;
				}
				if (u_mp_<0)
				{
					u_mp_ = 0;
				}
				if (u_hp_>u_hp_max)
				{
					u_hp_max = u_hp_;
				}
				if (u_mp_>u_mp_max)
				{
					u_mp_max = u_mp_;
				}

				//设置玩家跟怪物的血量跟魔法值
				me_health_bar.localScale = new Vector3((float)g_hp_ / g_hp_max, 1, 1);
				me_mana_bar.localScale = new Vector3((float)g_mp_ / g_mp_max, 1, 1);
				enemy_health_bar.localScale = new Vector3((float)u_hp_ / u_hp_max, 1, 1);
				enemy_mana_bar.localScale = new Vector3((float)u_mp_ / u_mp_max, 1, 1);

				string g_name = GameDataManager.GetUserAccount();
				string u_name = GameDataManager.gameData_kuangBattle.init_guai_name;
				string jineng_name = GameDataManager.gameData_kuangBattle.zhandou[round_current].jineng_name;
				string jineng_des= GameDataManager.gameData_kuangBattle.zhandou[round_current].jineng_des;
				int shanghai = GameDataManager.gameData_kuangBattle.zhandou[round_current].shanghai;

				// Basic attacks, named 普攻, are shown in white. Any other skill name is yellow and
				// also triggers the skill label, the description and the skill sound.
				string color_jineng = GameTextManager.white;
				if (jineng_name!="普攻")
				{
					color_jineng = GameTextManager.yellow;
				}
				string color_g = GameTextManager.green;
				string color_u = GameTextManager.red;

				// Attacker "g" is reported with the player's name and plays effects on the
				// player's side; "u" uses the enemy's name and the enemy side. Any other value
				// shows nothing but still advances round_current.
				if (GameDataManager.gameData_kuangBattle.zhandou[round_current].attacker=="g")
				{
					// 受击动画
					me_healthTween.PlayForward();
					// Called before round_current is incremented, so the popup shows this entry's
					// damage.
					hitEffectTweenStart(1);
					//显示字体动画
					ShowText(GameTextManager.white + "[" + GameTextManager.yellow + roundNum + GameTextManager.white + "]" + color_g + g_name + GameTextManager.white + "使用了" + color_jineng + jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害" + GameTextManager.white);

					//设置是否暴击
					if (GameDataManager.gameData_kuangBattle.zhandou[round_current].baoji)
					{
						me_baojiEffect.gameObject.SetActive(true);
						me_baojiEffect.PlayForward();
					}
					//设置是否闪避
					if (GameDataManager.gameData_kuangBattle.zhandou[round_current].shanbi)
					{
						me_shanbiEffect.gameObject.SetActive(true);
						me_shanbiEffect.PlayForward();
					}

					//设置是否使用技能效果
					if (jineng_name != "普攻")
					{
						label_jinengUse_me.text = jineng_name;
						label_jinengUseEffect_me.gameObject.SetActive(true);
						label_jinengUseEffect_me.PlayForward();

						lable_jinengDes.text = jineng_name + ": " + jineng_des;
						lable_jinengDesEffect.gameObject.SetActive(true);
						lable_jinengDesEffect.PlayForward();

						// Only the player's skills also raise a global popup.
						GamePlay_Panel.ShowPopInfo("使用技能：" + GameTextManager.yellow + jineng_name);
						GameSoundManager.playHit_skill(jineng_name);
					}
					else
					{ 
						GameSoundManager.playHit_me();
					}
				}
				else if (GameDataManager.gameData_kuangBattle.zhandou[round_current].attacker == "u")
				{
					//怪物受击动画
					enemy_healthTween.PlayForward();
					hitEffectTweenStart(0);
					//显示字体动画
					ShowText(GameTextManager.white + "[" + GameTextManager.yellow+ roundNum + GameTextManager.white + "]" + color_u + u_name + GameTextManager.white + "使用了" + color_jineng + jineng_name + GameTextManager.white + "，造成了" + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害" + GameTextManager.white);

					//设置暴击
					if (GameDataManager.gameData_kuangBattle.zhandou[round_current].baoji)
					{
						enemy_baojiEffect.gameObject.SetActive(true);
						enemy_baojiEffect.PlayForward();
					}
					//设置是否闪避
					if (GameDataManager.gameData_kuangBattle.zhandou[round_current].shanbi)
					{
						enemy_shanbiEffect.gameObject.SetActive(true);
						enemy_shanbiEffect.PlayForward();
					}
                   
					//设置是否技能效果
					if (jineng_name != "普攻")
					{
						//使用技能效果	
						label_jinengUse_enmey.text = jineng_name;
						label_jinengUseEffect_enmey.gameObject.SetActive(true);
						label_jinengUseEffect_enmey.PlayForward();

						lable_jinengDes.text = jineng_name + ": " + jineng_des;
						lable_jinengDesEffect.gameObject.SetActive(true);
						lable_jinengDesEffect.PlayForward();
						//技能效果音效
						GameSoundManager.playHit_skill(jineng_name);
					}
					else
					{
						GameSoundManager.playHit_enemy();
					}
				}
				// Advance and reschedule; returning here leaves the outcome choice for the call
				// after the last entry.
				round_current++;
				Invoke("BattleProcess", timeInterval);
				return;
			}
			//当前战斗回合已经战斗完毕
			if (GameDataManager.gameData_kuangBattle.g_win==1)
			{ 
				battleStatus = 2;
			}
			else if(GameDataManager.gameData_kuangBattle.g_win == 2)
			{
				battleStatus = 1;
			}
			else if(GameDataManager.gameData_kuangBattle.g_win == 3)
			{ 
				battleStatus = 3;
			}
			// One more step lets the outcome branch at the top run after the usual delay.
			Invoke("BattleProcess", timeInterval);
		}
	}

	//被打动画开始结束
	public void meHealthTweenEnd()
	{
		// These tween-finished callbacks rewind the damage tweens so that PlayForward can replay
		// them on the next hit.
		me_healthTween.ResetToBeginning();
	}
	public void enemyHealthTweenEnd_1()
	{
		enemy_healthTween.ResetToBeginning();
	}

	//闪动动画效果及飘字
	public void hitEffectTweenStart(int index)
	{
		// Index 1 places the damage number at the upper anchor and index 0 at the lower one. The
		// damage comes from the entry at round_current, and nothing shows if that index is past
		// the list or another panel is current.
		if (index == 1)
		{
			SetHitEffectPositions();
			if (GameDataManager.gameData_kuangBattle.zhandou!=null&&round_current<GameDataManager.gameData_kuangBattle.zhandou.Count&&GamePlay_Panel.currentIndex==13)
			{
				int shanghai = GameDataManager.gameData_kuangBattle.zhandou[round_current].shanghai;
				if (GamePlay_Panel.currentIndex == 13)
				{
					GamePlay_Panel.ShowPopInfoNum("-" + shanghai, hitEffectPosition[0]);
				}
			}
		}
		else if (index == 0)
		{
			SetHitEffectPositions();
			if (GameDataManager.gameData_kuangBattle.zhandou!=null&&round_current<GameDataManager.gameData_kuangBattle.zhandou.Count&&GamePlay_Panel.currentIndex==13)
			{
				int shanghai = GameDataManager.gameData_kuangBattle.zhandou[round_current].shanghai;
				if (GamePlay_Panel.currentIndex == 13)
				{
					GamePlay_Panel.ShowPopInfoNum("-" + shanghai, hitEffectPosition[1]);
				}
			}

		}
	}
    //飘血循环结束
	public void hitEffectTweenEnd()
	{
	}

	//暴击效果结束
	public void baojiEffectTweenEnd()
	{
		// One callback clears the critical-hit effect on both sides, whichever side played it; the
		// dodge callback below does the same for dodge effects.
		me_baojiEffect.ResetToBeginning();
		enemy_baojiEffect.ResetToBeginning();
		me_baojiEffect.gameObject.SetActive(false);
		enemy_baojiEffect.gameObject.SetActive(false);
	}

	//闪避效果结束
	public void shanbiEffectTweenEnd()
	{
		me_shanbiEffect.ResetToBeginning();
		enemy_shanbiEffect.ResetToBeginning();
		me_shanbiEffect.gameObject.SetActive(false);
		enemy_shanbiEffect.gameObject.SetActive(false);
	}
	//技能效果结束
	public void jineng_me_EffectTweenEnd()
	{ 
		//玩家技能
		label_jinengUseEffect_me.ResetToBeginning();
		label_jinengUseEffect_me.gameObject.SetActive(false);
	}
	public void jineng_enemy_EffectTweenEnd()
	{
		//怪物技能
		label_jinengUseEffect_enmey.ResetToBeginning();
		label_jinengUseEffect_enmey.gameObject.SetActive(false);
	}
	public void jinengDes_EffectTweenEnd()
	{ 
		//技能说明
		lable_jinengDesEffect.ResetToBeginning();
		lable_jinengDesEffect.gameObject.SetActive(false);
	}

	//显示字体
	private void ShowText(string text)
	{
		// All combat text goes to Buluo_News_Label.
		Buluo_News_Label.AddText(text);
	}
	private void ShowRewardText()
	{
		// The reward note is shown only when it is non-null and non-empty.
		if (GameDataManager.gameData_kuangBattle.note != null && GameDataManager.gameData_kuangBattle.note != "")
		{
			Buluo_News_Label.AddText(GameTextManager.yellow + GameDataManager.gameData_kuangBattle.note);
		}
	}
	//返回函数
	private void ResetText()
	{
		// Clearing the flag lets a later search send Order_daguai again before control returns to
		// the city panel; this runs 3 seconds after an outcome.
		isDaguaiApiSent = false;

		GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_12_kuang();
	}
	/// <summary>
	/// Restarts the intro at step 2, skipping the blank line and the entering message.
	/// </summary>
	private void ResetKuangBattle()
	{ 
		battlePrepareIndex = 2;
		PrepareBattle();
	}

	//跳过战斗按钮
	private void ClickBtn_skip()
	{
		GameSoundManager.playBtn();
		// Skip acts only during a battle and once per battle. It jumps round_current to the end of
		// zhandou, so the next BattleProcess step chooses the outcome without playing the
		// remaining entries.
		if (isInBattle && !isSkipBtnClicked)
		{
			if (GameDataManager.gameData_kuangBattle.zhandou != null)
			{
				round_current = GameDataManager.gameData_kuangBattle.zhandou.Count;
			}
			ShowText(GameTextManager.blue + "跳过战斗");
			isSkipBtnClicked = true;
		}
	}
	private void ClickBtn_qq()
	{
		GameSoundManager.playBtn();
	}
	//退出按钮
	private void ClickBtn_quit()
	{
		// Goes straight back to the city panel through GamePlay_Panel.
		GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_12_kuang();
	}

	//战斗开始按钮
	private void ClickBtn_choose()
	{
		GameSoundManager.playBtn();

		isGetmapOrderSendByPlayer = true;//发送获取地图api
		isDaguaiOrderSendByPlayer = true;//发送大怪api
		GameWWWManager.Order_getmap(GameDataManager.GetUserId());
	}
	//寻找怪物失败：Update 会再次发送大怪api
	public void RefreshMap_failToSearchMonster()
	{
		// With both flags cleared, Update resumes searching and sends Order_daguai again on its
		// next timed step.
		isInBattle = false;
		isDaguaiApiSent = false;
	}
	//玩家发送寻找怪物的指令
	public void RefreshMap()
	{
		// On failure only the map name is refreshed and no battle starts.
		if (GameDataManager.gameData_kuangBattle.success == false)
		{ 
			round_current = 0;
			//当前地图的ID
			int mapId = GameDataManager.GetMapId_daguai();
			//刷怪的index
			int whichGuai = 0;
			// Picks the last guai whose id equals GetGuaiId_daguai, or index 0 if none matches;
			// the success branch below does the same and also records that id.
			for (var m_index = 0; m_index < GameDataManager.gameData_getMap[mapId].guai.Count; m_index++)
			{
				if (GameDataManager.gameData_getMap[mapId].guai[m_index].id == GameDataManager.GetGuaiId_daguai())
				{
					whichGuai = m_index;
				}
			}
			//地图名字
			mapNameStr = GameDataManager.gameData_getMap[mapId].name;
			//点击的怪物
			GameData_getMap_guai curGuai = GameDataManager.gameData_getMap[mapId].guai[whichGuai];
			//显示信息
			mapName.text = "城市争夺战";
		}
		else if (GameDataManager.gameData_kuangBattle.success)
		{
			round_current = 0;
			// Marks this panel as current again, which Update, hitEffectTweenStart and the reward
			// popup check.
			GamePlay_Panel.currentIndex = 13;
			isShowBattleNews = true;
			//当前地图的ID
			int mapId = GameDataManager.GetMapId_daguai();
			//刷怪的index
			int whichGuai = 0;
			for (var m_index = 0; m_index < GameDataManager.gameData_getMap[mapId].guai.Count; m_index++)
			{
				if (GameDataManager.gameData_getMap[mapId].guai[m_index].id == GameDataManager.GetGuaiId_daguai())
				{
					whichGuai = m_index;
					mapGuaiId_current = GameDataManager.gameData_getMap[mapId].guai[m_index].id;
				}
			}
			//地图名字
			mapNameStr = GameDataManager.gameData_getMap[mapId].name;
			//点击的怪物
			GameData_getMap_guai curGuai = GameDataManager.gameData_getMap[mapId].guai[whichGuai];
			//显示信息
			mapName.text = "城市争夺战";
			// Only the first enemy texture is activated.
			obj_enemy_texture[0].SetActive(true);
			//战斗信息
			SetBattleInfo();
		}
	}
	//奖励界面
	private void ShowRewardPopUI()
	{ }
	public void RefreshUI_hide()
	{
		isShowBattleNews = false;
	}
	public void RefreshUI_show()
	{
		isShowBattleNews = true;
	}
	//刷新页面信息
	public void RefreshRoleStatus()
	{
		label_tili.text = "体力：" + GameDataManager.gameData_getrolestatus.tili.ToString();
		label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv.ToString() + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString();
		label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString();
	}
	//刷新数据
	private void RefreshUIData()
	{
		GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
		GameWWWManager.Order_getpercent(GameDataManager.GetUserId());
	}
	public void RefreshExpBar()
	{
		// gameData_getpercent is a percentage, e.g. 45 scales the bar to 0.45 on x.
		float tempScale = GameDataManager.gameData_getpercent / 100.0f;
		Obj_expBar.transform.localScale = new Vector3(tempScale, 1, 1);

		label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv.ToString() + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
		label_coinNum.text = GameDataManager.gameData_getrolestatus.points.ToString();
		label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond.ToString();
	}

	private int battlePrepareIndex;

	/// <summary>
	/// Intro sequence driven by battlePrepareIndex, one step per second via Invoke. Step 0 prints
	/// an empty line, step 1 the entering message, steps 2 and 3 the searching message. Step 4
	/// clears isInBattle and moves to 5, which lets Update start searching; higher values do
	/// nothing.
	/// </summary>
	private void PrepareBattle()
	{
		if (battlePrepareIndex == 0)
		{
			ShowText("");
			battlePrepareIndex++;
			Invoke("PrepareBattle", 1.0f);
			return;
		}

		if (battlePrepareIndex == 1)
		{
			ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "进入了城市");
			battlePrepareIndex++;
			Invoke("PrepareBattle", 1.0f);
			return;
		}
		if (battlePrepareIndex == 2)
		{
			ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "在努力寻找城市守护者中...");
			battlePrepareIndex++;
			Invoke("PrepareBattle", 1.0f);
			return;
		}

		if (battlePrepareIndex == 3)
		{
			ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "在努力寻找城市守护者中...");
			battlePrepareIndex++;
			Invoke("PrepareBattle", 1.0f);
			return;
		}

		if (battlePrepareIndex == 4)
		{
			isInBattle = false;
			battlePrepareIndex++;
		}
	}

	/// <summary>
	/// Passed to Order_daguai; it stays 0 unless SetInfo is called.
	/// </summary>
	private int kuangIndex;

	public void SetInfo(int index)
	{
		this.kuangIndex = index;
	}

	//每帧更新
	private void Update()
	{
		//战斗准备完成后才开始寻找
		if (!isInBattle && battlePrepareIndex >= 5 && GamePlay_Panel.currentIndex == 13)
		{
			time_current = Time.time;
			//寻找怪物的时间超过timeSearch秒，那就调用大怪api，并且展示战斗的其他信息
			if (Math.Abs(time_current - time_previous) > timeSearch)
			{
				ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "在努力寻找城市守护者中...");
				mapName.text = "城市争夺战";
				obj_enemy.SetActive(false);
				// Hiding the enemy and refilling the player's bars clears the previous battle's
				// display before the next search.
				me_health_bar.localScale = new Vector3(1, 1, 1);
				me_mana_bar.localScale = new Vector3(1, 1, 1);
				time_previous = time_current;
				isDaguaiOrderSendByPlayer = false;
				//大怪api没发送就发送大怪的api
				if (!isDaguaiApiSent)
				{
					//请求要找怪的api
					GameWWWManager.Order_daguai(GameDataManager.GetUserId(),kuangIndex);
					isDaguaiApiSent = true; //大怪api已经发送了
				}
			}
		}
	}//end update()
}
