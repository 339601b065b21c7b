/*
 * Runs the base behaviour and then ends the guide step at once; it takes no other action.
 */
using UnityEngine;

public class AddWeaponsAndShowBehaviour : GuideBehaviourBase 
{
	public AddWeaponsAndShowBehaviour(GuideConfig data)
		: base(data)
	{
		
	}
	
	public override void OnBehaviour()
	{
		base.OnBehaviour();

		GuideManager tguideManager = GuideManager.Inst;
		GuideManager.Inst.RunStepEnd();

	}
}
