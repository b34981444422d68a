/*
 * Holds one boss fight's result with exactly the fields, in the same order and types, of the
 * map-battle reply GameData_daguai; its rounds are GameData_daguai_zhandou entries shared by the
 * battle replies.
 */
using System.Collections.Generic;

/// <summary>
/// The dabossRes reply: one boss battle.
/// </summary>
public struct GameData_bossBattle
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
