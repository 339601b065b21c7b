/*
 * Throws a grenade along a parabola built from a form's data and ends it through the base Kill, on
 * its timer or on touching ground. AddForce resets the parabola's touch count and sets the timer
 * for local and remote copies alike. It then launches, attaches the trail, faces the throw
 * direction and plays the sound, and FixedUpdate moves the grenade each step.
 */
using UnityEngine;
using Combat;
using Combat.Data;

public class Grenade : Projectile{
    string sound;
    GrenadeParabola grenadeParabola=new GrenadeParabola();
    void OnDisable()
    {
        GetComponent<AudioSource>().Stop();
    }

	public override void AddForce(params object[] param){
        grenadeParabola.touchCount = 1;
		formID = (int)param[1];
		isMine = (bool)param[2];
        sound = (string)param[4];
        // Remote copies only schedule the timer and load pef, so attr, damage and range are not
        // set on that path.
        float explosionTime = 0;
		if(isMine)
		{			
			attr = GetAttr();
			pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);
			// Milliseconds to seconds: 3000 becomes a 3 s fuse; zero or less leaves ground contact
			// as the only trigger.
			explosionTime = attr.explosiontime*0.001f;
			if(explosionTime>0){			
			    Invoke("Kill",explosionTime);
		    }			
			// Example: attr.damage 40 with a multiplier of 1.5 gives 60; any fraction rounds up.
			damage=Mathf.CeilToInt(attr.damage*CombatTool.firstAddition.DamageInfPro);
			range =attr.range*0.001f;
			
		
		}else{
			Equipattribute attr1= EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);
			pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);
			explosionTime =attr1.explosiontime*0.001f;
			if(explosionTime>0){			
			    Invoke("Kill",explosionTime);
		    }

		}

        grenadeParabola.AddForce((Vector3)param[0], 0.25f, true);
		if(smokeTrail==null){
			// pef is set on both local and remote copies before the trail is loaded.
			smokeTrail = Resources.Load("Prefabs/effect/" + pef.flightanimation) as GameObject;
		}			
		_trail = Instantiate(smokeTrail, transform.position, transform.rotation) as GameObject;
		_trail.transform.parent = transform;
		if(_trail!=null){
			_trail.transform.position=transform.position;
			StartRotate();
		}
		transform.LookAt(transform.position+(Vector3)param[0]);
		GetComponent<AudioSource>().PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO,sound),SystemSetStaticData.PlayerSetSound);
	}

	/// <summary>
	/// Unlike Dragon, the orientation set in AddForce is kept; only the position follows the
	/// parabola.
	/// </summary>
	protected override void FixedUpdate(){
		if(!grenadeParabola.ground&&_trail!=null){
			transform.position+=grenadeParabola.GetDeltaVelocity(transform.position);
			_trail.transform.position=transform.position;
		}
		if(grenadeParabola.ground){
			Kill();		
		}
	}
	
	protected override void Kill(){
		base.Kill();
		
	}
}
