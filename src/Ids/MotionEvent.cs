/// <summary>
/// Ids read through MotionEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MotionEvent
{
    CROUCH = 29900,
    JUMPING = 29901,
}
