/// <summary>
/// One market listing (getmarketRes), also the buymarketRes reply.
/// </summary>
public struct GameData_market
{
    public int id;
    public string name;
    public string des;
    public int totalPrice;
    public int price;
    public string tu;
    public int mId;
    public int num;
    public int itemid;
    public string err;
}
