/// <summary>
/// One piece of gear dropped by a battle.
/// </summary>
public struct GameData_jiangli_zb
{
    public int id;
    public string name;
    public int buwei;
    public string tu;
    public int map;
    public int rate;
    public int max;
    public int min;
    public int sellprice;
    public int needlv;
    public int lv;
    public int fumo;
    public string s1;
    public int s1v;
    public string s2;
    public int s2v;
    public int zbbagid;
    public string[] skillStr;
}
