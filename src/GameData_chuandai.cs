/// <summary>
/// The gear-wearing reply; declared only, nothing fills it.
/// </summary>
public struct GameData_chuandai
{
}
