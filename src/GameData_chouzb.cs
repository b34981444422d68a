/// <summary>
/// The chouzbRes reply (gear lottery); a class, as the lottery panel tells a new draw by reference.
/// </summary>
public class GameData_chouzb
{
    public int success;
    public GameData_chouzb_zb jiangli_zb;
}
