/// <summary>
/// One sect of the getzongmensRes reply.
/// </summary>
public struct GameData_zongmen_total
{
    public int zID;
    public string name;
    public string creator;
    public string buff;
    public int price;
}
