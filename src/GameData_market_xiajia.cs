/// <summary>
/// The xiajiaRes reply (an item taken off the market).
/// </summary>
public struct GameData_market_xiajia
{
    public int mID;
    public int num;
    public string userid;
    public int ID;
    public int success;
}
