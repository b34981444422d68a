/// <summary>
/// One item of the shop lists (getShopRes, getjifenShopRes).
/// </summary>
public struct GameData_shop
{
    public int id;
    public string name;
    public string des;
    public int price;
    public string tu;
}
