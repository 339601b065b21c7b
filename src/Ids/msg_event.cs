/// <summary>
/// Ids and constants read through msg_event.* (VR joystick buttons broadcast on EventNotify: EEvent's numbers).
/// </summary>
public enum msg_event
{
    VR_ABUTTON = (int)EEvent.JoyBtnA,
    VR_BBUTTON = (int)EEvent.JoyBtnB,
    VR_XBUTTON = (int)EEvent.JoyBtnX,
    VR_YBUTTON = (int)EEvent.JoyBtnY,
    VR_RB = (int)EEvent.JoyBtnRB,
    VR_RT = (int)EEvent.JoyBtnRT,
    VR_LB = (int)EEvent.JoyBtnLB,
    VR_LT = (int)EEvent.JoyBtnLT,
    VR_CUP = (int)EEvent.JoyCroUp,
    VR_CDOWN = (int)EEvent.JoyCroBottom,
    VR_CLEFT = (int)EEvent.JoyCroLeft,
    VR_CRIGHT = (int)EEvent.JoyCroRight,
    VR_JOYUP = (int)EEvent.JoyLeftUp,
    VR_JOYDOWN = (int)EEvent.JoyLeftBottom,
    VR_JOYLEFT = (int)EEvent.JoyLeftLeft,
    VR_JOYRIGHT = (int)EEvent.JoyLeftRight,
}
