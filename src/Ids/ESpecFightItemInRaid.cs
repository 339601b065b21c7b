/// <summary>
/// Ids and constants read through ESpecFightItemInRaid.*.
/// </summary>
public enum ESpecFightItemInRaid
{
    ESFI_RecoverHPItem = DataManagerRaid.ItemID,
}
