/// <summary>
/// One entry of the server list fetched over HTTP.
/// </summary>
public struct GameData_serverName
{
    public int id;
    public int port;
    public string name;
}
