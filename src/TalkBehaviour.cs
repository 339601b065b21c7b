/*
 * Opens the guide talk window with a forced reset. In the guide scene, when a PvP instance exists,
 * it first hides the UI root and clears the shoot flag on the base UI group. In the guide scene it
 * also records the talk window as the last one opened. Elsewhere it only shows the window. The
 * step is not ended here.
 */
using UnityEngine;
using NewRoom;
using CSUI;
using Guide;

public class TalkBehaviour : GuideBehaviourBase
{
    GameFightUiManager _uiManager;

    public TalkBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (GuideManager.Inst.IsGuideScene())
        {
            if (PhotonTool.pvp != null)
            {
                PhotonTool.pvp.guide.HideUIRoot();
                PhotonTool.pvp.uimode.uictrl.baseGroup.isShoot = false;
            }
            GuideManager.Inst.lastOpenWin = HudType.winGuideTalk;
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winGuideTalk, new CSUI.Core.ShowWindowData { forceResetWindow = true });
        }
        else
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winGuideTalk, new CSUI.Core.ShowWindowData { forceResetWindow = true });
        }
    }
}
