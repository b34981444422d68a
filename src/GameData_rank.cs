using System.Collections.Generic;

/// <summary>
/// A leaderboard (rankpkRes, ranklvRes).
/// </summary>
public struct GameData_rank
{
    public List<GameData_rank_player> player;
}
