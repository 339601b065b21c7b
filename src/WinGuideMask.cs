/*
 * Guide mask window. It switches the scene camera on while its core data is set up. PlayEnd closes
 * the window and then either ends the running guide step or, in the advanced guide scene,
 * broadcasts part end.
 */
using UnityEngine;
using Combat;
using Combat.Data;
using Broadcast;
public class WinGuideMask : CSUI.Core.UIBaseWindow {
    public override void InitWindowOnAwake() {
        windowID = HudType.WinGuideMask;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
        // InitWindowCoreData is called from InitWindowOnAwake, so the camera is enabled during
        // window initialization.
        InitData();
    }

    private void InitData() {
       LookParameter _peekLight = CombatTool.first.notify.broadcastFun<LookParameter>((ushort)Combat.NOTIFYFUNC.BROADCAST_GETCAMERA);
       if (_peekLight != null) {
           _peekLight.scenecamera.enabled = true;
       }
    }

    public void PlayEnd() {
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideMask);
        if (GuideManager.Inst.IsGuideRuning()) {
            // A running guide takes priority. When neither check holds, PlayEnd only hides the
            // window.
            GuideManager.Inst.RunStepEnd();
        }else if(GuideManager.Inst.IsAdvancedGuideScene()){
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
    }
}
