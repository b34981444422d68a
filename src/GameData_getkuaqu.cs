/// <summary>
/// One opponent of the getkuaquRes reply.
/// </summary>
public struct GameData_getkuaqu
{
    public int guaiid;
    public string name;
    public int leibie;
    public string des;
}
