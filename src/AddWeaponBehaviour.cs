/*
 * Initialises the player's weapon package, then ends the step by broadcasting GUIDE_STEP_END
 * instead of calling GuideManager.RunStepEnd directly, as most other behaviours do.
 */
using UnityEngine;
using Broadcast;
using Combat.Data;

public class AddWeaponBehaviour : GuideBehaviourBase
{
        public AddWeaponBehaviour(GuideConfig data)
                : base(data)
        {

        }

        public override void OnBehaviour()
        {
                base.OnBehaviour();

                Combat.Data.PlayerWponPackge.InitializeWeapon();
                BroadcastMsg.Instance.Broadcast (GUIDE_MSG.GUIDE_STEP_END.ToString ());
        }
}
