/// <summary>
/// The donemissionRes reply.
/// </summary>
public struct GameData_donemission
{
    public int success;
    public string des;
    public string err;
}
