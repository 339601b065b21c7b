/// <summary>
/// Ids read through ItemClassType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ItemClassType
{
    TempRead = 0,
}
