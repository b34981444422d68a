using System.Collections.Generic;

/// <summary>
/// Text tables shown to the player (classes, gear slots, qualities, VIP tiers), the NGUI colour
/// tags and the on/off flags. Each Set_ method builds its table anew, so it may be called again.
/// </summary>
public class GameTextManager
{
    //颜色（NGUI颜色标签，后面的文字用此颜色）
    public static string white = "[ffffff]";
    public static string green = "[00ff00]";
    public static string blue = "[00ccff]";
    public static string purple = "[ff00ff]";
    public static string orange = "[ff9900]";
    public static string red = "[ff0000]";
    public static string yellow = "[ffff00]";

    //开关
    public const int ON = 1;
    public const int OFF = 0;

    //一键分解的品质类别
    public const int STATUS_STORAGED_VALUE_1 = 1;
    public const int STATUS_STORAGED_VALUE_2 = 2;
    public const int STATUS_STORAGED_VALUE_3 = 3;
    public const int STATUS_STORAGED_VALUE_4 = 4;
    public const int STATUS_STORAGED_VALUE_5 = 5;
    public const int STATUS_STORAGED_VALUE_6 = 6;

    //职业：0为未选择，1..N可选
    public static Dictionary<int, string> roleName;
    public static Dictionary<int, string> roleInfo;
    //装备部位（1..6）
    public static Dictionary<int, string> gearTypeName;
    //装备品质（0..3）
    public static Dictionary<int, string> gearRateName;
    //贵族等级所需充值点数，最后一项为不可达到的上限
    public static List<long> vipLevel;
    //贵族奖励文字，键为 等级*10+行
    public static Dictionary<int, string> vipReward;
    //技能名 -> 技能音效序号
    public static Dictionary<string, int> skillIndex;

    public static void Set_AllData()
    {
        Set_roleName();
        Set_gearTypeName();
        Set_gearRateName();
        Set_vipLevel();
        Set_vipReward();
        Set_skillIndex();
    }

    static void Set_roleName()
    {
        roleName = new Dictionary<int, string>();
        roleInfo = new Dictionary<int, string>();
        roleName[0] = "无";
        roleInfo[0] = "尚未选择职业";
        roleName[1] = "剑修";
        roleInfo[1] = "以剑入道，攻击凌厉";
        roleName[2] = "体修";
        roleInfo[2] = "锤炼肉身，气血深厚";
        roleName[3] = "法修";
        roleInfo[3] = "御使法术，法力充沛";
        roleName[4] = "佛修";
        roleInfo[4] = "修持定力，防御坚固";
    }

    public static void Set_gearTypeName()
    {
        gearTypeName = new Dictionary<int, string>();
        gearTypeName[0] = "";
        gearTypeName[1] = "武器";
        gearTypeName[2] = "头盔";
        gearTypeName[3] = "衣服";
        gearTypeName[4] = "腰带";
        gearTypeName[5] = "鞋子";
        gearTypeName[6] = "饰品";
    }

    static void Set_gearRateName()
    {
        gearRateName = new Dictionary<int, string>();
        gearRateName[0] = "普通";
        gearRateName[1] = "精良";
        gearRateName[2] = "混元";
        gearRateName[3] = "神器";
    }

    public static void Set_vipLevel()
    {
        // Tiers 0..10; GetVipLevel never reaches the last entry.
        vipLevel = new List<long> { 0, 10, 50, 100, 300, 500, 1000, 2000, 5000, 10000, 20000, long.MaxValue };
    }

    public static void Set_vipReward()
    {
        vipReward = new Dictionary<int, string>();
        for (int i = 0; i < 110; i++)
        {
            vipReward[i] = "";
        }
        vipReward[0] = "暂无贵族特权";
        for (int t = 1; t <= 10; t++)
        {
            vipReward[t * 10] = "贵族" + t + "身份标识";
            vipReward[t * 10 + 1] = "累计充值" + vipLevel[t] + "点达成";
        }
    }

    /// <summary>
    /// Numbers the skills the player owns, for GameSoundManager.playHit_skill. Battle screens call
    /// it in Start, after the skill list may have changed.
    /// </summary>
    public static void Set_skillIndex()
    {
        skillIndex = new Dictionary<string, int>();
        if (GameDataManager.gameData_getSkills == null)
        {
            return;
        }
        for (int i = 0; i < GameDataManager.gameData_getSkills.Count; i++)
        {
            string name = GameDataManager.gameData_getSkills[i].name;
            if (name != null && !skillIndex.ContainsKey(name))
            {
                skillIndex[name] = i;
            }
        }
    }
}
