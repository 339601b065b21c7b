/// <summary>
/// Ids and constants read through EConstantJoyEvent.*.
/// </summary>
public enum EConstantJoyEvent
{
    BtnA = msg_event.VR_ABUTTON,
    BtnB = msg_event.VR_BBUTTON,
    BtnY = msg_event.VR_YBUTTON,
    BtnLeftLeft = msg_event.VR_JOYLEFT,
    BtnRightRight = msg_event.VR_JOYRIGHT,
}
