/// <summary>
/// Asks for a rating of the game: a level-up marks it, and the window opens when the level-up
/// tip closes.
/// </summary>
public class DataManagerEvaluation
{
    private static DataManagerEvaluation _Inst;

    public static DataManagerEvaluation Inst
    {
        get
        {
            if (_Inst == null)
            {
                _Inst = new DataManagerEvaluation();
            }
            return _Inst;
        }
    }

    public bool _isOpenWin;
    public int _level;

    public void GetLevelUp(int level)
    {
        _level = level;
        _isOpenWin = true;
    }

    public void Clear()
    {
        _isOpenWin = false;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinEvaluation);
    }
}
