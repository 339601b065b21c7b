/*
 * Marks the guide as holding C4, raises a Photon event call carrying the local player's ID, then
 * broadcasts GUIDE_PART_END to end the step.
 */
using Broadcast;

/// <summary>
/// 拿到C4结束
/// </summary>
public class GetC4Behaviour : GuideBehaviourBase
{
    public GetC4Behaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        GuideManager.Inst.isHaveC4 = true;
        PhotonEventCall.onEventCall(14, new object[] { PhotonNetwork.player.ID });
        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
    }
}
