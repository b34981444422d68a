/// <summary>
/// The updateroleinfo reply: the player's role.
/// </summary>
public struct GameData_getrolestatus
{
    /// <summary>
    /// The PVP panel shows lv, name and tili, and puts points in its coin label next to diamond;
    /// the lottery panel also labels points as gold.
    /// </summary>
    public int id;
    public string userid;
    public long exp;
    public int lv;
    public string name;
    public long coin;
    public long diamond;
    public long points;
    public long leichong;
    public long zhanli;
    public long tili;
    public long guizu;
    /// <summary>
    /// The thirteen attribute fields from wulis to falis are strings, not numbers.
    /// </summary>
    public string wulis;
    public string minjies;
    public string dinglis;
    public string tizhis;
    public string gongjis;
    public string mingzhongs;
    public string qixues;
    public string fangyus;
    public string shanbis;
    public string baojis;
    public string jianrens;
    public string falis;
    public int zhiye;
}
