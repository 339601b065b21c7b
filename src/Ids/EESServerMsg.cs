/// <summary>
/// Ids read through EESServerMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EESServerMsg
{
    ESS_SC_SHOWINFO = 27,
}
