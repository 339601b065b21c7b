/// <summary>
/// Ids and constants read through msg_event.* (VR joystick buttons broadcast on EventNotify; no listener in src/ pins them).
/// </summary>
public enum msg_event
{
    VR_ABUTTON = 41101,
    VR_BBUTTON = 41102,
    VR_XBUTTON = 41103,
    VR_YBUTTON = 41104,
    VR_RB = 41105,
    VR_RT = 41106,
    VR_LB = 41107,
    VR_LT = 41108,
    VR_CUP = 41109,
    VR_CDOWN = 41110,
    VR_CLEFT = 41111,
    VR_CRIGHT = 41112,
    VR_JOYUP = 41113,
    VR_JOYDOWN = 41114,
    VR_JOYLEFT = 41115,
    VR_JOYRIGHT = 41116,
}
