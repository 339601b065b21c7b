/*
 * Pop-up guide window for the end of a fight. On start it hides the local battle UI root. PlayEnd
 * closes the window and ends the current guide step, but only while a guide is running.
 */
using UnityEngine;

public class WinGuideByFightEnd : CSUI.Core.UIBaseWindow {
    public override void InitWindowOnAwake() {
        windowID = HudType.WinGuideByFightEnd;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
    // Use this for initialization
    void Start()
    {
        //关掉本地战斗UI
        PhotonTool.pvp.guide.HideUIRoot();
    }
    public void PlayEnd() {
        // Outside a running guide, PlayEnd does nothing and the window stays open.
        if (GuideManager.Inst.IsGuideRuning()) {
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideByFightEnd);
            GuideManager.Inst.RunStepEnd();
        }
    }
}
