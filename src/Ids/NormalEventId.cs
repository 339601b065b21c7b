/// <summary>
/// Ids read through NormalEventId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NormalEventId
{
    IsShoot = 30300,
}
