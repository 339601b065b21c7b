/// <summary>
/// Ids and constants read through EuiNotifyKey.*.
/// </summary>
public enum EuiNotifyKey
{
    Fp_RespawnLabel = (int)UIFightEvent.REFRESH_WaitTextInfo,
    Fp_RoundTimeAct = (int)UIFightEvent.REFRESH_RoundTime,
    Fp_WarSucc = 23002,
    Fp_Ammo = 23003,
}
