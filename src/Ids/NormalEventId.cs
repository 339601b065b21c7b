/// <summary>
/// Ids and constants read through NormalEventId.*.
/// </summary>
public enum NormalEventId
{
    IsShoot = 30300,
}
