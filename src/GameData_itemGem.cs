/// <summary>
/// One gem of the bag, built from the consumables with tu 101-299.
/// </summary>
public struct GameData_itemGem
{
    public int id;
    public string tu;
    public string name;
    public int haveNum;
    public string des;
}
