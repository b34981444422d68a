/// <summary>
/// The fenjieRes reply (gear broken down for coins).
/// </summary>
public struct GameData_fenjie
{
    public int success;
    public int zbbagid;
    public int coinsEarn;
}
