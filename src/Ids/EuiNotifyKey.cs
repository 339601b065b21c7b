/// <summary>
/// Ids read through EuiNotifyKey.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EuiNotifyKey
{
    Fp_RespawnLabel = 23000,
    Fp_RoundTimeAct = 23001,
    Fp_WarSucc = 23002,
    Fp_Ammo = 23003,
}
