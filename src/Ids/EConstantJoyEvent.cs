/// <summary>
/// Ids read through EConstantJoyEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EConstantJoyEvent
{
    BtnA = 34400,
    BtnB = 34401,
    BtnY = 34402,
    BtnLeftLeft = 34403,
    BtnRightRight = 34404,
}
