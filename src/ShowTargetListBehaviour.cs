/*
 * Shows the target group selected by the current step's attack index through the room's
 * TrainingManager. It skips this when there is no room or manager, and it always ends the step.
 */
using UnityEngine;
using Guide;
using NewRoom;

public class ShowTargetListBehaviour : GuideBehaviourBase
{
    public ShowTargetListBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (NewRoom.RoomManager.Inst != null)      //如果房间存在
        {
            TrainingManager manager = NewRoom.RoomManager.Inst.GetComponent<TrainingManager>();
            if (manager != null)
            {
                manager.SetListHideByIndex();
            }
        }
        GuideManager.Inst.RunStepEnd();
    }
}
