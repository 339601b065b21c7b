/// <summary>
/// Ids read through AnimatorEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum AnimatorEvent
{
    ANIM_FIRE = 29800,
    ANIM_SHOW = 29801,
    ANIM_TAKEIN = 29802,
    ANIM_RELOAD = 29803,
}
