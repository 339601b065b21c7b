/// <summary>
/// Ids and constants read through ADD_MSG_TYPE.*.
/// </summary>
public enum ADD_MSG_TYPE
{
    ALERT_PANEL1 = 25000,
    ALERT_PANEL2 = 25001,
}
