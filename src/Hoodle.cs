/*
 * Fires a slingshot pellet in a straight line and resolves its hit with raycasts. AddForce picks a
 * team for the attack layer mask; on the shooter's client it also passes a charge-based force to
 * the current form unit and loads damage and range. FixedUpdate probes ahead and moves the pellet.
 * Kill casts along the pellet's forward axis, broadcasts any hit on the shooter's client, then
 * destroys the object.
 */
using UnityEngine;
using Combat;
using Combat.Data;
using static Combat.Data.CombatForm;
public class Hoodle : Projectile{
    protected string sound;
	CombatPlayer _player;
	Transform point;
	Vector3 direction;
	CombatFormUnit Cur;
	EventNotifyBase<ushort> notify;
	float time = 0;
	bool ground = false;
	FightTeam _team;
    void OnDisable()
    {
        GetComponent<AudioSource>().Stop();
    }
	
	public override void AddForce(params object[] param){
		point = transform;
		// Without a local player nothing is set up, not even the direction.
		if (CombatTool.first == null)
			return ; 
		_player = CombatTool.first.notify.broadcastFun<CombatPlayer>((ushort)2);

		formID = (int)param[1];
		isMine = (bool)param[2];
        sound = (string)param[4];
		float explosionTime = 0;
        float speed = 50f;
		if(isMine)
		{
			if(_player.team == FightTeam.None )
				_team = FightTeam.None;
			else if(_player.team == FightTeam.TeamA )
				_team = FightTeam.TeamA;
			else
				_team = FightTeam.TeamB;

			Combat.Controller.CombatLogicManager logic = CombatTool.firstFightCtrl.logicMgr;
			if(logic == null || logic.current == null || logic.current.frist == null) {
				return ;
			}

                Combat.Controller.Logic.SlingShotLogicFirst First = logic.current.frist as Combat.Controller.Logic.SlingShotLogicFirst;
				time = Mathf.Min(First.pressTime, 3) * 1000;	// for the slingshot speed(default speed is 500), pressTime needs *1000.
				notify = First.notify;
				Cur = First.Cur;

				// The force add grows with charge: 1.5 s gives 0.5 * 1500 * 0.001 / 3 = 0.25, and
				// the 3 s cap gives 0.5.
				float pitch=0.5f*time*0.001f/3;
                Cur.dyn.SetForceAdd(pitch); 
                Cur.dyn.SetPenetration(1);
				attr = GetAttr();
				pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);
				explosionTime = attr.explosiontime*0.001f;
				if(explosionTime>0){			
					Invoke("Kill",explosionTime);
				}			

			damage=Mathf.CeilToInt(attr.damage*CombatTool.firstAddition.DamageInfPro);
			range =attr.range*0.001f;

		}
		else
		{
			// Remote copies mirror the local player's team: TeamA becomes TeamB, other teams
			// become TeamA, and None stays None.
			if(_player.team == FightTeam.None )
				_team = FightTeam.None;
            else if (_player.team == FightTeam.TeamA)
				_team = FightTeam.TeamB;
			else
				_team = FightTeam.TeamA;

			attr = EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);
			explosionTime = attr.explosiontime*0.001f;
			if(explosionTime>0){			
				Invoke("Kill",explosionTime);
			}

		}

		// Speed 50 scales the given vector, so a unit vector moves the pellet 50 units per second.
		direction = ((Vector3)param[0]) * speed;

		transform.LookAt(transform.transform.position + direction);
	}
	

	protected override void FixedUpdate(){
		
		Ray SightRay = new Ray (transform.transform.position, direction);
		RaycastHit hit;
		// The probe reaches only 1 unit ahead, because the Ray normalizes the direction.
		if (Physics.Raycast (SightRay, out hit ,1, GetAtkLayer())) {
			ground = true;
			Kill();		
		}
		Vector3 deltaV = Vector3.zero;
		if(!ground){
			deltaV = direction * Time.deltaTime;
			transform.position+=deltaV;
		}
	}
	
	protected override void Kill(){
		if (isMine) {			
			Vector3 thrustAngles = point.localRotation.eulerAngles;
			// A rotation about z alone leaves Vector3.forward unchanged, so this ray runs along
			// the pellet's forward axis, which LookAt aimed.
			Quaternion localRotation = Quaternion.Euler(0, 0, thrustAngles.z);
			
			//trhust dir
			Vector3 origin = localRotation * Vector3.forward;
			origin = point.TransformDirection(origin);
			Ray SightRay = new Ray (point.position, origin);
			RaycastHit hitResult;
			if (Physics.Raycast(SightRay, out hitResult, range, GetAtkLayer())) {

				
				int layer = hitResult.transform.gameObject.layer;
				// The layer is chosen from the local player's team rather than _team; event 202 is
				// sent for any hit.
				int teamlayer = _player.team==FightTeam.None?19:_player.team== FightTeam.TeamA?18:17;
				if (layer == teamlayer || layer ==19)
				{					
					CombatTool.first.notify.broadcast<RaycastHit, CombatFormUnit>((ushort)200, hitResult, Cur);
				}			
				CombatTool.first.notify.broadcast<RaycastHit, CombatFormUnit>((ushort)202, hitResult, Cur);

			}
		}
		Destroy(gameObject);    
	}
	private int GetAtkLayer(){
		if(_team==FightTeam.None) {
			return 524544;
		}else if(_team==FightTeam.TeamA){
			
			return 262400;
		}else{
			return 131328;
		}		
	}
}
