/// <summary>
/// Ids read through ADD_MSG_TYPE.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ADD_MSG_TYPE
{
    ALERT_PANEL1 = 25000,
    ALERT_PANEL2 = 25001,
}
