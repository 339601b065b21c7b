/*
 * Sends a touch-end with id 0 to the room's look control. It then unpauses the fight controller,
 * its input and its look control, and ends the guide step at once.
 */
using UnityEngine;
using Guide;
using NewRoom;
using Combat.Controller;

public class OpenFireAndMoveBehaviour : GuideBehaviourBase
{
    public OpenFireAndMoveBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        #region 第五步开启视角控制
        Fighting.FightController ctrl = NewRoom.RoomManager.Inst.ctrl;
        ctrl.lookat.TouchEnded(0, null);    //先手动吧视角的控制按钮
        ctrl.pause = false;
        ctrl.input.pause = false;
        ctrl.lookat.pause = false;
        GuideManager.Inst.RunStepEnd();
        #endregion
    }
}
