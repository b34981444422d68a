/// <summary>
/// The duanzao / shenqi replies (forge) with the changed gear.
/// </summary>
public struct GameData_duanzao
{
    public int success;
    public int id;
    public GameData_zbbag zhuangbei;
}
