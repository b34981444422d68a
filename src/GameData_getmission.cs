/// <summary>
/// One mission of the getmissionsRes reply.
/// </summary>
public struct GameData_getmission
{
    public int ID;
    public string title;
    public string name;
    public string des;
    public bool done;
    public string tu;
}
