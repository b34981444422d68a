using UnityEngine;

/// <summary>
/// Equipment lottery. Each draw button sends chouzb with its price; the reply's role status
/// refresh calls RefreshChouJiangInfo, which shows the gear won.
/// </summary>
public class Panel_ui_12_chouJiang : MonoBehaviour
{
    /// <summary>
    /// Diamonds paid by btn_chou_1 and btn_chou_2.
    /// </summary>
    static readonly int[] chouPrice = { 100, 1000 };

    public UIButton btn_close;
    public UIButton btn_chou_1;
    public UIButton btn_chou_2;
    public UILabel label_price;
    public UILabel label_money;

    public GameObject obj_result;
    public UILabel label_name;
    public UILabel label_info;
    public UILabel label_story;
    public UILabel label_skill;

    /// <summary>
    /// The draw last shown. Res_chouzbRes makes a new object on every reply, so a different one is
    /// a new draw.
    /// </summary>
    GameData_chouzb shownChouzb;

    private void Start()
    {
        EventDelegate eventOKTemp;
        eventOKTemp = new EventDelegate(this, "ClickBtn_close");
        btn_close.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_chou_1");
        btn_chou_1.onClick.Add(eventOKTemp);
        eventOKTemp = new EventDelegate(this, "ClickBtn_chou_2");
        btn_chou_2.onClick.Add(eventOKTemp);

        label_price.text = "抽奖: " + chouPrice[0] + " 钻石 / " + chouPrice[1] + " 钻石";
        obj_result.SetActive(false);
        shownChouzb = GameDataManager.gameData_chouzb;
        GameWWWManager.Order_getrolestatus(GameDataManager.GetUserId());
    }

    void ClickBtn_close()
    {
        GameSoundManager.playTab();
        Destroy(gameObject);
        GamePlay_Panel.currentIndex = -1;
        GameObject.Find("GamePlay_Panel").GetComponent<GamePlay_Panel>().ClickBtn_1_battle();
    }

    void ClickBtn_chou_1()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chouzb(GameDataManager.GetUserId(), chouPrice[0]);
    }

    void ClickBtn_chou_2()
    {
        GameSoundManager.playBtn();
        GameWWWManager.Order_chouzb(GameDataManager.GetUserId(), chouPrice[1]);
    }

    /// <summary>
    /// Called by every role status reply while the panel is open; the gear is shown only once per
    /// successful draw.
    /// </summary>
    public void RefreshChouJiangInfo()
    {
        label_money.text = "拥有钻石: " + GameDataManager.gameData_getrolestatus.diamond + "  拥有金币: " + GameDataManager.gameData_getrolestatus.points;

        GameData_chouzb chouzb = GameDataManager.gameData_chouzb;
        if (chouzb == null || chouzb == shownChouzb || chouzb.success != 1)
        {
            return;
        }
        shownChouzb = chouzb;

        GameData_chouzb_zb zb = chouzb.jiangli_zb;
        int zhuangbeiRate = GameDataManager.GetZhuangbeiRate(zb.skillStr);
        string zhuangbeiColor = GameDataManager.GetZhuangbeiColor(zhuangbeiRate);
        label_name.text = zhuangbeiColor + zb.name + GameTextManager.white;
        label_info.text = zhuangbeiColor + GameTextManager.gearRateName[zhuangbeiRate] + "-" + GameTextManager.gearTypeName[zb.buwei] + GameTextManager.white + "  需要等级: " + zb.needlv;
        label_story.text = zb.story;

        // Colour by slot: 0–1 white, 2–6 yellow, 7–11 red, 12 orange.
        string skill = "";
        for (int k = 0; k < zb.skillStr.Length; k++)
        {
            if (zb.skillStr[k] != "")
            {
                string colorStr = k < 2 ? GameTextManager.white : k < 7 ? GameTextManager.yellow : k < 12 ? GameTextManager.red : GameTextManager.orange;
                skill += colorStr + zb.skillStr[k] + GameTextManager.white + "\n";
            }
        }
        label_skill.text = skill.TrimEnd('\n');
        obj_result.SetActive(true);

        Buluo_RewardNews_Label.AddText("抽奖成功！获取到了装备：" + zhuangbeiColor + zb.name + GameTextManager.white);
        GameSoundManager.playReward2();
    }
}
