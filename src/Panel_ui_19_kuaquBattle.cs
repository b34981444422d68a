using System;
using UnityEngine;

public class Panel_ui_19_kuaquBattle : MonoBehaviour
{
    public UIButton btn_choose;
    public UIButton btn_skip;
    public UIButton btn_qq;
    public UIButton btn_quit;

    /// <summary>
    /// Set by ClickBtn_skip and cleared by Start and SetBattleInfo, so a skip, manual or automatic,
    /// happens at most once per battle.
    /// </summary>
    private bool isSkipBtnClicked = false;

    //判定副本站或者打怪站
    public UILabel mapName;
    public UILabel label_tili;
    public static string mapNameStr;
    /// <summary>
    /// 0 while rounds are being replayed; BattleProcess sets 1 (lost), 2 (won) or 3 (lost on round
    /// count) from g_win. It is static, so every instance shares it and it keeps its value after
    /// the panel is destroyed.
    /// </summary>
    private static int battleStatus = 0;

    //敌人的信息
    private string enemy_name;
    public GameObject obj_enemy;
    public GameObject[] obj_enemy_texture;
    private int mapGuaiId_current;
    private int mapGuaiId_previous;

    public Transform enemy_health_bar;
    public Transform enemy_mana_bar;
    public UILabel enemy_nameLabel;
    public TweenPosition enemy_healthTween;

    public TweenAlpha enemy_hitEffect;
    public TweenAlpha enemy_baojiEffect;
    public TweenAlpha enemy_shanbiEffect;
    private string me_name;

    //主播角色的信息
    public Transform me_health_bar;
    public Transform me_mana_bar;
    public UILabel me_nameLabel;
    public TweenPosition me_healthTween;

    public TweenAlpha me_hitEffect;
    public TweenAlpha me_baojiEffect;
    public TweenAlpha me_shanbiEffect;

    //技能释放
    public TweenAlpha label_jinengUseEffect_me;
    public TweenAlpha label_jinengUseEffect_enmey;
    public TweenAlpha lable_jinengDesEffect;

    public UILabel label_jinengUse_me;
    public UILabel label_jinengUse_enmey;
    public UILabel lable_jinengDes;
    /// <summary>
    /// Delay in seconds between replay steps in BattleProcess and before the first step.
    /// </summary>
    private float timeInterval = 0.5f;
    Vector3[] hitEffectPosition;

    public UISpriteAnimation me_battleEffect;
    public UISpriteAnimation enemy_battleEffect;

    /// <summary>
    /// Start overwrites any inspector value with 3.
    /// </summary>
    public int timeSearch = 3; //每隔X秒搜索敌人位置
    /// <summary>
    /// Set true only in SetBattleInfo, and false in Start, at the last PrepareBattle step and in
    /// RefreshMap_failToSearchMonster; Update sends a fight order only while it is false.
    /// </summary>
    public static bool isInBattle;
    /// <summary>
    /// Time.time of the last Update check and of the last fight order; their difference is compared
    /// against timeSearch.
    /// </summary>
    private float time_current;
    private float time_previous;

    public static bool isGetmapOrderSendByPlayer = false;
    public static bool isDaguaiOrderSendByPlayer = false;

    public static bool isShowBattleNews;

    public GameObject Obj_expBar;
    public UILabel label_level;
    public UILabel label_coinNum;
    public UILabel label_diamondNum;

    /// <summary>
    /// currentIndex is set to 17 here because Update, hitEffectTweenStart and BattleProcess only
    /// act while the panel index is 17.
    /// </summary>
    void Start()
    {
        timeSearch = 3;
        isInBattle = false;
        time_current = Time.time;
        time_previous = time_current;
        GamePlay_Panel.currentIndex = 17;

        SetHitEffectPositions();

        // EventDelegate binds handlers by method name, so each string must match a method of this
        // class exactly.
        EventDelegate ed = new EventDelegate(this, "ClickBtn_choose");
        btn_choose.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_skip");
        btn_skip.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_qq");
        btn_qq.onClick.Add(ed);
        ed = new EventDelegate(this, "ClickBtn_quit");
        btn_quit.onClick.Add(ed);

        // Button i gets ClickBtn_enemyChoice_(i+1), which calls ChooseEnemyInfo(i), so button
        // order must match the order of gameData_getkuaqu and tweenAlpha_enemyChoice.
        for (int i = 0; i < btn_enemyChoice_name.Length; i++)
        {
            int k = i + 1;
            ed = new EventDelegate(this, "ClickBtn_enemyChoice_" + k);
            btn_enemyChoice_name[i].onClick.Add(ed);
        }

        mapName.text = "跨服副本";
        me_nameLabel.text = GameDataManager.GetUserAccount();
        isGetmapOrderSendByPlayer = false;
        // Asks for the enemy list that PrepareBattle step 2 and RefreshEnemyInfo read from
        // gameData_getkuaqu.
        GameWWWManager.Order_getkuaqu(GameDataManager.GetUserId());
        isShowBattleNews = true;
        isSkipBtnClicked = false;

        label_level.text = "";

        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
        GameWWWManager.Order_getpercent(GameDataManager.GetUserId());

        GameTextManager.Set_skillIndex();
        
        // Resets the intro chain to step 0; Update stays idle until the chain reaches 4.
        battlePrepareIndex = 0;
        PrepareBattle();

        // A zero-delay Invoke runs the card reveal on a later frame instead of inside Start.
        Invoke("TweenPos_enemyChoice_Start", 0.0f);
    }

    int tweenPos_enemyChoice_index = 0;
    /// <summary>
    /// 0 while cards are revealing, 1 when all are shown, 2 after a pick, 3 after Update has sent
    /// the fight order.
    /// </summary>
    int enemyChoice_state = 0;
    /// <summary>
    /// Activates and plays one card tween per call and reschedules itself 0.3 s later. With 9 cards
    /// the last one starts at 2.4 s, and the tenth call at 2.7 s sets the state to 1.
    /// </summary>
    void TweenPos_enemyChoice_Start()
    {
        if (tweenPos_enemyChoice_index < tweenPos_enemyChoice.Length)
        {
            tweenPos_enemyChoice[tweenPos_enemyChoice_index].gameObject.SetActive(true);
            tweenPos_enemyChoice[tweenPos_enemyChoice_index].PlayForward();
            tweenPos_enemyChoice_index++;
            Invoke("TweenPos_enemyChoice_Start", 0.3f);
        }
        else if (tweenPos_enemyChoice_index >= tweenPos_enemyChoice.Length)
        {
            enemyChoice_state = 1;
        }
    }

    /// <summary>
    /// Rebuilt on every call; entry 0 is where damage shows when the player attacks, entry 1 when
    /// the enemy attacks.
    /// </summary>
    void SetHitEffectPositions()
    {
        hitEffectPosition = new Vector3[2];
        hitEffectPosition[0] = new Vector3(-140.0f, -135.0f, 0f);
        hitEffectPosition[1] = new Vector3(-140.0f, -460.0f, 0f);
    }

    /// <summary>
    /// Puts all four bars back to full scale and resets battleStatus and round_current to 0, so the
    /// replay starts at the first zhandou entry.
    /// </summary>
    void SetBattleInformation()
    {
        //主角相关的系
        me_name = GameDataManager.GetUserAccount();
        me_health_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        me_mana_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        me_nameLabel.text = me_name;
        //敌人相关的系
        enemy_name = GameDataManager.gameData_kuaquBattle.init_guai_name;
        enemy_health_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        enemy_mana_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        enemy_nameLabel.text = enemy_name;
        battleStatus = 0;
        round_current = 0;

        enemy_health_bar.gameObject.SetActive(true);
    }

    /// <summary>
    /// Does nothing unless the battle data reports success and has a round list; otherwise
    /// isInBattle and the replay are left as they were.
    /// </summary>
    public void SetBattleInfo()
    {
        if (GameDataManager.gameData_kuaquBattle.success && GameDataManager.gameData_kuaquBattle.zhandou != null)
        {
            isInBattle = true;
            isSkipBtnClicked = false;

            enemy_name = GameDataManager.gameData_kuaquBattle.init_guai_name;
            ShowText(GameTextManager.green + GameDataManager.GetUserAccount() + "对阵" + GameTextManager.red + enemy_name + GameTextManager.white + "，开始战斗");

            obj_enemy.SetActive(true);
            SetBattleInformation();

            battleStatus = 0;
            // The first replay step runs timeInterval seconds after the start message.
            Invoke("BattleProcess", timeInterval);
        }
    }

    /// <summary>
    /// Stores the picked enemy's guaiid, name and leibie for the next Order_daguai and sets state 2
    /// even while cards are still revealing. Picking again after an order was sent sets it back to
    /// 2, so Update will send another order. index must be in range for both gameData_getkuaqu and
    /// tweenAlpha_enemyChoice.
    /// </summary>
    void ChooseEnemyInfo(int index)
    {
        enemyChoice_state = 2;

        enemyChosen_guaiid = GameDataManager.gameData_getkuaqu[index].guaiid;
        enemyChosen_name = GameDataManager.gameData_getkuaqu[index].name;
        enemyChosen_leibie = GameDataManager.gameData_getkuaqu[index].leibie;

        tweenAlpha_enemyChoice[index].gameObject.SetActive(true);
        tweenAlpha_enemyChoice[index].PlayForward();
    }

    /// <summary>
    /// Nine fixed handlers, one per card button, each playing the click sound and passing its
    /// zero-based card index.
    /// </summary>
    void ClickBtn_enemyChoice_1()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(0);
    }

    void ClickBtn_enemyChoice_2()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(1);
    }

    void ClickBtn_enemyChoice_3()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(2);
    }

    void ClickBtn_enemyChoice_4()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(3);
    }

    void ClickBtn_enemyChoice_5()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(4);
    }

    void ClickBtn_enemyChoice_6()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(5);
    }

    void ClickBtn_enemyChoice_7()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(6);
    }

    void ClickBtn_enemyChoice_8()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(7);
    }

    void ClickBtn_enemyChoice_9()
    {
        GameSoundManager.playBtn();
        ChooseEnemyInfo(8);
    }

    /// <summary>
    /// One replay step per call: a log entry, a terminal result, or the switch to a result. Each
    /// non-terminal path reschedules itself; the terminal path schedules ResetText instead, which
    /// ends the loop.
    /// </summary>
    void BattleProcess()
    {
        // With auto battle on, the first step already skips: round_current jumps to the log
        // length, so no rounds are shown and the result follows a step later.
        if (isInBattle && !isSkipBtnClicked && GameDataManager.GetAutoBattle() == GameTextManager.ON)
        {
            ClickBtn_skip();
        }

        // Terminal branch: runs once after g_win was mapped and schedules no further BattleProcess
        // call.
        if (battleStatus == 1 || battleStatus == 2 || battleStatus == 3)
        {
            if (battleStatus == 1)
            {
                ShowText(GameTextManager.red + "战斗结束：战斗失败");
                RefreshUIData();
                Invoke("ResetText", 1.0f);
            }
            else if (battleStatus == 2)
            {
                ShowText(GameTextManager.green + "战斗结束：战斗胜利");
                ShowRewardText();
                // The reward popup appears only while this panel is current; the log text and data
                // refresh happen regardless.
                if (GamePlay_Panel.currentIndex == 17)
                {
                    ShowRewardPopUI();
                }
                RefreshUIData();
                Invoke("ResetText", 1.0f);
            }
            else if (battleStatus == 3)
            {
                ShowText(GameTextManager.red + "战斗结束：回合数太多体力不支，战斗失败");
                RefreshUIData();
                Invoke("ResetText", 1.0f);
            }
        }
        else
        {
            // If the round list is null nothing is scheduled and the replay stops here.
            if (GameDataManager.gameData_kuaquBattle.zhandou != null)
            {
                if (round_current < GameDataManager.gameData_kuaquBattle.zhandou.Count)
                {
                    // Two log entries make one displayed round: entries 0 and 1 show as [1], and
                    // entry 5 shows as 5 / 2 + 1 = [3].
                    int round_showTemp = round_current / 2 + 1;

                    int me_hp = GameDataManager.gameData_kuaquBattle.zhandou[round_current].g_hp;
                    int me_mp = GameDataManager.gameData_kuaquBattle.zhandou[round_current].g_mp;
                    int enemy_hp = GameDataManager.gameData_kuaquBattle.zhandou[round_current].u_hp;
                    int enemy_mp = GameDataManager.gameData_kuaquBattle.zhandou[round_current].u_mp;

                    int me_hp_total = GameDataManager.gameData_kuaquBattle.init_me_hp;
                    int me_mp_total = GameDataManager.gameData_kuaquBattle.init_me_mp;
                    int enemy_hp_total = GameDataManager.gameData_kuaquBattle.init_guai_hp;
                    int enemy_mp_total = GameDataManager.gameData_kuaquBattle.init_guai_mp;

                    // Negative values are clamped to 0, and a total smaller than the current value
                    // is raised to it, so every bar scale stays between 0 and 1. Example: hp 1200
                    // with init hp 1000 gives total 1200 and scale 1.0.
                    if (me_hp < 0)
                    {
                        me_hp = 0;
                    }
                    if (me_mp < 0)
                    {
                        me_mp = 0;
                    }
                    if (me_hp > me_hp_total)
                    {
                        me_hp_total = me_hp;
                    }
                    if (me_mp > me_mp_total)
                    {
                        me_mp_total = me_mp;
                    }

                    if (enemy_hp < 0)
                    {
                        enemy_hp = 0;
                    }
                    if (enemy_mp < 0)
                    {
                        enemy_mp = 0;
                    }
                    if (enemy_hp > enemy_hp_total)
                    {
                        enemy_hp_total = enemy_hp;
                    }
                    if (enemy_mp > enemy_mp_total)
                    {
                        enemy_mp_total = enemy_mp;
                    }

                    // Bars are scaled on x only, as current over total; the g_ fields feed the
                    // player's bars and the u_ fields the enemy's.
                    me_health_bar.localScale = new Vector3((float)me_hp / (float)me_hp_total, 1.0f, 1.0f);
                    me_mana_bar.localScale = new Vector3((float)me_mp / (float)me_mp_total, 1.0f, 1.0f);
                    enemy_health_bar.localScale = new Vector3((float)enemy_hp / (float)enemy_hp_total, 1.0f, 1.0f);
                    enemy_mana_bar.localScale = new Vector3((float)enemy_mp / (float)enemy_mp_total, 1.0f, 1.0f);

                    //列表输出战斗内容
                    string str_name = GameDataManager.GetUserAccount();
                    string str_enemy = GameDataManager.gameData_kuaquBattle.init_guai_name;
                    string str_jineng = GameDataManager.gameData_kuaquBattle.zhandou[round_current].jineng_name;
                    string str_jinengDes = GameDataManager.gameData_kuaquBattle.zhandou[round_current].jineng_des;
                    int shanghai = GameDataManager.gameData_kuaquBattle.zhandou[round_current].shanghai;
                    string color_jineng = GameTextManager.white;
                    // Any skill name other than "普攻" is treated as a skill: yellow text, skill
                    // labels and a skill sound.
                    if (str_jineng != "普攻")
                        color_jineng = GameTextManager.yellow;
                    string color_g = GameTextManager.green;
                    string color_u = GameTextManager.red;
                    // Attacker "g" drives the player-side effects and attacker "u" the enemy side;
                    // an entry with any other attacker value only updates the bars and advances.
                    if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].attacker == "g")
                    {
                        me_healthTween.PlayForward();
                        // Must run before round_current is incremented, because
                        // hitEffectTweenStart reads the damage from zhandou[round_current].
                        hitEffectTweenStart(1);

                        ShowText(GameTextManager.white + "[" + GameTextManager.yellow + round_showTemp + GameTextManager.white + "]"
                            + color_g + str_name + GameTextManager.white + "使用了"
                            + color_jineng + str_jineng + GameTextManager.white + "，造成了"
                            + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害"
                            + GameTextManager.white
                            );

                        if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].baoji == true)
                        {
                            me_baojiEffect.gameObject.SetActive(true);
                            me_baojiEffect.PlayForward();
                        }
                        if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].shanbi == true)
                        {
                            me_shanbiEffect.gameObject.SetActive(true);
                            me_shanbiEffect.PlayForward();
                        }

                        if (str_jineng != "普攻")
                        {
                            label_jinengUse_me.text = str_jineng;
                            label_jinengUseEffect_me.gameObject.SetActive(true);
                            label_jinengUseEffect_me.PlayForward();

                            lable_jinengDes.text = str_jineng + ": " + str_jinengDes;
                            lable_jinengDesEffect.gameObject.SetActive(true);
                            lable_jinengDesEffect.PlayForward();

                            // Only skills used by the player also raise a popup notice.
                            GamePlay_Panel.ShowPopInfo("使用技能：" + GameTextManager.yellow + str_jineng);

                            GameSoundManager.playHit_skill(str_jineng);
                        }
                        else
                        {
                            GameSoundManager.playHit_me();
                        }
                    }
                    else if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].attacker == "u")
                    {
                        // Enemy attack: the damage number shows at hitEffectPosition[1], and crit
                        // and dodge effects use the enemy-side tweens.
                        enemy_healthTween.PlayForward();
                        hitEffectTweenStart(0);

                        ShowText(GameTextManager.white + "[" + GameTextManager.yellow + round_showTemp + GameTextManager.white + "]"
                            + color_u + str_enemy + GameTextManager.white + "使用了"
                            + color_jineng + str_jineng + GameTextManager.white + "，造成了"
                            + GameTextManager.purple + shanghai + GameTextManager.white + "点伤害"
                            + GameTextManager.white
                            );

                        if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].baoji == true)
                        {
                            enemy_baojiEffect.gameObject.SetActive(true);
                            enemy_baojiEffect.PlayForward();
                        }
                        if (GameDataManager.gameData_kuaquBattle.zhandou[round_current].shanbi == true)
                        {
                            enemy_shanbiEffect.gameObject.SetActive(true);
                            enemy_shanbiEffect.PlayForward();
                        }

                        if (str_jineng != "普攻")
                        {
                            label_jinengUse_enmey.text = str_jineng;
                            label_jinengUseEffect_enmey.gameObject.SetActive(true);
                            label_jinengUseEffect_enmey.PlayForward();

                            lable_jinengDes.text = str_jineng + ": " + str_jinengDes;
                            lable_jinengDesEffect.gameObject.SetActive(true);
                            lable_jinengDesEffect.PlayForward();

                            GameSoundManager.playHit_skill(str_jineng);
                        }
                        else
                        {
                            GameSoundManager.playHit_enemy();
                        }
                    }
                    // Advances to the next entry; ClickBtn_skip may have already moved it to the
                    // end between calls.
                    round_current++;

                    Invoke("BattleProcess", timeInterval);
                }
                else
                {
                    // Any g_win other than 1, 2 or 3 leaves battleStatus at 0, so this branch runs
                    // again every timeInterval seconds until battleStatus changes.
                    if (GameDataManager.gameData_kuaquBattle.g_win == 1)
                    {
                        battleStatus = 2; //末成功的一方挂了
                    }
                    else if (GameDataManager.gameData_kuaquBattle.g_win == 2)
                    {
                        battleStatus = 1; //主角输了，挂了
                    }
                    else if (GameDataManager.gameData_kuaquBattle.g_win == 3)
                    {
                        battleStatus = 3; //回合数太多，体力不够，战斗失败
                    }

                    // The next call finds a terminal battleStatus and shows the result.
                    Invoke("BattleProcess", timeInterval);
                }
            }
        }
    }

    /// <summary>
    /// Rewinds the tween so the next PlayForward in BattleProcess plays from the start again.
    /// </summary>
    public void meHealthTweenEnd()
    {
        me_healthTween.ResetToBeginning();
    }

    public void enemyHealthTweenEnd_1()
    {
        enemy_healthTween.ResetToBeginning();
    }

    /// <summary>
    /// Index 1 shows the damage for a player attack at position 0, and index 0 shows it for an
    /// enemy attack at position 1. Nothing shows once round_current is past the log or the panel
    /// index is not 17.
    /// </summary>
    public void hitEffectTweenStart(int index)
    {
        if (index == 1)
        {
            SetHitEffectPositions();
            if (GameDataManager.gameData_kuaquBattle.zhandou != null && round_current < GameDataManager.gameData_kuaquBattle.zhandou.Count)
            {
                int shanghai = GameDataManager.gameData_kuaquBattle.zhandou[round_current].shanghai;

                if (GamePlay_Panel.currentIndex == 17)
                {
                    GamePlay_Panel.ShowPopInfoNum("-" + shanghai, hitEffectPosition[0]);
                }
            }
        }
        else if (index == 0)
        {
            SetHitEffectPositions();
            if (GameDataManager.gameData_kuaquBattle.zhandou != null && round_current < GameDataManager.gameData_kuaquBattle.zhandou.Count)
            {
                int shanghai = GameDataManager.gameData_kuaquBattle.zhandou[round_current].shanghai;

                if (GamePlay_Panel.currentIndex == 17)
                {
                    GamePlay_Panel.ShowPopInfoNum("-" + shanghai, hitEffectPosition[1]);
                }
            }
        }
    }

    public void hitEffectTweenEnd()
    {
    }

    /// <summary>
    /// Rewinds and hides both sides' crit effects at once, since either side may have played.
    /// </summary>
    public void baojiEffectTweenEnd()
    {
        me_baojiEffect.ResetToBeginning();
        enemy_baojiEffect.ResetToBeginning();
        me_baojiEffect.gameObject.SetActive(false);
        enemy_baojiEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same pattern for the dodge effects on both sides.
    /// </summary>
    public void shanbiEffectTweenEnd()
    {
        me_shanbiEffect.ResetToBeginning();
        enemy_shanbiEffect.ResetToBeginning();
        me_shanbiEffect.gameObject.SetActive(false);
        enemy_shanbiEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rewinds and hides the skill label so it is ready for the next skill use; the next two
    /// handlers do the same for the enemy label and the description.
    /// </summary>
    public void jineng_me_EffectTweenEnd()
    {
        label_jinengUseEffect_me.ResetToBeginning();
        label_jinengUseEffect_me.gameObject.SetActive(false);
    }
    public void jineng_enemy_EffectTweenEnd()
    {
        label_jinengUseEffect_enmey.ResetToBeginning();
        label_jinengUseEffect_enmey.gameObject.SetActive(false);
    }

    public void jinengDes_EffectTweenEnd()
    {
        lable_jinengDesEffect.ResetToBeginning();
        lable_jinengDesEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// All battle log lines go through Buluo_News_Label.AddText.
    /// </summary>
    private void ShowText(string text)
    {
        Buluo_News_Label.AddText(text);
    }

    /// <summary>
    /// Logs each gear item with its rarity colour and names, each prop, and the exp if above 0.
    /// jiangli itself is dereferenced without a check, so it must be non-null when a battle is won.
    /// </summary>
    void ShowRewardText()
    {
        if (GameDataManager.gameData_kuaquBattle.jiangli.zb != null)
        {
            for (int i = 0; i < GameDataManager.gameData_kuaquBattle.jiangli.zb.Count; i++)
            {
                GameData_jiangli_zb temp_zb = GameDataManager.gameData_kuaquBattle.jiangli.zb[i];
                // The rarity index from skillStr picks the colour and indexes gearRateName, and
                // buwei indexes gearTypeName, so both must be within those arrays.
                int zbRareIndex = GameDataManager.GetZhuangbeiRate(temp_zb.skillStr);
                string zbColor = GameDataManager.GetZhuangbeiColor(zbRareIndex);

                Buluo_News_Label.AddText(GameTextManager.green + "获取装备：" + zbColor + temp_zb.name + "(" + GameTextManager.gearRateName[zbRareIndex] + "-" + GameTextManager.gearTypeName[temp_zb.buwei] + ")" + GameTextManager.white);
            }
        }
        if (GameDataManager.gameData_kuaquBattle.jiangli.daoju != null)
        {
            for (int i = 0; i < GameDataManager.gameData_kuaquBattle.jiangli.daoju.Count; i++)
            {
                GameData_jiangli_daoju temp_daoju = GameDataManager.gameData_kuaquBattle.jiangli.daoju[i];

                Buluo_News_Label.AddText(GameTextManager.green + "获取道具：" + GameTextManager.white + temp_daoju.name);
            }
        }
        if (GameDataManager.gameData_kuaquBattle.jiangli.earnExp > 0)
        {
            Buluo_News_Label.AddText(GameTextManager.green + "获取经验：" + GameTextManager.white + GameDataManager.gameData_kuaquBattle.jiangli.earnExp + "点");
        }

        // The reward sound plays only when at least one gear or prop entry exists; exp alone is
        // silent.
        if ((GameDataManager.gameData_kuaquBattle.jiangli.zb != null && GameDataManager.gameData_kuaquBattle.jiangli.zb.Count > 0) ||
            (GameDataManager.gameData_kuaquBattle.jiangli.daoju != null && GameDataManager.gameData_kuaquBattle.jiangli.daoju.Count > 0))
        {
            GameSoundManager.playReward2();
        }

        //战斗奖励通告类消息
        if (GameDataManager.gameData_kuaquBattle.note != null && GameDataManager.gameData_kuaquBattle.note != "")
        {
            // A non-empty note also sends one Order_yijianfenjie per auto setting that is ON, each
            // with its own storage value, so up to six orders go out.
            Buluo_News_Label.AddText(GameTextManager.yellow + GameDataManager.gameData_kuaquBattle.note);
            if (GameDataManager.Get_yijianfenjie_auto_1() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_1);
            }
            if (GameDataManager.Get_yijianfenjie_auto_2() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_2);
            }
            if (GameDataManager.Get_yijianfenjie_auto_3() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_3);
            }
            if (GameDataManager.Get_yijianfenjie_auto_4() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_4);
            }
            if (GameDataManager.Get_yijianfenjie_auto_5() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_5);
            }
            if (GameDataManager.Get_yijianfenjie_auto_6() == GameTextManager.ON)
            {
                GameWWWManager.Order_yijianfenjie(GameDataManager.GetUserId(), GameTextManager.ON, GameTextManager.STATUS_STORAGED_VALUE_6);
            }
        }
    }

    /// <summary>
    /// Acts only after a terminal result and schedules the restart 3 s later, matching the message
    /// it prints.
    /// </summary>
    void ResetText()
    {
        if (battleStatus == 1 || battleStatus == 2 || battleStatus == 3)
        {
            ShowText(GameTextManager.white + "新一轮的战斗，将在3秒钟后重新开始");
            Invoke("ResetPVPBattle", 3.0f);
        }
    }

    private void ResetPVPBattle()
    {
        // Requires a scene object named "GamePlay_Panel" carrying a GamePlay_Panel component; Find
        // returns null otherwise and the call throws.
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_20_kuafu();
    }

    private int enemy_amount = 1;
    /// <summary>
    /// Start value only; SetBattleInformation and RefreshMap set it to 0 before any replay.
    /// </summary>
    private int round_current = 1;
    private int totalNum = 2;
    /// <summary>
    /// Jumping round_current to the log length makes the next BattleProcess call take the g_win
    /// branch. Outside a battle, or after one skip, it does nothing.
    /// </summary>
    void ClickBtn_skip()
    {
        if (isInBattle && !isSkipBtnClicked)
        {
            if (GameDataManager.gameData_kuaquBattle.zhandou != null)
            {
                round_current = GameDataManager.gameData_kuaquBattle.zhandou.Count;
            }
            ShowText(GameTextManager.blue + "跳过战斗");
            isSkipBtnClicked = true;
        }
    }

    void ClickBtn_qq()
    {
        GameSoundManager.playBtn();
    }

    void ClickBtn_quit()
    {
        // Destroy takes effect at the end of the frame, so the two lines after it still run.
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;//需要重置才能进入副本列表
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    void ClickBtn_choose()
    {
    }

    public void RefreshMap_failToSearchMonster()
    {
        // Clearing isInBattle lets Update send a new order once enemyChoice_state is 2 again.
        isInBattle = false;
    }

    /// <summary>
    /// Parallel arrays indexed by card position; each must be at least as long as gameData_getkuaqu
    /// for the refresh and pick code to stay in range.
    /// </summary>
    public UILabel[] lable_enemyChoice_name;
    public UILabel[] lable_enemyChoice_leibie;
    public UIButton[] btn_enemyChoice_name;
    public GameObject[] obj_enemyChoice;
    public TweenAlpha[] tweenAlpha_enemyChoice;
    public TweenRotation[] tweenPos_enemyChoice;

    /// <summary>
    /// Writes name and des for each listed enemy into the card labels; cards beyond the list keep
    /// their old text.
    /// </summary>
    public void RefreshEnemyInfo()
    {
        for (int i = 0; i < GameDataManager.gameData_getkuaqu.Count; i++)
        {
            lable_enemyChoice_name[i].text = GameDataManager.gameData_getkuaqu[i].name;
            lable_enemyChoice_leibie[i].text = GameDataManager.gameData_getkuaqu[i].des;
        }
    }

    public void RefreshMap()
    {
        // Both branches reset round_current to 0; only a successful result makes the panel current
        // and calls SetBattleInfo, which still needs a non-null round list to start.
        if (GameDataManager.gameData_kuaquBattle.success == false)
        {
            round_current = 0;
            mapName.text = "跨服副本";
            return;
        }

        if (GameDataManager.gameData_kuaquBattle.success == true)
        {
            round_current = 0;
            GamePlay_Panel.currentIndex = 17;
            isShowBattleNews = true;
            mapName.text = "跨服副本";
            SetBattleInfo();
        }
    }

    //弹出获得物品界面
    void ShowRewardPopUI()
    {
        // Builds one popup string joined by "\r\n". Two gear items and one prop give
        // "gear1\r\ngear2\r\nprop1" with a count of 3.
        string info = "";
        int index = 0;
        int index_zb = 0;
        int index_daoju = 0;

        if (GameDataManager.gameData_kuaquBattle.jiangli.zb != null && GameDataManager.gameData_kuaquBattle.jiangli.zb.Count > 0)
        {
            for (int i = 0; i < GameDataManager.gameData_kuaquBattle.jiangli.zb.Count; i++)
            {
                GameData_jiangli_zb temp_zb = GameDataManager.gameData_kuaquBattle.jiangli.zb[i];
                int zbRareIndex = GameDataManager.GetZhuangbeiRate(temp_zb.skillStr);
                string zbColor = GameDataManager.GetZhuangbeiColor(zbRareIndex);
                info += GameTextManager.green + "获取装备：" + zbColor + temp_zb.name + "(" + GameTextManager.gearRateName[zbRareIndex] + "-" + GameTextManager.gearTypeName[temp_zb.buwei] + ")";
                if (i + 1 < GameDataManager.gameData_kuaquBattle.jiangli.zb.Count)
                {
                    info += ("\r\n");
                }
                index_zb++;
            }
            index++;
        }
        if (GameDataManager.gameData_kuaquBattle.jiangli.daoju != null && GameDataManager.gameData_kuaquBattle.jiangli.daoju.Count > 0)
        {
            // index counts only whether a gear block was written, so the separator before the
            // props appears only when gear came first.
            if (index > 0)
            {
                info += ("\r\n");
            }
            for (int i = 0; i < GameDataManager.gameData_kuaquBattle.jiangli.daoju.Count; i++)
            {
                GameData_jiangli_daoju temp_daoju = GameDataManager.gameData_kuaquBattle.jiangli.daoju[i];
                info += GameTextManager.green + "获取道具：" + GameTextManager.white + temp_daoju.name;
                if (i + 1 < GameDataManager.gameData_kuaquBattle.jiangli.daoju.Count)
                {
                    info += ("\r\n");
                }
                index_daoju++;
            }
        }

        // One per line: 3 pieces of gear and 2 items give 3 + 2 = 5.
        int totalNum = index_zb + index_daoju;
        if (totalNum > 0)
        {
            // This local totalNum is the one passed here; no popup appears when there were no gear
            // or prop rewards.
            GamePlay_Panel.ShowPopInfo(info, totalNum);
        }
    }

    /// <summary>
    /// These two only toggle the static isShowBattleNews flag.
    /// </summary>
    public void RefreshUI_hide()
    {
        isShowBattleNews = false;
    }
    public void RefreshUI_show()
    {
        isShowBattleNews = true;
    }

    /// <summary>
    /// Fills the stamina, level, name, coin and diamond labels from gameData_getrolestatus without
    /// touching the exp bar.
    /// </summary>
    public void RefreshRoleStatus()
    {
        label_tili.text = "体力：" + GameDataManager.gameData_getrolestatus.tili;

        label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
        label_coinNum.text = GameDataManager.gameData_getrolestatus.points + "";
        label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond + "";
    }

    /// <summary>
    /// Hides the enemy and requests role status and exp percent again after a battle ends.
    /// </summary>
    void RefreshUIData()
    {
        obj_enemy.SetActive(false);
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
        GameWWWManager.Order_getpercent(GameDataManager.GetUserId());
    }

    public void RefreshExpBar()
    {
        //刷新下方人物头像信息
        label_tili.text = "体力：" + GameDataManager.gameData_getrolestatus.tili;
        // The percent value is divided by 100 and capped at 1: 40 gives 0.4 and 135 gives 1.0 for
        // the bar's x scale.
        float exp_current = GameDataManager.gameData_getpercent / 100.0f;
        if (exp_current > 1)
        {
            exp_current = 1;
        }
        Obj_expBar.transform.localScale = new Vector3(exp_current, 1.0f, 1.0f);

        label_level.text = GameTextManager.white + "等级" + GameDataManager.gameData_getrolestatus.lv + GameTextManager.white + "  " + GameDataManager.gameData_getrolestatus.name;
        label_coinNum.text = GameDataManager.gameData_getrolestatus.points + "";
        label_diamondNum.text = GameDataManager.gameData_getrolestatus.diamond + "";
    }

    int battlePrepareIndex = 0;
    /// <summary>
    /// Intro chain driven by battlePrepareIndex: steps 0 to 2 each print a line and reschedule
    /// after 1 s, and step 3 ends at index 4, which Update waits for. The earliest fight order is
    /// therefore about 3 s after Start.
    /// </summary>
    void PrepareBattle()
    {
        if (battlePrepareIndex == 0)
        {
            ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "进入了跨服副本");
            battlePrepareIndex++;
            Invoke("PrepareBattle", 1.0f);
        }
        else if (battlePrepareIndex == 1)
        {
            ShowText(GameTextManager.white + GameDataManager.GetUserAccount()  + "进入了跨服副本");
            battlePrepareIndex++;
            Invoke("PrepareBattle", 1.0f);
        }
        else if (battlePrepareIndex == 2)
        {
            string text = GameTextManager.white  + "发现了";
            // Lists whatever gameData_getkuaqu holds at that moment, each name prefixed by "，" and
            // coloured red, including the first.
            for (int i = 0; i < GameDataManager.gameData_getkuaqu.Count; i++)
            {
                text += (GameTextManager.white) +"，" + GameTextManager.red + GameDataManager.gameData_getkuaqu[i].name;
            }
            text += (GameTextManager.white + "。请选择要攻击的敌人。");
            ShowText(text);
            battlePrepareIndex++;
            Invoke("PrepareBattle", 1.0f);
        }
        else if (battlePrepareIndex == 3)
        {
            // Ends the chain without rescheduling; later PrepareBattle calls with an index of 4 or
            // more do nothing.
            isInBattle = false;
            battlePrepareIndex++;
        }
    }

    void Update()
    {
        // All four gates must hold: a card picked, no battle running, the intro finished and this
        // panel current.
        if (enemyChoice_state == 2 && isInBattle == false && battlePrepareIndex >= 4 && GamePlay_Panel.currentIndex == 17)
        {
            time_current = Time.time;
            // Compares against the last order time, which starts as the Start time. Start at 10 s
            // and a pick at 14 s gives 4 > 3, so the order is sent at once.
            if (Math.Abs(time_current - time_previous) > timeSearch)
            {

                ShowText(GameTextManager.white + GameDataManager.GetUserAccount() + "准备跨区战斗");
                mapName.text = "跨服副本";

                //主角武直接复原
                obj_enemy.SetActive(false);
                me_health_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                me_mana_bar.localScale = new Vector3(1.0f, 1.0f, 1.0f);

                time_previous = time_current;
                // This order is flagged as sent by the panel, not by the player.
                isDaguaiOrderSendByPlayer = false; //主播发送的战斗请求
                
                GameWWWManager.Order_daguai(GameDataManager.GetUserId(), enemyChosen_guaiid, enemyChosen_leibie);

                // Moving to state 3 means only one order is sent per pick, even though the time
                // gate would pass again later.
                enemyChoice_state = 3;
            }
        }
    }

    /// <summary>
    /// Filled by ChooseEnemyInfo and sent with Order_daguai; enemyChosen_name is stored but not
    /// read elsewhere in this class.
    /// </summary>
    private int enemyChosen_guaiid;
    private string enemyChosen_name = "";
    private int enemyChosen_leibie;
}
