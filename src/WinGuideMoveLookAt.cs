/*
 * Pop-up guide window for moving and looking. It only registers its id, pop-up type and title with
 * the UI framework, with no further behaviour.
 */
using UnityEngine;
using CSUI.Core;

public class WinGuideMoveLookAt : CSUI.Core.UIBaseWindow {
    public override void InitWindowOnAwake() {
        windowID = HudType.winGuideMoveLookAt;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
}
