using System.Collections.Generic;

/// <summary>
/// One map of the getmapRes reply, with its monsters.
/// </summary>
public struct GameData_getMap
{
    public int id;
    public string name;
    public int level;
    public string tu;
    public List<GameData_getMap_guai> guai;
}
