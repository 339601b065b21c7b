/*
 * Slides a player icon between leftPos and rightPos according to the target's distance from a
 * BKOOutPoint, tints it by alive or dead, and otherwise hides it off screen.
 */
using UnityEngine;
using Combat.Controller;

public class ItemBKOPlayer : MonoBehaviour {

	FightController _target = null;
	BKOOutPoint _targetPoint = null;

	public Vector3 leftPos;
	public Vector3 rightPos;
	public UISprite icon;

	public FightController Target {
		get { return _target; }
		set { _target = value; }
	}
	
	public BKOOutPoint TargetPoint {
		get { return _targetPoint; }
		set { _targetPoint = value; }
	}

	void Update()
	{
		if (Target != null && TargetPoint != null)
		{
			float distance = Vector3.Distance(Target.position , TargetPoint.transform.position );
			// Distances from 0 to 20 map to 0 to 1. For example, 5 units gives 0.25, placing the
			// icon three quarters of the way toward rightPos.
			float range = distance / 20f;
			if (range <= 1f)
			{
                if (Target.player.isDead)
                {
                    icon.color = Color.black;
                }
                else
                {
                    icon.color = Color.white;
                }
				transform.localPosition = Vector3.Lerp(leftPos, rightPos, 1 - range);
			}
			else {
				Hide();
			}

			// A TeamA target is dropped after this frame's placement, so the icon hides from the
			// next frame.
			if (Target.player.team == FightTeam.TeamA) {
				Target = null;
			}
		}
		else
		{
			Hide();
		}
	}

	void Hide()
	{
		transform.localPosition = new Vector3(10000, 0, 0);
	}
}
