/// <summary>
/// One round of a battle replay (the zhandou list of every battle reply).
/// </summary>
public struct GameData_daguai_zhandou
{
    public string jineng_id;
    public string jineng_name;
    public string jineng_level;
    public string jineng_des;
    public string jineng_addAttack;
    public string jineng_isBUFF;
    public string jineng_buffSum;
    public string jineng_buffTarget;
    public string jineng_time;
    public int jineng_mp;
    public bool shanbi;
    public bool baoji;
    public int shanghai;
    public string attacker;
    public int g_hp;
    public int u_hp;
    public int g_mp;
    public int u_mp;
}
