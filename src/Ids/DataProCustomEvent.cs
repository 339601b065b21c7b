/// <summary>
/// Ids and constants read through DataProCustomEvent.*.
/// </summary>
public enum DataProCustomEvent
{
    WareHouseGuns = 124,
}
