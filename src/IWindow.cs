/// <summary>
/// Window contract that can show with parameters and a callback, hide, or close with a cancel flag
/// that defaults to false.
/// </summary>
public interface IWindow
{
    void Show(object[] param,Callback oncallback);
    void Hide();
    void Close(bool cancle = false);
}
