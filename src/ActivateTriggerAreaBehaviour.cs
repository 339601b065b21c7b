/*
 * Turns off the battle install area by passing false to the room's TrainingManager, then ends the
 * current guide step at once through RunStepEnd.
 */
using UnityEngine;


public class ActivateTriggerAreaBehaviour : GuideBehaviourBase
{
    public ActivateTriggerAreaBehaviour(GuideConfig data)
        : base(data)
    {
    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        bool isActivate =false;
        NewRoom.RoomManager.Inst.GetComponent<TrainingManager>().ActivateBattleInstallArea(isActivate);
        GuideManager.Inst.RunStepEnd();
    }	
}
