/// <summary>
/// Ids and constants read through BattleNormalConst.*.
/// </summary>
public class BattleNormalConst
{
    public const string RoomSpawnPointsMother = "RoomSpawnPoints";
    /// <summary>
    /// Numeric ids equal 20000 plus the member's position, e.g. MonsterSpeedID, the thirteenth
    /// member, is 20012.
    /// </summary>
    public const int RPGID = 20001;
    public const int AddHPID = 20002;
    /// <summary>
    /// Player is one of Unity's built-in tags; OtherPlayer has to be added to the project's tag
    /// list before objects can carry it.
    /// </summary>
    public const string CtrlerPlayerTag = "Player";
    public const string OtherPlayerTag = "OtherPlayer";
    public const int Coefficient = 1000;
    public const int C4BurstID = 20006;
    public const string SupplyPointName = "SupplyPoint";
    public const int TimeInstallBomb = 3;
    public const int TimeRemoveBomb = 5;
    public const string userState1 = "userState1";
    public const int InitHp = 100;
    public const int MonsterSpeedID = 20012;
    public const string userState2 = "userState2";
    public const string userState3 = "userState3";
}
