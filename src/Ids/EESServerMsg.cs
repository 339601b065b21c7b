/// <summary>
/// Ids and constants read through EESServerMsg.*.
/// </summary>
public enum EESServerMsg
{
    ESS_SC_SHOWINFO = 27,
}
