/// <summary>
/// Enum choosing between no window, the room list and room waiting.
/// </summary>
public class NormalReturnMainScenceOpenWin
{
    public enum ReturnWinType
    {
       WIN_NONE=0,
       WIN_ROOMLIST=1,
       WIN_ROOMWAITING=2
    }

}
