/// <summary>
/// Ids and constants read through AnimatorEvent.*.
/// </summary>
public enum AnimatorEvent
{
    ANIM_FIRE = 29800,
    ANIM_SHOW = 29801,
    ANIM_TAKEIN = 29802,
    ANIM_RELOAD = 29803,
}
