/// <summary>
/// Ids and constants read through EUavSystemType.*.
/// </summary>
public enum EUavSystemType
{
    WEAPON = 0,
}
