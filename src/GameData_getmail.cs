/// <summary>
/// One mail of the getmailsRes reply.
/// </summary>
public struct GameData_getmail
{
    public int ID;
    public string des;
    public int leibie;
}
