/// <summary>
/// Ids and constants read through MotionEvent.*.
/// </summary>
public enum MotionEvent
{
    CROUCH = 29900,
    JUMPING = 29901,
}
