/// <summary>
/// One skill of the getskillsRes reply.
/// </summary>
public struct GameData_getSkills
{
    public int id;
    public string name;
    public string des;
    public int lv;
    public string tu;
    public int buffSum;
    public int addAttack;
    public int time;
    public int mp;
    public bool use;
}
