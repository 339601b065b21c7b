/// <summary>
/// Ids and constants read through EConstantJoyEvent.*.
/// </summary>
public enum EConstantJoyEvent
{
    BtnA = (int)msg_event.VR_ABUTTON,
    BtnB = (int)msg_event.VR_BBUTTON,
    BtnY = (int)msg_event.VR_YBUTTON,
    BtnLeftLeft = (int)msg_event.VR_JOYLEFT,
    BtnRightRight = (int)msg_event.VR_JOYRIGHT,
}
