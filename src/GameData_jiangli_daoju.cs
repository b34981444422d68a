/// <summary>
/// One item dropped by a battle.
/// </summary>
public struct GameData_jiangli_daoju
{
    public int id;
    public string name;
    public string des;
    public int price;
    public int map;
    public string tu;
}
