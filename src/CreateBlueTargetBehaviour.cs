/*
 * Shows the pvp crosshair when a pvp session exists, then broadcasts GUIDE_CREATE_BLUE_TARGET with
 * des parsed as an int.
 */
using UnityEngine;
using Broadcast;

public class CreateBlueTargetBehaviour : GuideBehaviourBase
{
    public CreateBlueTargetBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (PhotonTool.pvp != null)
            PhotonTool.pvp.guide.ShowCrosshair();
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CREATE_BLUE_TARGET.ToString(), int.Parse(_data.des));
    }
}
