/// <summary>
/// One piece of gear (getzbbagRes, getzbRes, forge replies, leaderboard); a struct so arrays of it can be filled in place.
/// </summary>
public struct GameData_zbbag
{
    public int id;
    public string userid;
    public int type;
    public int lv;
    public int fumo;
    public int lockStatus;
    public int kong1;
    public int kong2;
    public int kong3;
    public string kongname1;
    public string kongname2;
    public string kongname3;
    public string name;
    public int buwei;
    public string tu;
    public int map;
    public int rate;
    public int max;
    public int min;
    public int sellprice;
    public int needlv;
    public int zbtypeid;
    public int zbbagid;
    public string[] skillStr;
    public string pingfen;
}
