/*
 * Broadcasts GUIDE_CHANGE_WEAPON_UI with true only when des is exactly "1"; any other value, null
 * included, sends false.
 */
using Broadcast;
using UnityEngine;

public class ChangeWeaponUIBehaviour : GuideBehaviourBase
{
    public ChangeWeaponUIBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CHANGE_WEAPON_UI.ToString(), _data.des == "1");
    }
}
