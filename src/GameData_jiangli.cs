using System.Collections.Generic;

/// <summary>
/// Battle rewards (jiangli): experience, items and gear.
/// </summary>
public struct GameData_jiangli
{
    public int earnExp;
    public List<GameData_jiangli_daoju> daoju;
    public List<GameData_jiangli_zb> zb;
}
