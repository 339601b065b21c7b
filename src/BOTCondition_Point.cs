// The project's bot win condition on points: the team whose points reach the number first wins.
using System.Collections.Generic;

/// <summary>
/// Counts the sum of the players' scores in each team.
/// </summary>
public class BOTCondition_Point : BOTConditionBase
{
    protected override void GetTeamValues(out int teamA, out int teamB)
    {
        teamA = SumScore(BOTManager.Instance.TeamAList);
        teamB = SumScore(BOTManager.Instance.TeamBList);
    }

    private static int SumScore(List<BOTBase> list)
    {
        int sum = 0;
        if (list != null)
        {
            foreach (BOTBase bot in list)
            {
                if (bot != null && bot.FightData != null)
                {
                    sum += bot.FightData.score;
                }
            }
        }
        return sum;
    }
}
