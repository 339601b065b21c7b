/// <summary>
/// Ids and constants read through EventCode.*.
/// </summary>
public class EventCode
{
    /// <summary>
    /// Small literals sit beside 222xx ids that equal 22200 plus position, e.g.
    /// PlayerRebornComplete, the eighth member, is 22207.
    /// </summary>
    public const int OnRoundStart = 1;
    public const int OnRoundEnd = 2;
    public const int OnGameEnd = 3;
    public const int PlayerJoinRoom = 4;
    public const int OnRecevieEnterRoom = 5;
    public const int RefershTeam = 40;
    public const int SynchNpc = 41;
    public const int PlayerRebornComplete = 22207;
    public const int PlayerMapKeyDown = 8;
    public const int SetWaitForTimeLabel = 22209;
    public const int PickAndThrow = 22210;
    public const int OnMatchProcessAssist = 22211;
    /// <summary>
    /// 103 falls in neither run.
    /// </summary>
    public const int EnterBattle = 103;
    public const int EventArrangeALLFightHpStage = 9;
    public const int OnEnterBattleComplete = 22214;
    public const int SelfDieChangeWeapon = 22215;
    public const int PlayerStopMove = 22216;
    public const int OnGameOver = 10;
    public const int SetBuffer = 22218;
    public const int OnNetUpdateSelfScore = 11;
    public const int OnRankUpdate = 22220;
    public const int FIGHT_END = 12;
    public const int CHANGE_SCENE = 13;
    public const int FIGHT_RELEASE = 14;
}
