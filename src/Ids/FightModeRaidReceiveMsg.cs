/// <summary>
/// Ids read through FightModeRaidReceiveMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightModeRaidReceiveMsg
{
    MsgBossHitRebound = 33400,
}
