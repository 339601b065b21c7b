/// <summary>
/// Ids and constants read through FightModeRaidReceiveMsg.*.
/// </summary>
public enum FightModeRaidReceiveMsg
{
    MsgBossHitRebound = 33400,
}
