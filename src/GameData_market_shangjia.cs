/// <summary>
/// The shangjiaRes reply (an item put on the market).
/// </summary>
public struct GameData_market_shangjia
{
    public int num;
    public string userid;
    public int itemid;
    public int success;
}
