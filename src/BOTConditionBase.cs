// The project's base of a bot match's win condition: made by ConditionFactory, ticked by BOTManager.
using Broadcast;

/// <summary>
/// A condition reads one value per team (kills, weapon level, points: the subclass says which). The first team
/// whose value reaches conNum wins: the result goes out once as BOTMsg.BotResult, which BOTManager ends the round on.
/// </summary>
public class BOTConditionBase
{
    protected BotWinCondition _conType;
    protected int _conNum;
    protected bool _finish = false;

    public BotWinCondition ConType { get { return _conType; } }
    public int ConNum { get { return _conNum; } }
    public bool Finish { get { return _finish; } }

    public virtual void Init(BotWinCondition conType, int conNum)
    {
        _conType = conType;
        _conNum = conNum;
        _finish = false;
    }

    public virtual void Update()
    {
        if (_finish || BOTManager.Instance == null || BOTManager.Instance.GameEnd)
        {
            return;
        }
        CheckCondition();
    }

    protected virtual void CheckCondition()
    {
        int teamA;
        int teamB;
        GetTeamValues(out teamA, out teamB);
        GameResult result = Decide(teamA, teamB);
        if (result != GameResult.Gaming)
        {
            ConditionReach(result);
        }
    }

    /// <summary>
    /// The values of team A and team B that this condition counts.
    /// </summary>
    protected virtual void GetTeamValues(out int teamA, out int teamB)
    {
        teamA = 0;
        teamB = 0;
    }

    /// <summary>
    /// TeamA_Win when team A's value reached conNum, else TeamB_Win when team B's did, else Gaming.
    /// </summary>
    public GameResult Decide(int teamA, int teamB)
    {
        if (_conNum <= 0)
        {
            return GameResult.Gaming;
        }
        if (teamA >= _conNum)
        {
            return GameResult.TeamA_Win;
        }
        if (teamB >= _conNum)
        {
            return GameResult.TeamB_Win;
        }
        return GameResult.Gaming;
    }

    /// <summary>
    /// When the round time runs out before conNum is reached: the team with the higher value wins
    /// (sent as ConditionReach does); equal values decide nothing.
    /// </summary>
    public virtual void CalculateResult()
    {
        if (_finish)
        {
            return;
        }
        int teamA;
        int teamB;
        GetTeamValues(out teamA, out teamB);
        if (teamA != teamB)
        {
            ConditionReach(teamA > teamB ? GameResult.TeamA_Win : GameResult.TeamB_Win);
        }
    }

    protected virtual void ConditionReach(GameResult result)
    {
        if (!_finish)
        {
            _finish = true;
            BroadcastMsg.Instance.Broadcast<GameResult>(BOTMsg.BotResult.ToString(), result);
        }
    }
}
