/// <summary>
/// The gear bought at the smithy (zb of the buyzbRes reply).
/// </summary>
public struct GameData_buyzb_zb
{
    public int ID;
    public int price;
    public int type;
    public string[] skillStr;
}
