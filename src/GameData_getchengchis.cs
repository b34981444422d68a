/// <summary>
/// One city of the getchengchisRes reply.
/// </summary>
public struct GameData_getchengchis
{
    public int guaiid;
    public string name;
    public string ziyuanname;
    public int num;
}
