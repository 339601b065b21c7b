/*
 * Launches a missile along a parabola built from a form's data and ends it through the base Kill,
 * on a timer or on touching ground. AddForce resets the parabola's touch count and schedules the
 * timer on every copy, but sets attr, damage and range only on the local one. It then launches,
 * attaches the trail, faces the launch direction and plays the sound. FixedUpdate moves the
 * missile and its trail until ground is reported.
 */
using UnityEngine;
using Combat;
using Combat.Data;
using Fighting;

public class Missile : Projectile{   
    protected string sound;
    protected MissileParabola missileParabola=new MissileParabola();
    void OnDisable()
    {
        GetComponent<AudioSource>().Stop();
    }
	
	public override void AddForce(params object[] param){
        missileParabola.touchCount = 1;
		formID = (int)param[1];
		isMine = (bool)param[2];
        sound = (string)param[4];
        float explosionTime = 0;
		if(isMine)
		{			
			attr = GetAttr();
			pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);	
			// Milliseconds to seconds: 4000 gives a 4 s timer; zero or less leaves ground contact
			// as the trigger.
			explosionTime = attr.explosiontime*0.001f;
			if(explosionTime>0){			
			    Invoke("Kill",explosionTime);
		    }			
			damage=Mathf.CeilToInt(attr.damage*CombatTool.firstAddition.DamageInfPro);
			range =attr.range*0.001f;
		
		}else{
			// On remote copies the attribute lookup goes into a local variable that only sets the
			// timer.
			Equipattribute attr1= EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);
			pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);
			explosionTime =attr1.explosiontime*0.001f;
			if(explosionTime>0){			
			    Invoke("Kill",explosionTime);
		    }

		}

        Vector3 direction = (Vector3)param[0];
        missileParabola.AddForce(direction, 0.25f, true); 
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
	

	protected override void FixedUpdate(){
		if(!missileParabola.ground&&_trail!=null){
			transform.position+=missileParabola.GetDeltaVelocity(transform.position);
			_trail.transform.position=transform.position;
		}
		if(missileParabola.ground){
			Kill();
		}
	}
	
	protected override void Kill(){
		base.Kill();
	}
}
