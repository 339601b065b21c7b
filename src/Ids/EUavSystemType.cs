/// <summary>
/// Ids read through EUavSystemType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EUavSystemType
{
    WEAPON = 0,
}
