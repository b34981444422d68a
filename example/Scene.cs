// The game's scene and prefabs, which are not in the repository, built in code: the objects, names, prefab
// fields, array sizes and event wiring the scripts need. Everything else is a blank placeholder (EngineHost).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Scene name that loading the game asks for; Register maps it to Build.
    /// </summary>
    public const string Name = "Game";
    /// <summary>
    /// Parent of every template made by Prefab, kept inactive so the templates stay out of the
    /// active hierarchy; Build replaces it each time it runs.
    /// </summary>
    static GameObject prefabs;

    public static void Register()
    {
        // Both names rebuild the whole scene from scratch, so a restart gets fresh objects rather
        // than reused ones.
        EngineHost.RegisterScene(Name, Build);
        EngineHost.RegisterScene("GameRestart", Build);
    }

    public static void Build()
    {
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject root = new GameObject("UI Root");
        // The root stays inactive while fields and children are filled in, and is switched on only
        // at the end of Build.
        root.SetActive(false);

        // Managers; the anti-cheat one first, so the prefs key is set before anything reads a save.
        Add<GameAntiCheatManager>(root, "GameAntiCheatManager");
        GameDataManager data = Add<GameDataManager>(root, "GameDataManager");
        Add<GameWWWManager>(root, "GameWWWManager");
        GameMusicManager music = Add<GameMusicManager>(root, "GameMusicManager");
        music.gameObject.AddComponent<AudioSource>();
        music.audios_music = new[] { new AudioClip { name = "music_1" }, new AudioClip { name = "music_2" } };
        GameSoundManager sound = Add<GameSoundManager>(root, "GameSoundManager");
        // Reflection gives every public AudioClip field of the sound manager a clip named after
        // that field, so no clip field is left null.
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
        // The handler is looked up by this exact method name, odd spelling included, so it must
        // match the menu's method.
        Wire(menu.account_Input.onChange, menu, "OnInputVauleChanged_account");
        Wire(menu.password_Input.onChange, menu, "OnInputVauleChanged_password");
        menu.btn_Register = Add<UIButton>(menu.Obj_userInfo, "btn_Register");
        menu.btn_Login = Add<UIButton>(menu.Obj_userInfo, "btn_Login");
        menu.obj_popWarning = Add<UILabel>(menuGo, "obj_popWarning").gameObject;
        menu.obj_popWarning.GetComponent<UILabel>().text = "账号或密码无效";
        menu.obj_popWarning.SetActive(false);
        GameObject servers = menu.Obj_serverInfo = Child(menuGo, "Obj_serverInfo");
        servers.SetActive(false);
        // Ten slots, one per server on a page; each button also carries a label on the same
        // object, so show prints the server name on the button's path, e.g.
        // GameMenu_Panel/Obj_serverInfo/server_1.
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
        // Twenty slots indexed by screen number; only the indices assigned in Build and the Build*
        // steps hold a prefab, the rest stay null.
        play.panel_ui = new GameObject[20];
        play.popInfoPrefab = Prefab<Panel_ui_popInfo>("Panel_ui_popInfo");
        play.popInfoPrefabInTime = Prefab<Panel_ui_popInfoInTime>("Panel_ui_popInfoInTime");
        // Same script type as popInfoPrefab, plus a TweenPosition on the template.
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
            // Looks for an open sheet by its clone name, so a second click does nothing while one
            // is shown; reached with click GamePlay_Panel/btn_mainMenu.
            if (root.transform.Find("Panel_ui_1_mainMenu(Clone)") == null)
                UIRootManager.InstantiateUI(sheet, root, new Vector3(380, -50, 0)).GetComponent<Panel_ui_1_mainMenu>().SetInfo();
        }));

        play.panel_ui[0] = BattleScreen<Panel_ui_2_Battle>("Panel_ui_2_Battle");
        play.panel_ui[16] = Prefab<Panel_ui_17_roleChoose>("Panel_ui_17_roleChoose");
        play.panel_ui[16].GetComponent<Panel_ui_17_roleChoose>().scroll_prefab = Prefab<Panel_ui_17_roleChooseElement>("Panel_ui_17_roleChooseElement");

        // Order matters: BuildMapBattle reads panel_ui[0] set above, and BuildGear reads the bag
        // in panel_ui[2], which BuildSmithyAndBag sets.
        BuildMapBattle(play);
        BuildSmithyAndBag(play);
        BuildGear(play);
        BuildSkillsAndDungeons(play);
        BuildMarketAndShop(play);
        BuildRanksMissionsLotteryMail(play);
        BuildMineSectBossCrossServer(play);

        // Switched on last, once every field and child is in place.
        root.SetActive(true);
    }

    static partial void BuildMapBattle(GamePlay_Panel play);
    static partial void BuildSmithyAndBag(GamePlay_Panel play);
    static partial void BuildGear(GamePlay_Panel play);
    static partial void BuildSkillsAndDungeons(GamePlay_Panel play);
    static partial void BuildMarketAndShop(GamePlay_Panel play);
    static partial void BuildRanksMissionsLotteryMail(GamePlay_Panel play);
    static partial void BuildMineSectBossCrossServer(GamePlay_Panel play);

    // A fight screen: one enemy picture slot, and its tweens, whose ends call the handlers left for them.
    static GameObject BattleScreen<T>(string name) where T : MonoBehaviour
    {
        GameObject g = Prefab<T>(name);
        T b = g.GetComponent<T>();
        // Pairs of field name and finish handler; several effects share one handler, e.g. both hit
        // effects call hitEffectTweenEnd.
        string[] tweens = { "me_healthTween", "meHealthTweenEnd", "enemy_healthTween", "enemyHealthTweenEnd_1",
            "me_hitEffect", "hitEffectTweenEnd", "enemy_hitEffect", "hitEffectTweenEnd",
            "me_baojiEffect", "baojiEffectTweenEnd", "enemy_baojiEffect", "baojiEffectTweenEnd",
            "me_shanbiEffect", "shanbiEffectTweenEnd", "enemy_shanbiEffect", "shanbiEffectTweenEnd",
            "label_jinengUseEffect_me", "jineng_me_EffectTweenEnd", "label_jinengUseEffect_enmey", "jineng_enemy_EffectTweenEnd",
            "lable_jinengDesEffect", "jinengDes_EffectTweenEnd" };
        // Steps two at a time: at i = 0 it makes child me_healthTween with a tween of that field's
        // type, whose finish calls meHealthTweenEnd.
        for (int i = 0; i < tweens.Length; i += 2)
        {
            var f = typeof(T).GetField(tweens[i]);
            // The component's type comes from the field, so it must be a UITweener; a name that is
            // not a public field of T leaves f null and fails here.
            var t = (UITweener)Child(g, tweens[i]).AddComponent(f.FieldType);
            // Disabled so the tween does not run until the screen's script enables it.
            t.enabled = false;
            Wire(t.onFinished, b, tweens[i + 1]);
            f.SetValue(b, t);
        }
        // One empty slot for the enemy picture.
        typeof(T).GetField("obj_enemy_texture").SetValue(b, new GameObject[1]);
        return g;
    }

    public static GameObject Prefab<T>(string name) where T : Component
    {
        // Returns the GameObject, not the component; callers fetch the component with GetComponent
        // when they need it.
        GameObject g = Child(prefabs, name);
        g.AddComponent<T>();
        return g;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject g = new GameObject(name);
        // worldPositionStays false keeps the new local transform instead of adjusting it to the
        // parent; children keep creation order, which the #k path suffixes rely on.
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    static GameObject Hidden(GameObject parent, string name)
    {
        GameObject g = Child(parent, name);
        g.SetActive(false);
        return g;
    }

    // Puts each still-empty widget field of c whose name contains one of the keys under parent, as a child named
    // after the field, so that hiding parent hides it: the empty slots of a sized array, or of the six gear slots
    // (the 13 skill lines) when unsized; a check mark carries a "√" label so that it shows when set.
    static void Under(MonoBehaviour c, GameObject parent, params string[] keys)
    {
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            // Skips a field unless its name contains a key (an empty key matches every field) and
            // its type, or element type, is GameObject or a Component from GameObject's assembly.
            if (!Array.Exists(keys, k => f.Name.Contains(k)) || t.Assembly != typeof(GameObject).Assembly
                || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
            if (!f.FieldType.IsArray)
            {
                // Only empty fields are filled, so the first Under call whose key matches decides
                // the parent; later calls with broader keys leave that widget where it is.
                if (f.GetValue(c) == null) f.SetValue(c, Widget(parent, f.Name, t));
                continue;
            }
            // A preset array keeps its size and only its null slots are filled; an unset one gets
            // 13 slots for names ending in _skill, otherwise 6.
            Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(t, f.Name.EndsWith("_skill") ? 13 : 6);
            for (int i = 0; i < a.Length; i++)
                if (a.GetValue(i) == null) a.SetValue(Widget(parent, f.Name + "[" + i + "]", t), i);
            // Needed when the array was created here, as the field still holds null.
            f.SetValue(c, a);
        }
    }

    static object Widget(GameObject parent, string name, Type t)
    {
        GameObject g = Child(parent, name);
        // The check mark text gives show a line for it whenever the mark is active.
        if (t == typeof(GameObject) && name.Contains("_check")) g.AddComponent<UILabel>().text = "√";
        // A GameObject field gets the child itself; any other type gets a new component of that
        // type on the child.
        return t == typeof(GameObject) ? g : g.AddComponent(t);
    }

    public static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    public static void Wire(List<EventDelegate> list, MonoBehaviour target, string method)
    {
        // Appends, so delegates already in the list still run.
        list.Add(new EventDelegate(target, method));
    }
}
