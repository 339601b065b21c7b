/*
 * In a guide scene, passes an empty name to the room UI manager's OpenWinByName. Elsewhere it
 * opens the winGuideTalk hud through the loader. The step is not ended here.
 */
using CSUI.Core;
using UnityEngine;


public class CloseWindowBehaviour : GuideBehaviourBase
{
    public CloseWindowBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (GuideManager.Inst.IsGuideScene())
            NewRoom.RoomManager.Inst.uiManager.OpenWinByName(string.Empty);
        else
            HudManager.Instance.OpenHud(HudType.winGuideTalk, HudLoadType.Loader, true, false);
    }
}
