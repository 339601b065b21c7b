// The project's bot manager of the offline gun-king match: keeps each team's leader, the player with the highest weapon level.
using Combat.Game;
using System.Collections.Generic;

public class GunKingManager : BOTManager
{
    /// <summary>
    /// Sets CombatModeGunking's leader of each team to the player id of its highest-level bot (the first one on a tie).
    /// </summary>
    public void SetLeaderId()
    {
        int leaderA = GetLeader(TeamAList);
        int leaderB = GetLeader(TeamBList);
        if (leaderA >= 0)
        {
            CombatModeGunking.CurLeaderIdTeamA = leaderA;
        }
        if (leaderB >= 0)
        {
            CombatModeGunking.CurLeaderIdTeamB = leaderB;
        }
    }

    private static int GetLeader(List<BOTBase> list)
    {
        int leader = -1;
        int level = int.MinValue;
        if (list == null)
        {
            return leader;
        }
        foreach (BOTBase bot in list)
        {
            if (bot != null && bot.FightData != null && bot.Level > level)
            {
                level = bot.Level;
                leader = bot.FightData.playerID;
            }
        }
        return leader;
    }
}
