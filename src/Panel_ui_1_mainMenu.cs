/*
 * Shows the player's name, level and stat values from GameDataManager.gameData_getrolestatus, with
 * a logout that asks for confirmation and a close button. Start wires the four buttons and puts
 * the stored account in label_name; SetInfo replaces that with the role name and fills every stat
 * label. Confirming logout overwrites the stored id, account and password with empty strings and
 * then calls GameDataManager.ReStart.
 */
using BestHTTP.JSON;
using UnityEngine;

public class Panel_ui_1_mainMenu : MonoBehaviour
{

    public UILabel label_name;
    public UILabel label_level;
    public UILabel label_zhanli;
    public UILabel label_wuli;
    public UILabel label_minjie;
    public UILabel label_dingli;
    public UILabel label_tizhi;
    public UILabel label_gongji;
    public UILabel label_mingzhong;
    public UILabel label_qixue;
    public UILabel label_fangyu;
    public UILabel label_shanbi;
    public UILabel label_baoji;
    public UILabel label_jianren;
    public UILabel label_fali;

    public UIButton btn_logout;
    public UIButton btn_logout_no;
    public UIButton btn_logout_yes;
    public GameObject obj_logout;
    public UIButton btn_close;

    void Start()
    {
        EventDelegate eventOKTemp;
        eventOKTemp = new EventDelegate(this, "ClickBtn_logout");
        btn_logout.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_logout_no");
        btn_logout_no.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_logout_yes");
        btn_logout_yes.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);

        // Start runs after the frame in which the panel is instantiated. So if SetInfo is called
        // right after instantiation, this line replaces the role name with the account.
        label_name.text = GameDataManager.GetUserAccount();
    }

    void ClickBtn_logout()
    {
        GameSoundManager.playBtn();
        // The confirmation stays hidden until this button is pressed; the no button only hides it
        // again.
        obj_logout.SetActive(true);
    }

    void ClickBtn_logout_no()
    {
        GameSoundManager.playBtn();
        obj_logout.SetActive(false);
    }

    void ClickBtn_logout_yes()
    {
        GameSoundManager.playBtn();
        obj_logout.SetActive(false);

        // Order matters here: all three stored values are overwritten before ReStart is called.
        GameDataManager.SetUserId("");
        GameDataManager.SetUserAccount("");
        GameDataManager.SetUserPassword("");
        GameDataManager.ReStart();
    }

    void ClickBtn_close()
    {
        GameSoundManager.playBtn();
        // Destroy takes effect at the end of the frame, so the lines after it still run.
        // currentIndex is reset to -1 before the battle view is opened through GamePlay_Panel.
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    public void SetInfo()
    {
        label_name.text = GameDataManager.gameData_getrolestatus.name;
        label_level.text = GameDataManager.gameData_getrolestatus.lv.ToString();
        label_zhanli.text = GameDataManager.gameData_getrolestatus.zhanli.ToString();
        // The stat fields are already strings and are assigned unchanged, while level and zhanli
        // are numbers converted with ToString.
        label_wuli.text = GameDataManager.gameData_getrolestatus.wulis;
        label_minjie.text = GameDataManager.gameData_getrolestatus.minjies;
        label_dingli.text = GameDataManager.gameData_getrolestatus.dinglis;
        label_tizhi.text = GameDataManager.gameData_getrolestatus.tizhis;
        label_gongji.text = GameDataManager.gameData_getrolestatus.gongjis;
        label_mingzhong.text = GameDataManager.gameData_getrolestatus.mingzhongs;
        label_qixue.text = GameDataManager.gameData_getrolestatus.qixues;
        label_fangyu.text = GameDataManager.gameData_getrolestatus.fangyus;
        label_shanbi.text = GameDataManager.gameData_getrolestatus.shanbis;
        label_baoji.text = GameDataManager.gameData_getrolestatus.baojis;
        label_jianren.text = GameDataManager.gameData_getrolestatus.jianrens;
        label_fali.text = GameDataManager.gameData_getrolestatus.falis;
    }

    public void RefreshRoleStatus()
    {

    }
}
