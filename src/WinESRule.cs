/*
 * Pop-up that shows the rule text of the match currently selected in DataManagerES.winData.
 * ShowWindow calls InitWindowOnAwake again, so the text is re-read on every open. If no data
 * matches the selected id, the label keeps its previous text.
 */
using UnityEngine;
using CSUI.Core;

/// <summary>
/// 经典赛比赛玩法窗口
/// </summary>
public class WinESRule : UIBaseWindow
{
    public UILabel txt;
    /// <summary>
    /// 初始化
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinESRule;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
        Init();
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    public override void ShowWindow()
    {
        InitWindowOnAwake();
        base.ShowWindow();
    }



    public void Init()
    {
        var prot = GameProData.Inst().DataManagerES.winData.GetDataById(GameProData.Inst().DataManagerES.winData.curSelectMatchId);
        if (prot != null)
        {
            txt.text = prot.strRule;
        }
    }


    public void Close()
    {
        UIManager.GetInstance().HideWindow(GetID);
    }
}
