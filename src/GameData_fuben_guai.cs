/// <summary>
/// One monster of a dungeon battle; a class because guai holds the same instance num times.
/// </summary>
public class GameData_fuben_guai
{
    public int init_guai_hp;
    public int init_guai_mp;
    public int init_guai_exp;
    public int init_guai_map;
    public int init_guai_num;
    public string init_guai_name;
    public string init_guai_tu;
}
