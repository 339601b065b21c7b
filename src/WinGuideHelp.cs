/*
 * Pop-up help window. In a guide scene a click ends the current guide step; otherwise the click
 * hides this window through the UI manager.
 */
using UnityEngine;

public class WinGuideHelp : CSUI.Core.UIBaseWindow {
    public override void InitWindowOnAwake() {
        windowID = HudType.winGuideHelp;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
    void OnClick() {
        if (GuideManager.Inst.IsGuideScene()) {
            GuideManager.Inst.RunStepEnd();
        } else if (GuideManager.Inst.IsGuideScene()) {
            Destroy(gameObject);
        }
        else{
            // This branch runs outside guide scenes and only hides the window, without touching
            // guide progress.
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winGuideHelp);
        }
    }
}
