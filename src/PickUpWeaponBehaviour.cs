/*
 * Broadcasts the pick-up-weapon message with des parsed as an integer. Parsing throws if des is
 * not numeric.
 */
using UnityEngine;
using Guide;

public class PickUpWeaponBehaviour : GuideBehaviourBase
{
    public PickUpWeaponBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        Broadcast.BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_PICK_UP_WEAPON.ToString(), (int.Parse(_data.des)));
    }
}
