// Start, server list, menu switches, register and log in, class choice,
// server messages, character sheet and log out.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Serialized with the other "game" test classes, since all drive the same static game state.
/// </summary>
[Collection("game")]
public class StartTests
{
    const string User = "GameMenu_Panel/Obj_userInfo/", Servers = "GameMenu_Panel/Obj_serverInfo/";
    const string Popup = "PopUI/Panel_ui_serverPopup";

    /// <summary>
    /// Only objects named server_… are counted; btn_server_next and btn_server_previous start with
    /// "btn_" and are left out.
    /// </summary>
    static int ServersShown(Player p) { return p.Show().Count(l => l.StartsWith(Servers + "server_")); }

    [Fact]
    public void ServerListTenAPageAndMenuSwitches()
    {
        Player p = Player.Start();
        List<GameData_serverName> list = GameDataManager.gameData_serverName;
        p.Type(User + "account_Input", Player.NewName());
        p.Type(User + "password_Input", "pw");
        p.Click(User + "btn_Login");
        // The page sizes hold only when the list has 11 to 20 servers: with 14, the pages show 10
        // and then 4.
        Assert.Equal(10, ServersShown(p));
        Assert.Equal(list[0].name, p.Label(Servers + "server_1"));
        p.Click(Servers + "btn_server_next");
        Assert.Equal(list.Count - 10, ServersShown(p));
        Assert.Equal(list[10].name, p.Label(Servers + "server_1"));
        p.Click(Servers + "btn_server_previous");
        Assert.Equal(list[0].name, p.Label(Servers + "server_1"));

        AudioSource music = Commands.Find("GameMusicManager").GetComponent<AudioSource>();
        p.Click("GameMenu_Panel/btn_musicSwitch");
        p.Click("GameMenu_Panel/btn_soundSwitch");
        Assert.True(music.mute);
        Assert.True(p.Shows("GameMenu_Panel/texture_musicIcon [UI/Textures_bg/music_off]"));
        Assert.True(p.Shows("GameMenu_Panel/texture_soundIcon [UI/Textures_bg/sound_off]"));
        // A restart that keeps prefs must read both switches back as 1, which in this test means
        // off. Turning music on again then stores 0.
        Player.Start(freshPrefs: false);
        Assert.Equal(1, GameDataManager.GetMusicStatus());
        Assert.Equal(1, GameDataManager.GetSoundStatus());
        p.Click("GameMenu_Panel/btn_musicSwitch");
        // The music object is found again after the restart instead of reusing the earlier
        // reference.
        Assert.False(Commands.Find("GameMusicManager").GetComponent<AudioSource>().mute);
        Assert.True(p.Shows("GameMenu_Panel/texture_musicIcon [UI/Textures_bg/music_on]"));
        Assert.Equal(0, GameDataManager.GetMusicStatus());
    }

    [Fact]
    public void RegisterSavesTheAccountAndTheNextStartLogsInAgain()
    {
        Player p = Player.Start();
        p.Click(User + "btn_Register");
        // Registering with empty fields shows a warning that is gone again after 1.2 seconds.
        Assert.True(p.Shows("GameMenu_Panel/obj_popWarning"));
        p.Wait(1.2);
        Assert.False(p.Shows("GameMenu_Panel/obj_popWarning"));

        string name = Player.NewName();
        p.Register(name);
        string id = GameDataManager.GetUserId();
        Assert.NotEqual("", id);
        Assert.Equal(name, GameDataManager.GetUserAccount());

        // A restart that keeps prefs fills in the saved account. Logging in then reaches the
        // battle screen with the same user id and role 1.
        p = Player.Start(freshPrefs: false);
        Assert.Equal(name, p.Label(User + "account_Input"));
        p.Click(User + "btn_Login");
        p.Click(Servers + "server_1");
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_2_Battle(Clone)") != null));
        Assert.Equal(id, GameDataManager.GetUserId());
        Assert.Equal(1, GameDataManager.GetUserRole());
    }

    [Fact]
    public void ANewRoleChoosesAClassAndReachesTheBattleScreen()
    {
        Player p = Player.Start();
        p.Type(User + "account_Input", Player.NewName());
        p.Type(User + "password_Input", "pw");
        p.Click(User + "btn_Register");
        p.Click(Servers + "server_1");
        const string roles = "Panel_ui_17_roleChoose(Clone)";
        Assert.True(p.WaitFor(() => Commands.Find(roles) != null));
        Assert.True(Commands.Find("GamePlay_Panel").activeSelf);
        // A just-registered account has role 0 until a class is confirmed.
        Assert.Equal(0, GameDataManager.GetUserRole());
        Assert.True(p.Shows(GameTextManager.roleName[1]) && p.Shows(GameTextManager.roleName[2]));

        // Choosing the second element (#1) must end with class 2 in the role status.
        p.Click(roles + "/scroll_prefab_parent/Panel_ui_17_roleChooseElement(Clone)#1/btn_choose");
        p.Click(roles + "/btn_choose");
        Assert.True(p.WaitFor(() => Commands.Find("Panel_ui_2_Battle(Clone)") != null && Commands.Find(roles) == null));
        Assert.True(p.Shows(GameTextManager.roleName[2]));
        Assert.True(p.WaitFor(() => GameDataManager.gameData_getrolestatus.zhiye == 2));

        // After logging out, a new role's class screen marks the choice that confirming sends.
        p.Click("GamePlay_Panel/btn_mainMenu");
        p.Wait(0.1);
        p.Click("Panel_ui_1_mainMenu(Clone)/btn_logout");
        p.Click("Panel_ui_1_mainMenu(Clone)/btn_logout_yes");
        Assert.True(p.WaitFor(() => Commands.Find("GameMenu_Panel") != null && Commands.Find("GameMenu_Panel").activeSelf));
        p.Wait(0.5);
        p.Type(User + "account_Input", Player.NewName());
        p.Type(User + "password_Input", "pw");
        p.Click(User + "btn_Register");
        p.Click(Servers + "server_1");
        string row = roles + "/scroll_prefab_parent/Panel_ui_17_roleChooseElement(Clone)";
        Assert.True(p.WaitFor(() => Commands.Find(row + "#1") != null));
        // On the next new account, the second element is the one marked as chosen, not the first.
        Assert.True(Commands.Find(row + "#1/obj_choosePic").activeSelf);
        Assert.False(Commands.Find(row + "/obj_choosePic").activeSelf);
    }

    [Fact]
    public void ServerMessagesShowOnTheMenuAndInTheGame()
    {
        string name = Player.NewName();
        Player.New(name);

        Player p = Player.Start();
        p.Type(User + "account_Input", name);
        p.Type(User + "password_Input", "pw");
        p.Click(User + "btn_Register");
        p.Click(Servers + "server_1");
        Assert.True(p.WaitFor(() => Commands.Find(Popup).activeSelf));
        string taken = p.Label(Popup + "/label_info");
        // Registering a name that is already taken must show a non-empty server message.
        Assert.NotEqual("", taken);
        p.Click(Popup + "/btn_ok");
        p.Click(Servers + "btn_serverUIClose");
        p.Type(User + "password_Input", "wrong");
        p.Click(User + "btn_Login");
        p.Click(Servers + "server_1");
        Assert.True(p.WaitFor(() => Commands.Find(Popup).activeSelf));
        // A wrong password must show a different message and keep the game panel hidden.
        Assert.NotEqual(taken, p.Label(Popup + "/label_info"));
        Assert.False(Commands.Find("GamePlay_Panel").activeSelf);

        p = Player.New();
        string other = Player.NewName();
        // A second socket registers another name directly, and the running client must show it in
        // the scrolling news.
        var socket = new BestHTTP.SocketIO.SocketManager(new Uri("http://gameserver.example:3001/socket.io/"));
        socket.Socket.Emit("reg", new Dictionary<string, object> { ["name"] = other, ["pass"] = "pw", ["iszhuce"] = 1 });
        Assert.True(p.WaitFor(() => p.Shows(other)));
        Assert.True(p.Shows("PopUI/Panel_ui_popScrollNews(Clone)/label_news"));
        socket.Close();

        // The popup handler is called directly with a message whose sed is 1.0. The popup must
        // show it and be gone after 1.2 seconds.
        GameWWWManager.Res_popup(null, null, new Dictionary<string, object>
        {
            ["data"] = new Dictionary<string, object> { ["msg"] = "维护通知", ["sed"] = 1.0 },
        });
        Assert.True(p.Shows("PopUI/Panel_ui_popInfoInTime(Clone)/label_info = \"维护通知\""));
        p.Wait(1.2);
        Assert.False(p.Shows("维护通知"));
    }

    [Fact]
    public void CharacterSheetShowsTheRoleAndLogOutForgetsTheAccount()
    {
        string name = Player.NewName();
        Player p = Player.New(name);
        p.Click("GamePlay_Panel/btn_mainMenu");
        p.Wait(0.1);
        const string sheet = "Panel_ui_1_mainMenu(Clone)/";
        Assert.Equal(name, p.Label(sheet + "label_name"));
        Assert.Equal(GameDataManager.gameData_getrolestatus.lv.ToString(), p.Label(sheet + "label_level"));
        // The sheet must mirror the name, level and health held in the role status.
        Assert.Equal(GameDataManager.gameData_getrolestatus.qixues, p.Label(sheet + "label_qixue"));

        p.Click(sheet + "btn_logout");
        p.Click(sheet + "btn_logout_yes");
        Assert.True(p.WaitFor(() => Commands.Find("GameMenu_Panel") != null && Commands.Find("GameMenu_Panel").activeSelf));
        p.Wait(0.5);
        // Logging out must clear the stored id, account and password, as well as the account
        // input.
        Assert.Equal("", GameDataManager.GetUserId());
        Assert.Equal("", GameDataManager.GetUserAccount());
        Assert.Equal("", GameDataManager.GetUserPassword());
        Assert.Equal("", p.Label(User + "account_Input"));
        Assert.False(Commands.Find("GamePlay_Panel").activeSelf);
    }
}
