/*
 * A missile whose AddForce reads a parameter array (direction at 0, form ID at 1, bool at 2, sound
 * name at 4, cartridge count at 5) and uses the form's attribute and performance data to set
 * damage and blast range. It then launches along a parabola with a trail and sound. FixedUpdate
 * moves it each physics step until it lands, and it is killed on landing or after the explosion
 * time.
 */
using UnityEngine;
using Combat;
using System.Collections.Generic;

public class MissileSpcDamage : Missile
{
	private int cartridge;

	private void OnDisable()
	{
		GetComponent<AudioSource>().Stop();
	}

	public override void AddForce(params object[] param)
	{
		missileParabola.touchCount = 1;
		formID = (int)param[1];
		isMine = (bool)param[2];
		sound = (string)param[4];
		cartridge = (int)param[5];

		attr = EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[1]); //特殊效果
		object[] attrtmp=attr.CopyTo();

		//更改伤害为PVEDamage
		CombatAddition.PVEDamageAddition(attr, ref attrtmp);

		pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);  //特殊效果，对应特效

		// Explosion time is in milliseconds; 1500 gives a 1.5 s Kill timer.
		float time = attr.explosiontime * 0.001f;

		// Falls back to the base attribute damage when the PvE adjustment left slot 2 empty.
		if(attrtmp[2] == null)
			attrtmp[2] = attr.damage;

		// This last assignment wins, so the trail prefab comes from performanceid[1].
		pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[1]);

		if (time > 0)
		{
			Invoke("Kill", time);
		}

		// With cartridges, damage scales by loaded fraction: 100 damage, 3 of 6 rounds, factor 1
		// gives 50; otherwise it rounds up.
		if(cartridge > 0){
			damage = Mathf.RoundToInt((int)attrtmp[2] * (cartridge * 1f / attr.sclipbnum) * CombatTool.firstAddition.DamageInfPro);
		}
		else damage = Mathf.CeilToInt((int)attrtmp[2] * CombatTool.firstAddition.DamageInfPro);
		range = attr.range * 0.001f; //攻击半径

		missileParabola.AddForce((Vector3)param[0], 0.25f, true);
		if (smokeTrail == null)
		{
			smokeTrail = Resources.Load("Prefabs/effect/"+pef.flightanimation) as GameObject;
		}
		_trail = Instantiate(smokeTrail, transform.position, transform.rotation) as GameObject;
		_trail.transform.parent = this.transform;
		if (_trail != null)
		{
			_trail.transform.position = transform.position;
			StartRotate();
		}
		transform.LookAt(transform.position + (Vector3)param[0]);
		
		GetComponent<AudioSource>().PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, sound), SystemSetStaticData.PlayerSetSound);
	}

	protected override void FixedUpdate()
	{
		if (!missileParabola.ground && _trail != null)
		{
			transform.position += missileParabola.GetDeltaVelocity(transform.position);
			_trail.transform.position = transform.position;
		}
		if(missileParabola.ground){
			Kill();
		}
	}

	protected override void Kill()
	{
		base.Kill();
	}
}
