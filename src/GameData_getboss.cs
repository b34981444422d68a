/// <summary>
/// One boss of the getbossRes reply.
/// </summary>
public struct GameData_getboss
{
    public int guaiid;
    public string name;
    public string ziyuanname;
    public int num;
}
