/// <summary>
/// Ids read through DataProCustomEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum DataProCustomEvent
{
    WareHouseGuns = 124,
}
