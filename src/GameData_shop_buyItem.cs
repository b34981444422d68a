/// <summary>
/// The buyItemRes / buyItemjifenRes reply.
/// </summary>
public struct GameData_shop_buyItem
{
    public int itemid;
    public int buyNum;
    public int totalPrice;
    public int success;
}
