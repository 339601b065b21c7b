/// <summary>
/// Ids and constants read through EuiNotifyKey.*.
/// </summary>
public enum EuiNotifyKey
{
    Fp_RespawnLabel = 23000,
    Fp_RoundTimeAct = 23001,
    Fp_WarSucc = 23002,
    Fp_Ammo = 23003,
}
