/// <summary>
/// The buyzbRes / buyzbjifenRes reply (gear bought at the smithy).
/// </summary>
public struct GameData_buyzb
{
    public int zbbagid;
    public int price;
    public int success;
    public GameData_buyzb_zb zhuangbei;
}
