/// <summary>
/// Ids read through Layer.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum Layer
{
    BOT = 10,
}
