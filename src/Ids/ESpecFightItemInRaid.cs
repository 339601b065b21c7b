/// <summary>
/// Ids read through ESpecFightItemInRaid.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ESpecFightItemInRaid
{
    ESFI_RecoverHPItem = 0,
}
