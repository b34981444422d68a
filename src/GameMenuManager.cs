/*
 * Drives the login menu. It wires NGUI button handlers, restores a saved account for automatic
 * login, and on register or login swaps the account panel for a paged list of servers. Picking a
 * server builds the connection address from that server's port into str_serverName, then calls
 * GameWWWManager.Order_registerOrLogin with the account, password and mode. The list comes from
 * GameDataManager.gameData_serverName, ten entries per page, with serverPageIndex tracking the
 * page. The music and sound buttons flip their saved 0/1 flags and icons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Newtonsoft.Json.Linq;

public class GameMenuManager : MonoBehaviour
{
    //玩家账号信息
    public GameObject Obj_description;
    public GameObject Obj_userInfo;
    public UIButton btn_Register;
    public UIButton btn_Login;
    public UIInput account_Input;
    public UIInput password_Input;
    public static string user_account;
    public static string user_password;
    /// <summary>
    /// 1 after a register press and 2 after a login press; it is read only when a server is picked,
    /// so the last button pressed decides.
    /// </summary>
    public static int mode = 1;

    /// <summary>
    /// True only while the inputs still hold the restored saved account; any edit to either input
    /// clears it, and the typed values are then used.
    /// </summary>
    private bool isLoginAuto;


    //服务器信息
    public GameObject Obj_serverInfo;
    public UIButton[] btn_server;
    public UILabel[] label_server;
    public static string str_serverName;
    public UIButton btn_server_next;
    public UIButton btn_server_previous;
    /// <summary>
    /// Zero-based page of ten servers, reset to 0 in Start.
    /// </summary>
    public int serverPageIndex;  //服务器信息 页数


    //游戏设置界面
    public GameMusicManager gameMusicManager;
    public UIButton btn_musicSwitch;
    public UIButton btn_soundSwitch;
    public UITexture texture_musicIcon;
    public UITexture texture_soundIcon;
    public UIButton btn_serverUIClose;

    //提示赐号和密码无效
    public GameObject obj_popWarning;

    // Use this for initialization
    void Start()
    {

        EventDelegate.Add(this.btn_Register.onClick, this.ClickBtn_Register);
        EventDelegate.Add(this.btn_Login.onClick, this.ClickBtn_Login);
        EventDelegate.Add(this.btn_musicSwitch.onClick, this.ClickBtn_musicSwitch);
        EventDelegate.Add(this.btn_soundSwitch.onClick, this.ClickBtn_soundSwitch);
        EventDelegate.Add(this.btn_serverUIClose.onClick, this.ClickBtn_serverUIClose);


        EventDelegate.Add(this.btn_server_next.onClick, this.ClickBtn_server_next);
        EventDelegate.Add(this.btn_server_previous.onClick, this.ClickBtn_server_previous);
        for (int i = 0; i < btn_server.Length; i++)
        {
            // Each server button is bound to a method by name, so button i calls
            // ClickBtn_server_(i + 1); only ClickBtn_server_1 to ClickBtn_server_10 exist, so
            // btn_server may hold at most ten buttons.
            this.btn_server[i].onClick.Add(new EventDelegate(this, "ClickBtn_server_" + (i + 1)));
        }
        

        //清空当前服务器选择界面的页码
        serverPageIndex=0;

        //自动登录
        isLoginAuto = false;
        string id = GameDataManager.GetUserId();
        string account = GameDataManager.GetUserAccount();
        string password = GameDataManager.GetUserPassword();
        // Auto login needs all three saved values to be non-empty. Otherwise, or when the saved
        // monster id is not positive, map 0 and monster 1 are saved as the starting ids.
        if (id != "" && account != "" && password != "")
        {
            user_account = account;
            user_password = password;
            account_Input.text = account;
            password_Input.text = password;
            isLoginAuto = true;

            if (GameDataManager.GetGuaiId_daguai() > 0)
            {

            }
            else
            {
                GameDataManager.SetMapId_daguai(0);
                GameDataManager.SetGuaiId_daguai(1);
            }
        }
        else
        {
            GameDataManager.SetMapId_daguai(0);
            GameDataManager.SetGuaiId_daguai(1);
        }
        
    }

    /// <summary>
    /// Hides this menu and shows the sibling named GamePlay_Panel; if the parent has no such child,
    /// Find returns null and the call throws.
    /// </summary>
    public void EnterGamePlayPanel()
    {
        this.gameObject.SetActive(false);
        this.transform.parent.Find("GamePlay_Panel").gameObject.SetActive(true);
    }


    public void ClickBtn_Register()
    {
        GameSoundManager.playBtn();

        // Checks the static fields, which the input change handlers or the auto-login restore
        // fill; if either is empty, a warning shows for one second instead.
        if (user_account != null && user_account != "" && user_password != null && user_password != "")
        {
            mode = 1;
            ClickBtn_WWW_RegisterOrLogin();
        }else{
            obj_popWarning.SetActive(true);
            Invoke("HidePopWarning", 1f);
        }
    }


    public void ClickBtn_Login()
    {
        GameSoundManager.playBtn();
        
        if (user_account != null && user_account != "" && user_password != null && user_password != "")
        {
            mode = 2;
            ClickBtn_WWW_RegisterOrLogin();
        }else{
            obj_popWarning.SetActive(true);
            //1秒钟隐藏警告
            Invoke("HidePopWarning", 1f);
        }
    }


    /// <summary>
    /// With auto login on, it reads the saved account again; otherwise it takes the typed values
    /// and saves map 0 and monster 1 as the starting ids.
    /// </summary>
    void ClickBtn_WWW_RegisterOrLogin()
    {
        if (isLoginAuto == true)
        {
            user_account = GameDataManager.GetUserAccount();
            user_password = GameDataManager.GetUserPassword();
        }
        else
        {
            user_account = account_Input.value;
            user_password = password_Input.value;
            GameDataManager.SetMapId_daguai(0);
            GameDataManager.SetGuaiId_daguai(1);
        }

        //显示服务器信息条目
        RefreshServerInfo();
        // The server panel replaces the account and description panels; ClickBtn_serverUIClose
        // reverses this.
        Obj_userInfo.SetActive(false);
        Obj_description.SetActive(false);
        Obj_serverInfo.SetActive(true);
    }

    public void RefreshServerInfo()
    {
        //最后一页
        int maxPageIndex = (GameDataManager.gameData_serverName.Count - 1) / 10;
        // With 25 servers, (25 - 1) / 10 gives 2, so pages 0 to 2 exist; an empty list gives -1 /
        // 10, which C# integer division truncates to 0.
        if (maxPageIndex < 0)
        {
            maxPageIndex = 0;
        }
        // Previous shows only after page 0 and next only before the last page; for example, on
        // page 2 of 0 to 2 only previous is visible.
        if (serverPageIndex <= 0)
        {
            btn_server_previous.gameObject.SetActive(false);
        }
        else if (serverPageIndex > 0)
        {
            btn_server_previous.gameObject.SetActive(true);
        }
        if (serverPageIndex >= maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(false);
        }
        else if (serverPageIndex < maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(true);
        }
        // Fills all ten slots, so label_server needs at least ten labels. Slot i shows server i +
        // page * 10, and slots past the end of the list are blanked and hidden; for example, page
        // 2 of 25 servers shows servers 20 to 24 and hides five slots.
        for (int i = 0; i < 10; i++)
        {
            if (GameDataManager.gameData_serverName != null
                && i + serverPageIndex * 10 < GameDataManager.gameData_serverName.Count)
            {
                label_server[i].text = GameDataManager.gameData_serverName[i + serverPageIndex * 10].name;
                label_server[i].gameObject.SetActive(true);
            }
            else
            {
                label_server[i].text = "";
                label_server[i].gameObject.SetActive(false);
            }
        }

    }

    //选择服务器完毕  进行选择服务器事件
    void ServerAction(int index)
    {
        // Maps a slot to its list index using the current page, so slot 3 on page 1 is server 13.
        // A slot with no server does nothing, not even the click sound.
        int index_server = index + serverPageIndex * 10;
        if (GameDataManager.gameData_serverName.Count > index_server)
        {
            GameSoundManager.playBtn();
            // The address joins a fixed host, the chosen server's port and the socket.io path.
            str_serverName = "http://gameserver.example:" + GameDataManager.gameData_serverName[index_server].port + "/socket.io/";
            // Passes mode through unchanged, so one server pick serves both register and login.
            GameWWWManager.Order_registerOrLogin(user_account, user_password, mode);
        }
    }
    void ClickBtn_server_1()
    {
        ServerAction(0);
    }
    void ClickBtn_server_2()
    {
        ServerAction(1);
    }
    void ClickBtn_server_3()
    {
        ServerAction(2);
    }
    void ClickBtn_server_4()
    {
        ServerAction(3);
    }
    void ClickBtn_server_5()
    {
        ServerAction(4);
    }
    void ClickBtn_server_6()
    {
        ServerAction(5);
    }
    void ClickBtn_server_7()
    {
        ServerAction(6);
    }
    void ClickBtn_server_8()
    {
        ServerAction(7);
    }
    void ClickBtn_server_9()
    {
        ServerAction(8);
    }
    void ClickBtn_server_10()
    {
        ServerAction(9);
    }

    //隐藏账户名和密码无效的警告
    void HidePopWarning()
    {
        // Called by name through Invoke one second after the warning is shown.
        obj_popWarning.SetActive(false);
    }

    //输入框发生改变
    public void OnInputVauleChanged_account()
    {
        // Typing replaces the static value and turns auto login off, so the next register or login
        // uses the inputs.
        user_account = account_Input.value;
        isLoginAuto = false;
    }
    //输入框发生改变
    public void OnInputVauleChanged_password()
    {
        user_password = password_Input.value;
        isLoginAuto = false;
    }

    //起名下拉菜单 选择了下拉菜单
    public void OnPopupListValueChanged()
    {
        // Only logs the chosen value; nothing shown here stores it.
        Debug.Log("UIPopupList.current.value is " + UIPopupList.current.value);
    }


    //音乐播放开关
    void ClickBtn_musicSwitch()
    {
        GameSoundManager.playBtn();
        // Status 0 means playing and 1 means muted. A press flips the saved value, swaps the icon,
        // and mutes or restarts through GameMusicManager. Any other stored value matches neither
        // branch, so the press only plays the click sound.
        if (GameDataManager.GetMusicStatus() == 0)
        {
            GameDataManager.SetMusicStatus(1);
            texture_musicIcon.mainTexture = (Texture)Resources.Load("UI/Textures_bg/music_off");
            gameMusicManager.StopBackgroundMusic();
        }
        else if (GameDataManager.GetMusicStatus() == 1)
        {
            GameDataManager.SetMusicStatus(0);
            texture_musicIcon.mainTexture = (Texture)Resources.Load("UI/Textures_bg/music_on");
            gameMusicManager.PlayBackgroundMusic();
        }
    }

    //音效播放开关
    void ClickBtn_soundSwitch()
    {
        // Uses the same 0/1 flip as the music switch, but only the saved flag and the icon change
        // here.
        GameSoundManager.playBtn();
        if (GameDataManager.GetSoundStatus() == 0)
        {
            GameDataManager.SetSoundStatus(1);
            texture_soundIcon.mainTexture = (Texture)Resources.Load("UI/Textures_bg/sound_off");
        }
        else if (GameDataManager.GetSoundStatus() == 1)
        {
            GameDataManager.SetSoundStatus(0);
            texture_soundIcon.mainTexture = (Texture)Resources.Load("UI/Textures_bg/sound_on");
        }
    }



    //关闭服务器选择界面
    void ClickBtn_serverUIClose()
    {
        Obj_userInfo.SetActive(true);
        Obj_description.SetActive(true);
        Obj_serverInfo.SetActive(false);
    }

    //下一页
    void ClickBtn_server_next()
    {
        //最后一页
        int maxPageIndex = (GameDataManager.gameData_serverName.Count - 1) / 10;
        // Moves forward only while a later page exists, then sets both arrows the same way
        // RefreshServerInfo does, which runs next and sets them again.
        if (serverPageIndex < maxPageIndex)
        {
            serverPageIndex += 1;
        }
        if (serverPageIndex <= 0)
        {
            btn_server_previous.gameObject.SetActive(false);
        }
        else if (serverPageIndex > 0)
        {
            btn_server_previous.gameObject.SetActive(true);
        }
        if (serverPageIndex >= maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(false);
        }
        else if (serverPageIndex < maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(true);
        }
        RefreshServerInfo();
    }
    void ClickBtn_server_previous()
    {
        //最后一页
        int maxPageIndex = (GameDataManager.gameData_serverName.Count - 1) / 10;
        // Never goes below page 0; since Count is never negative, maxPageIndex here is at least 0
        // as well.
        if (serverPageIndex > 0)
        {
            serverPageIndex -= 1;
        }
        if (serverPageIndex <= 0)
        {
            btn_server_previous.gameObject.SetActive(false);
        }
        else if (serverPageIndex > 0)
        {
            btn_server_previous.gameObject.SetActive(true);
        }
        if (serverPageIndex >= maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(false);
        }
        else if (serverPageIndex < maxPageIndex)
        {
            btn_server_next.gameObject.SetActive(true);
        }
        RefreshServerInfo();
    }
}
