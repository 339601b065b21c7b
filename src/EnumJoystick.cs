/// <summary>
/// Joystick event codes, button indices, button actions and joystick kinds; the EEvent codes run
/// consecutively from 1000 to 1019 in a ushort.
/// </summary>
public enum EEvent : ushort
{
    JoyBtnA = 1000,
    JoyBtnB = 1001,
    JoyBtnX = 1002,
    JoyBtnY = 1003,
    JoyBtnLB = 1004,
    JoyBtnLT = 1005,
    JoyBtnRB = 1006,
    JoyBtnRT = 1007,
    JoyLeftUp = 1008,
    JoyLeftBottom = 1009,
    JoyLeftLeft = 1010,
    JoyLeftRight = 1011,
    JoyRightUp = 1012,
    JoyRightBottom = 1013,
    JoyRightLeft = 1014,
    JoyRightRight = 1015,
    JoyCroUp = 1016,
    JoyCroBottom = 1017,
    JoyCroLeft = 1018,
    JoyCroRight = 1019
}

public enum EJoyBtn
{
    A = 0,
    B = 1,
    X = 2,
    Y = 3,
    LB = 4,
    RB = 5,
    LT = 6,
    RT = 7
}

public enum EJoyBtnAct
{
    Click = 0,
    /// <summary>
    /// OnPress shares 0 with Click, so the two cannot be told apart at runtime.
    /// </summary>
    OnPress = 0,
    LongPress = 1,
    PressDown = 2,
    PressUp = 3,
    CLICK = Click,
    Down = PressDown,
    DOWN = PressDown,
    UP = PressUp,
    /// <summary>
    /// Jump follows UP, which equals PressUp at 3, so Jump is 4 and Act is 5.
    /// </summary>
    Jump,
    Act
}

public enum EJoyType
{
    Normal = 1,
    MoJing = 2
}
