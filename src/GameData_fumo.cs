/// <summary>
/// The fumo replies (coin or diamond enchant) with the changed gear.
/// </summary>
public struct GameData_fumo
{
    public int success;
    public int id;
    public GameData_zbbag zhuangbei;
}
