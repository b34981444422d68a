/// <summary>
/// One dungeon of the getfubenRes reply.
/// </summary>
public struct GameData_getFuben
{
    public int id;
    public string name;
    public string des;
    public int level;
    public string tu;
}
