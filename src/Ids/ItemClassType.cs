/// <summary>
/// Ids and constants read through ItemClassType.*.
/// </summary>
public enum ItemClassType
{
    TempRead = 0,
}
