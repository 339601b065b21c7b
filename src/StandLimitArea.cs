/*
 * A trigger volume that sets InStandAndJumpLimitArea on a FightController to true on enter and
 * false on exit, and ignores other colliders.
 */
using UnityEngine;
using Combat.Controller;

public class StandLimitArea : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		FightController ctrl = BasicController.Get(other.transform) as FightController;
		if (ctrl != null)
		{
			ctrl.InStandAndJumpLimitArea = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		FightController ctrl = BasicController.Get(other.transform) as FightController;
		if (ctrl != null)
		{
			ctrl.InStandAndJumpLimitArea = false;
		}
	}
}
