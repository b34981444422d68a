using System.Collections.Generic;

/// <summary>
/// The daguaiRes reply: one map battle (reset with default(), then filled in place).
/// </summary>
public struct GameData_daguai
{
    public bool success;
    public int g_win;
    public int init_me_hp;
    public int init_me_mp;
    public int init_guai_hp;
    public int init_guai_mp;
    public int init_guai_exp;
    public int init_guai_map;
    public string init_guai_name;
    public string init_guai_tu;
    public List<GameData_daguai_zhandou> zhandou;
    public bool lvup;
    public int g_hp_after_fight;
    public string note;
    public GameData_jiangli jiangli;
}
