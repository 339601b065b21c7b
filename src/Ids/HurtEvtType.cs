/// <summary>
/// Ids read through HurtEvtType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum HurtEvtType
{
    Hurt = 29000,
}
