/// <summary>
/// The donemailsRes reply; declared only, nothing fills it.
/// </summary>
public struct GameData_donemail
{
}
