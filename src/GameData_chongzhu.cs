/// <summary>
/// The chongzhu replies (reforge) with the changed gear.
/// </summary>
public struct GameData_chongzhu
{
    public int success;
    public int id;
    public GameData_zbbag zhuangbei;
}
