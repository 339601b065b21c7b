// The project's bot win condition on weapon level: the team whose best player reaches the level first wins.
using System.Collections.Generic;

/// <summary>
/// Counts the highest weapon level (BOTBase.Level) in each team.
/// </summary>
public class BOTCondition_WponLev : BOTConditionBase
{
    protected override void GetTeamValues(out int teamA, out int teamB)
    {
        teamA = MaxLevel(BOTManager.Instance.TeamAList);
        teamB = MaxLevel(BOTManager.Instance.TeamBList);
    }

    private static int MaxLevel(List<BOTBase> list)
    {
        int max = 0;
        if (list != null)
        {
            foreach (BOTBase bot in list)
            {
                if (bot != null && bot.Level > max)
                {
                    max = bot.Level;
                }
            }
        }
        return max;
    }
}
