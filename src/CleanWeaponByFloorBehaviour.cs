/*
 * Clears every weapon lying on the floor if the room has a weaponAtFloor holder, then ends the
 * step; it skips base.OnBehaviour.
 */
using UnityEngine;

public class CleanWeaponByFloorBehaviour : GuideBehaviourBase {

	public CleanWeaponByFloorBehaviour(GuideConfig data)
		: base(data)
	{

	}
	
	public override void OnBehaviour()
	{
		if( NewRoom.RoomManager.Inst.weaponAtFloor != null )
		{
			NewRoom.RoomManager.Inst.weaponAtFloor.ClearTotalWpon(null);
		}
		GuideManager.Inst.RunStepEnd();
		
	}
}
