/// <summary>
/// One saved tribe item (buluo_item_*_i keys).
/// </summary>
public class Item
{
    public string name;
    public int type;
    public int skill;
    public int level;
    public int ability;
}
