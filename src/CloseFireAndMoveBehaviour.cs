/*
 * Pauses the room's fight controller, its input and its look-at, and ends the look-at's touch with
 * TouchEnded(0, null). It then clears the UI shoot flag and ends the guide step.
 */
using UnityEngine;
using Fighting;

public class CloseFireAndMoveBehaviour : GuideBehaviourBase 
{
	public CloseFireAndMoveBehaviour(GuideConfig data)
		: base(data)
	{
		
	}
	
	public override void OnBehaviour()
	{
		base.OnBehaviour();
		FightController tcontroller =NewRoom.RoomManager.Inst.ctrl;
		tcontroller.pause = true;
		tcontroller.input.pause = true;
		tcontroller.lookat.pause = true;
		tcontroller.lookat.TouchEnded(0, null);
		PhotonTool.pvp.uimode.uictrl.baseGroup.isShoot = false;
		GuideManager.Inst.RunStepEnd();
	}
}
