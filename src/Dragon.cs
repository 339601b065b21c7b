/*
 * Launches a projectile along a parabola built from a form's attribute data and turns it to face
 * its motion each physics step. It ends through Kill, either on a timer or when the parabola
 * reports ground. AddForce must run first: it loads the data, starts the parabola, attaches the
 * trail effect and plays the launch sound.
 */
using UnityEngine;
using Combat;
using Combat.Data;

public class Dragon : Projectile{
    string sound;
    DragonParabola dragonParabola = new DragonParabola();

    void OnDisable()
    {
        GetComponent<AudioSource>().Stop();
    }

	
	public override void AddForce(params object[] param){
		formID = (int)param[1];
		isMine = (bool)param[2];
        sound = (string)param[4];

        Vector3 offPos = (Vector3)param[5];

		attr = EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);		
		pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);	
		// The stored value is in milliseconds, so 2500 becomes 2.5 s; zero or less schedules no
		// timer, leaving ground contact as the trigger.
		float explosionTime = attr.explosiontime*0.001f;
		if(explosionTime>0){			
			Invoke("Kill",explosionTime);
		}			
			
		damage=Mathf.CeilToInt(attr.damage*CombatTool.firstAddition.DamageInfPro);
		range =attr.range*0.001f;

        dragonParabola.AddForce((Vector3)param[0], 0.25f,true, offPos);
        transform.LookAt(transform.position + Vector3.Normalize((Vector3)param[0]) * 100);
        offPos = transform.TransformDirection(offPos);

		if(smokeTrail==null){
			smokeTrail = Resources.Load("Prefabs/effect/" + pef.flightanimation) as GameObject;
		}			
		_trail = Instantiate(smokeTrail, transform.position, transform.rotation) as GameObject;
		_trail.transform.parent = transform;
		if(_trail!=null){
			_trail.transform.position=transform.position;
			StartRotate();
		}
		// Despite its name, this scales the launch sound's volume: 0.2 of the player setting, or
		// full volume for the one listed form.
		float pitch=0.2f;

        if (formID == 10310141)
        {
            pitch = 1.0f;
        }
		GetComponent<AudioSource>().PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO,sound),SystemSetStaticData.PlayerSetSound*pitch);
	}
	

	protected override void FixedUpdate(){
        if (!dragonParabola.ground && _trail != null)
        {
            Vector3 deltaV = dragonParabola.GetDeltaVelocity(transform.position);
            //旋转
            transform.LookAt(transform.position + Vector3.Normalize(deltaV) * 100);
            transform.position += deltaV;
            _trail.transform.position = transform.position;
        }
		if(dragonParabola.ground){
			Kill();		
		}
	}
	
	protected override void Kill(){
		base.Kill();
        // After the base Kill, an existing _bomb's AudioSource is cut to a tenth of its volume.
        if(_bomb!=null){
            AudioSource ad=_bomb.GetComponent<AudioSource>();
            float volume=ad.volume;
            ad.volume=volume*0.1f;
        }
		
	}

}
