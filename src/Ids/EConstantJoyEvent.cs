/// <summary>
/// Ids and constants read through EConstantJoyEvent.*.
/// </summary>
public enum EConstantJoyEvent
{
    BtnA = 34400,
    BtnB = 34401,
    BtnY = 34402,
    BtnLeftLeft = 34403,
    BtnRightRight = 34404,
}
