/// <summary>
/// The player's own sect in the getzongmensRes reply.
/// </summary>
public struct GameData_zongmen_me
{
    public string name;
    public string buff;
    public string creator;
}
