using System.Collections.Generic;

/// <summary>
/// The fubenRes reply: one dungeon battle.
/// </summary>
public struct GameData_fuben
{
    public bool success;
    public bool g_win;
    public int init_me_hp;
    public int init_me_mp;
    public List<GameData_fuben_guai> guai;
    public List<GameData_daguai_zhandou> zhandou;
    public bool lvup;
    public int g_hp_after_fight;
    public GameData_jiangli jiangli;
}
