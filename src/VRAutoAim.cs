/*
 * Steers a VR reticle each frame toward the first valid enemy inside a view cone, or else to a
 * point reported from outside. The owner calls AimCenter or AimNothing to record what the centre
 * ray hit, then DoUpdata, which reads that flag when no target is found. Targets come from
 * FightPlayerDataManager's player list, filtered by team, health and spawn lock, then confirmed by
 * a raycast.
 */
using Fighting;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using UnityEngine;
using VRStandardAssets.Utils;

public class VRAutoAim
{
	private float ang;

	private float dis;

	private FightController fightCon;

	private Reticle reticle;

	private Vector3 centerHitPoint;

	private RaycastHit rh;

	private bool rayHited;

	private bool hitSomething;

	public bool hasTarget;

	private FightPlayerDataManager fightManager
	{
		get
		{
			return FightPlayerDataManager.Inst;
		}
	}

	public VRAutoAim(float ang, float dis, FightController controller, Reticle reticle)
	{
		this.ang = ang;
		this.dis = dis;
		fightCon = controller;
		this.reticle = reticle;
	}

	/// <summary>
	/// Sniping only hides the reticle and returns, leaving hasTarget at its last value.
	/// </summary>
	public void DoUpdata(bool snipe)
	{
		if (snipe)
		{
			if (reticle != null)
			{
				reticle.Hide();
			}
			return;
		}
		if (reticle != null)
		{
			reticle.Show();
		}
		Transform aAimTarget = GetAAimTarget(ang, dis);
		if (aAimTarget != null)
		{
			hasTarget = true;
			AimToTarget(aAimTarget);
		}
		else
		{
			hasTarget = false;
			if (reticle == null)
			{
				return;
			}
			if (hitSomething)
			{
				reticle.SetPosition(centerHitPoint);
			}
			else
			{
				reticle.SetPosition(reticle.GetDefPos());
			}
		}
	}

	/// <summary>
	/// Must be called before DoUpdata in a frame for the stored point to be used that frame.
	/// </summary>
	public void AimCenter(Vector3 posHit)
	{
		centerHitPoint = posHit;
		hitSomething = true;
	}

	public void AimNothing()
	{
		hitSomething = false;
	}

	private void AimToTarget(Transform tfTarget)
	{
		// Eases rather than snaps: at 60 fps the factor is about 4/60 ≈ 0.067, so the reticle
		// covers roughly 7% of the remaining gap each frame.
		reticle.SetPosition(Vector3.Lerp(reticle.GetReticlePos(), tfTarget.position, Time.deltaTime * 4f));
	}

	private Transform GetAAimTarget(float ang, float dis)
	{
		Transform result = null;
		if (PhotonNetwork.player == null)
		{
			return null;
		}
		FightPlayerData self = fightManager.GetSelf();
		if (fightManager.GetSelf() == null)
		{
			return null;
		}
		FightTeam team = self.team;
		foreach (FightPlayerData value in fightManager.AllPlayer.Values)
		{
			if (value.ownerID == self.ownerID)
			{
				continue;
			}
			bool flag = false;
			// Living, unlocked players qualify if they are on another team, and when self is
			// team01, team01 players qualify too.
			if (value.curHp > 0 && !FightPlayerDataManager.Inst.GetSpawnedLocking(value.ownerID))
			{
				if (team == FightTeam.team01 && value.team == FightTeam.team01)
				{
					flag = true;
				}
				else if (value.team != team)
				{
					flag = true;
				}
			}
			if (!flag)
			{
				continue;
			}
			BasicController basicController = BasicController.Get(value.ownerID);
			if (basicController == null)
			{
				continue;
			}
			Vector3 position = basicController.position + Vector3.up * 1.2f;
			Vector3 position2 = fightCon.position + Vector3.up * 1.2f;
			Vector3 vector = position - position2;
			Vector3 forward = fightCon.look.scenecamera.transform.forward;
			float num = Vector3.Angle(vector, forward);
			// Both positions are raised by 1.2 units before measuring angle and distance from the
			// camera's forward.
			if (num > ang || vector.magnitude > dis)
			{
				continue;
			}
			Ray ray = new Ray(position2, vector.normalized);
			// The first hit that is not on layer 8 wins and ends the loop; the result is whatever
			// transform the ray hit, not necessarily the player's.
			rayHited = Physics.Raycast(ray, out rh, dis, FightLayer.GetAtkLayer(team));
			if (rayHited)
			{
				if (rh.transform.gameObject.layer == 8)
				{
					continue;
				}
				result = rh.transform;
				break;
			}
		}
		return result;
	}
}
