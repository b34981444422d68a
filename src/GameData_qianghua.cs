/// <summary>
/// The qianghua replies (upgrade) with the changed gear.
/// </summary>
public struct GameData_qianghua
{
    public int success;
    public int id;
    public GameData_zbbag zhuangbei;
}
