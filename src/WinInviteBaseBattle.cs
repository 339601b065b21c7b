/*
 * A window with a looping scroll list and an empty-list label; its rows are 95 high, and closing
 * hides it.
 */
using UnityEngine;
using CSUI.Core;

public class WinInviteBaseBattle : CSUI.Core.UIBaseWindow
{
    public LoopScrollView LoopScrollView;
    public UILabel NoTipsLbl;

    protected virtual void Start()
    {
        ////设置item的高
        LoopScrollView.CellHeight = 95;
    }

    public void Invoke_ClosePanel()
    {
        UIManager.GetInstance().HideWindow(this.windowID);
    }

}
