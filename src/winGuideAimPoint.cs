/*
 * A popup window that, on awake, sets its HudType ID, popup type and localized name, and otherwise
 * relies entirely on the base window.
 */
using UnityEngine;
using Broadcast;
using CSUI.Core;

public class winGuideAimPoint : UIBaseWindow
{
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winGuideAimPoint;
        windowData.windowType = UIWindowType.PopUp;
        // The name reuses the skip-guide text key used by the other guide windows.
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);// "跳过当前引导";
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
    }
}
