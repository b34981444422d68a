/// <summary>
/// One monster of a map in the getmapRes reply.
/// </summary>
public struct GameData_getMap_guai
{
    public int id;
    public string name;
    public string tu;
    public int map;
}
