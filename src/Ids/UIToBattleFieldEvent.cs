/// <summary>
/// Ids and constants read through UIToBattleFieldEvent.*.
/// </summary>
public enum UIToBattleFieldEvent
{
    NextWpon = 27000,
    PreWpon = 27001,
    CurWpon = 27002,
    HandWponToThrow = 27003,
    QuickChangeWpon = 27004,
    CloseMirror = 27005,
    SnipeValue = 27006,
    RefreshWeapon = 27007,
}
