/// <summary>
/// One player of a leaderboard, with the six worn gear slots.
/// </summary>
public struct GameData_rank_player
{
    public int ID;
    /// <summary>
    /// exp, coin, diamond, points and zhanli are long rather than int, so they can hold totals
    /// beyond the int range.
    /// </summary>
    public long exp;
    public int lv;
    public string name;
    public long coin;
    public long diamond;
    public long points;
    public int leichong;
    public long zhanli;
    public string pass;
    /// <summary>
    /// The attribute fields from wulis to falis are kept as strings, not numbers.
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
    /// <summary>
    /// GameData_zbbag is a struct, so fields of zb[i] can be assigned directly in the array.
    /// </summary>
    public GameData_zbbag[] zb;
}
