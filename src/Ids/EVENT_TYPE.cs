/// <summary>
/// Ids and constants read through EVENT_TYPE.*.
/// </summary>
public enum EVENT_TYPE
{
    BTN_CLICKED_UIVR = 33600,
    PRESS_START_UIVR = 33601,
    RESERVE_MOJING_UIVR = 33602,
    PRESS_SELECT_UIVR = msg_event.VR_ABUTTON,
}
