using System.Collections.Generic;

/// <summary>
/// Locally saved tribe data: items and skills loaded from the save keys.
/// </summary>
public struct GameData
{
    public List<Item> buluo_item;
    public List<Skill> buluo_skill;
}
