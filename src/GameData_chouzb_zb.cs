/// <summary>
/// The gear won in the lottery.
/// </summary>
public struct GameData_chouzb_zb
{
    public int ID;
    public int type;
    public int zbbagid;
    public string name;
    public int buwei;
    public string tu;
    public int needlv;
    public int sellprice;
    public int map;
    public string story;
    public string[] skillStr;
}
