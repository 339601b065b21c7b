/*
 * A popup window that, on awake, registers only its HudType ID, popup type and localized name; its
 * core-data override adds nothing to the base.
 */
using UnityEngine;
using CSUI.Core;

public class WinGuideTurnTo : UIBaseWindow
{
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinGuideTurnTo;
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);// "跳过当前引导";
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
    }

}
