/// <summary>
/// One consumable of the updatebag reply.
/// </summary>
public struct GameData_bag
{
    public int id;
    public int num;
    public string userid;
    public string name;
    public string des;
    public int price;
    public int map;
    public string tu;
}
