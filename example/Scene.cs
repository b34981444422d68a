// The game's scene and prefabs, which are not in the repository, built in code: the objects, names, prefab
// fields, array sizes and event wiring the scripts need. Everything else is a blank placeholder (EngineHost).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    public const string Name = "Game";
    static GameObject prefabs;

    public static void Register()
    {
        EngineHost.RegisterScene(Name, Build);
        EngineHost.RegisterScene("GameRestart", Build);
    }

    public static void Build()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject root = new GameObject("UI Root");
        root.SetActive(false);

        // Managers; the anti-cheat one first, so the prefs key is set before anything reads a save.
        Add<GameAntiCheatManager>(root, "GameAntiCheatManager");
        GameDataManager data = Add<GameDataManager>(root, "GameDataManager");
        Add<GameWWWManager>(root, "GameWWWManager");
        GameMusicManager music = Add<GameMusicManager>(root, "GameMusicManager");
        music.gameObject.AddComponent<AudioSource>();
        music.audios_music = new[] { new AudioClip { name = "music_1" }, new AudioClip { name = "music_2" } };
        GameSoundManager sound = Add<GameSoundManager>(root, "GameSoundManager");
        foreach (var f in typeof(GameSoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip { name = f.Name });
        sound.audios_skill = new[] { new AudioClip { name = "skill_1" }, new AudioClip { name = "skill_2" } };

        // Login screen: the account fields, then the server list (shown after Register/Login), ten a page.
        GameObject menuGo = Child(root, "GameMenu_Panel");
        GameMenuManager menu = menuGo.AddComponent<GameMenuManager>();
        menu.gameMusicManager = music;
        menu.Obj_userInfo = Child(menuGo, "Obj_userInfo");
        menu.account_Input = Add<UIInput>(menu.Obj_userInfo, "account_Input");
        menu.password_Input = Add<UIInput>(menu.Obj_userInfo, "password_Input");
        Wire(menu.account_Input.onChange, menu, "OnInputVauleChanged_account");
        Wire(menu.password_Input.onChange, menu, "OnInputVauleChanged_password");
        menu.btn_Register = Add<UIButton>(menu.Obj_userInfo, "btn_Register");
        menu.btn_Login = Add<UIButton>(menu.Obj_userInfo, "btn_Login");
        menu.obj_popWarning = Add<UILabel>(menuGo, "obj_popWarning").gameObject;
        menu.obj_popWarning.GetComponent<UILabel>().text = "账号或密码无效";
        menu.obj_popWarning.SetActive(false);
        GameObject servers = menu.Obj_serverInfo = Child(menuGo, "Obj_serverInfo");
        servers.SetActive(false);
        menu.btn_server = new UIButton[10];
        menu.label_server = new UILabel[10];
        for (int i = 0; i < 10; i++)
        {
            menu.btn_server[i] = Add<UIButton>(servers, "server_" + (i + 1));
            menu.label_server[i] = menu.btn_server[i].gameObject.AddComponent<UILabel>();
        }
        menu.btn_server_previous = Add<UIButton>(servers, "btn_server_previous");
        menu.btn_server_next = Add<UIButton>(servers, "btn_server_next");
        menu.btn_serverUIClose = Add<UIButton>(servers, "btn_serverUIClose");

        // Game screen (opened by the login reply) with its pop-up prefabs; screens are clones of panel_ui[i].
        GameObject playGo = Child(root, "GamePlay_Panel");
        playGo.SetActive(false);
        GamePlay_Panel play = playGo.AddComponent<GamePlay_Panel>();
        data.mMainUI = play;
        play.panel_ui = new GameObject[20];
        play.popInfoPrefab = Prefab<Panel_ui_popInfo>("Panel_ui_popInfo");
        play.popInfoPrefabInTime = Prefab<Panel_ui_popInfoInTime>("Panel_ui_popInfoInTime");
        play.popInfoNumPrefab = Prefab<Panel_ui_popInfo>("Panel_ui_popInfoNum");
        play.popInfoNumPrefab.AddComponent<TweenPosition>();
        play.scrollNewsPrefab = Prefab<Panel_ui_popScrollNews>("Panel_ui_popScrollNews");

        GameObject pop = Child(root, "PopUI");
        Add<Panel_ui_serverErrorPopup>(pop, "Panel_ui_serverPopup").gameObject.SetActive(false);
        Child(pop, "Panel_ui_serverBlock").SetActive(false);
        Add<UILabel>(root, "Buluo_News_Label").gameObject.AddComponent<Buluo_News_Label>();
        Add<UILabel>(root, "Buluo_RewardNews_Label").gameObject.AddComponent<Buluo_RewardNews_Label>();

        // The character sheet: no script opens it, so a button of the game screen does.
        GameObject sheet = Prefab<Panel_ui_1_mainMenu>("Panel_ui_1_mainMenu");
        Add<UIButton>(playGo, "btn_mainMenu").onClick.Add(new EventDelegate(() =>
        {
            if (root.transform.Find("Panel_ui_1_mainMenu(Clone)") == null)
                UIRootManager.InstantiateUI(sheet, root, new Vector3(380, -50, 0)).GetComponent<Panel_ui_1_mainMenu>().SetInfo();
        }));

        play.panel_ui[0] = BattlePrefab();
        play.panel_ui[16] = Prefab<Panel_ui_17_roleChoose>("Panel_ui_17_roleChoose");
        play.panel_ui[16].GetComponent<Panel_ui_17_roleChoose>().scroll_prefab = Prefab<Panel_ui_17_roleChooseElement>("Panel_ui_17_roleChooseElement");

        BuildMapBattle(play);
        BuildSmithyAndBag(play);
        BuildGear(play);
        BuildSkillsAndDungeons(play);
        BuildMarketAndShop(play);
        BuildRanksMissionsLotteryMail(play);
        BuildMineSectBossCrossServer(play);

        root.SetActive(true);
    }

    static partial void BuildMapBattle(GamePlay_Panel play);
    static partial void BuildSmithyAndBag(GamePlay_Panel play);
    static partial void BuildGear(GamePlay_Panel play);
    static partial void BuildSkillsAndDungeons(GamePlay_Panel play);
    static partial void BuildMarketAndShop(GamePlay_Panel play);
    static partial void BuildRanksMissionsLotteryMail(GamePlay_Panel play);
    static partial void BuildMineSectBossCrossServer(GamePlay_Panel play);

    // The idle battle screen: its enemy picture slot and its tweens, whose ends call the handlers left for them.
    static GameObject BattlePrefab()
    {
        GameObject go = Prefab<Panel_ui_2_Battle>("Panel_ui_2_Battle");
        Panel_ui_2_Battle b = go.GetComponent<Panel_ui_2_Battle>();
        b.obj_enemy_texture = new GameObject[1];
        b.me_healthTween = Tween<TweenPosition>(b, "me_healthTween", "meHealthTweenEnd");
        b.enemy_healthTween = Tween<TweenPosition>(b, "enemy_healthTween", "enemyHealthTweenEnd_1");
        b.me_hitEffect = Tween<TweenAlpha>(b, "me_hitEffect", "hitEffectTweenEnd");
        b.enemy_hitEffect = Tween<TweenAlpha>(b, "enemy_hitEffect", "hitEffectTweenEnd");
        b.me_baojiEffect = Tween<TweenAlpha>(b, "me_baojiEffect", "baojiEffectTweenEnd");
        b.enemy_baojiEffect = Tween<TweenAlpha>(b, "enemy_baojiEffect", "baojiEffectTweenEnd");
        b.me_shanbiEffect = Tween<TweenAlpha>(b, "me_shanbiEffect", "shanbiEffectTweenEnd");
        b.enemy_shanbiEffect = Tween<TweenAlpha>(b, "enemy_shanbiEffect", "shanbiEffectTweenEnd");
        b.label_jinengUseEffect_me = Tween<TweenAlpha>(b, "label_jinengUseEffect_me", "jineng_me_EffectTweenEnd");
        b.label_jinengUseEffect_enmey = Tween<TweenAlpha>(b, "label_jinengUseEffect_enmey", "jineng_enemy_EffectTweenEnd");
        b.lable_jinengDesEffect = Tween<TweenAlpha>(b, "lable_jinengDesEffect", "jinengDes_EffectTweenEnd");
        return go;
    }

    // A tween child that waits for PlayForward and calls owner.handler when it ends.
    public static T Tween<T>(MonoBehaviour owner, string name, string handler) where T : UITweener
    {
        T t = Add<T>(owner.gameObject, name);
        t.enabled = false;
        Wire(t.onFinished, owner, handler);
        return t;
    }

    public static GameObject Prefab<T>(string name) where T : Component
    {
        GameObject g = Child(prefabs, name);
        g.AddComponent<T>();
        return g;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    public static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    public static void Wire(List<EventDelegate> list, MonoBehaviour target, string method)
    {
        list.Add(new EventDelegate(target, method));
    }
}
