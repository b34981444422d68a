/// <summary>
/// Account data from the web server; declared only, nothing fills it.
/// </summary>
public class WWWGameData
{
}
