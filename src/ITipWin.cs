/// <summary>
/// 提示窗口接口
/// </summary>
public interface ITipWin : IWindow
{
    /// <summary>
    /// Integer identifier of the tip window, readable and assignable.
    /// </summary>
    int ID
    {
        get;
        set;
    }
    /// <summary>
    /// UILabel for the tip content, settable so callers can swap it.
    /// </summary>
    UILabel content
    {
        get;
        set;
    }
}
