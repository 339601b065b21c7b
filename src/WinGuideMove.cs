/*
 * Pop-up guide window for the move step. It only registers its id, pop-up type and title with the
 * UI framework and has no behaviour of its own.
 */
using UnityEngine;

public class WinGuideMove : CSUI.Core.UIBaseWindow {
    public override void InitWindowOnAwake() {
        windowID = HudType.winGuideMove;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
}
