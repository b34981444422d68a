/// <summary>
/// One gear of the smithy lists (getzbshopRes, getjifenzbShopRes).
/// </summary>
public struct GameData_zbshop
{
    public int price;
    public int type;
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
