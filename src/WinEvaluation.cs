// The rating window (HudType.WinEvaluation): DataManagerEvaluation.Clear opens it when the
// level-up tip closes; its rate button hands the rating on to the platform SDK (SDKInteraction.ClickEvaluationRateNow)
// and closes the window, its close button closes it.
using UnityEngine;
using CSUI.Core;


public class WinEvaluation : UIBaseWindow
{
    public GameObject RateBtn;
    public GameObject CloseBtn;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinEvaluation;
        windowData.windowType = UIWindowType.PopUp;
        UIEventListener.Get(RateBtn).onClick = delegate(GameObject go)
        {
            SDKInteraction.ClickEvaluationRateNow();
            UIManager.GetInstance().HideWindow(HudType.WinEvaluation);
        };
        UIEventListener.Get(CloseBtn).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().HideWindow(HudType.WinEvaluation);
        };
        base.InitWindowOnAwake();
    }
}
