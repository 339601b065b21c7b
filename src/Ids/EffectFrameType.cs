/// <summary>
/// Ids and constants read through EffectFrameType.*.
/// </summary>
public enum EffectFrameType
{
    FastAddBtn = 0,
    UavItem = 1,
    StrengthenBtn = 2,
}
