/// <summary>
/// One saved tribe skill (buluo_skill_*_i keys).
/// </summary>
public class Skill
{
    public string name;
    public int type;
    public int skill;
    public int level;
    public int ability;
}
