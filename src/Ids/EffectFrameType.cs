/// <summary>
/// Ids read through EffectFrameType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EffectFrameType
{
    FastAddBtn = 0,
    UavItem = 1,
    StrengthenBtn = 2,
}
