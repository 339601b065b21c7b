/// <summary>
/// Ids read through SPCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SPCode
{
    UseItem = 33800,
}
