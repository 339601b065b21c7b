/*
 * Flight and blast logic for a thrown explosive. AddForce must run first: it loads the weapon's
 * attribute and performance records by form ID, computes damage and range, launches the shared
 * parabola, attaches a trail effect and schedules Kill after the fuse time. FixedUpdate then moves
 * the object along the parabola until it lands. Kill spawns the blast effect and passes it range,
 * form ID and damage. Only on the owning client does Kill also gather nearby controllers, filter
 * them by team, mode, state, distance and line of sight, and send each a damage RPC with an
 * on-screen number before the projectile destroys itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Combat;
using Combat.Controller;
using Fighting;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;

public class Projectile : BaseBullet
{		
    /// <summary>
    /// Trail effect instance parented to this object; FixedUpdate only moves the projectile while
    /// it is non-null.
    /// </summary>
    protected GameObject _trail;
    protected GameObject _bomb;			
	/// <summary>
	/// Filled by AddForce and read by AddAudio, Kill and the blast prefab lookup.
	/// </summary>
	protected Equipperformance pef;
	protected Equipattribute attr;
    protected AudioSource _audio;
	
	//当前抛物线
	protected SmokeParabola parabola = new SmokeParabola();

    /// <summary>
    /// The _audio guard keeps repeated calls from stacking AudioSource and SoundInit components;
    /// the parabola receives whatever pef holds at call time.
    /// </summary>
    protected void AddAudio()
    {
        if (_audio == null)
        {
            _audio = gameObject.AddComponent<AudioSource>();
            gameObject.AddComponent<SoundInit>();
            parabola.SetAudio(_audio, pef);
        }
    }

	/// <summary>
	/// Expects param[0] as the launch Vector3, param[1] as the int form ID and param[2] as the bool
	/// isMine flag; a missing or wrongly typed entry throws on the cast.
	/// </summary>
	public override void AddForce (params object[] param)
	{	
		formID = (int)param[1];
		isMine = (bool)param[2];
		attr = EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);
        // tmp is an array of attribute values that the PVE addition may change; index 2 is read
        // below as the damage, falling back to attr.damage when it is null.
        object[] tmp = attr.CopyTo();
        Combat.CombatAddition.PVEDamageAddition(attr, ref tmp);
		pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);
		
		// explosiontime is in thousandths of a second, so 2500 gives a 2.5 s fuse.
		float timer = attr.explosiontime * 0.001f;
        tmp[2] = tmp[2] == null ? attr.damage : tmp[2];
        // Rounds up, e.g. 100 * 1.055 = 105.5 gives 106.
        damage = Mathf.CeilToInt((int)tmp[2] * Combat.CombatTool.firstAddition.DamageInfPro);
		// Stored in thousandths, so an attribute range of 5000 becomes 5 units.
		range = attr.range * 0.001f;
		
		//解析 发射角度
		parabola.AddForce((Vector3)param[0], 0.25f, true);

        if (smokeTrail == null)
        {
		    smokeTrail = Resources.Load("Prefabs/effect/" + pef.flightanimation) as GameObject;
        }
		// Parenting makes the trail the child that StartRotate searches for a RotateObj.
		_trail = Instantiate(smokeTrail, transform.position, transform.rotation) as GameObject;

        _trail.transform.parent = transform;
		
		if (_trail != null)
        {
            _trail.transform.position = transform.position;
            // The trail lives 0.1 s past the fuse so it outlasts the blast moment.
            DestroyObject(_trail, timer + 0.1f);
            StartRotate();
        }
        AddAudio();
		// A fuse of zero or less explodes inside this call.
		if (timer > 0)
		{
			Invoke("Kill", timer);
		} else
		{
			Kill ();	
		}
	}
	
    /// <summary>
    /// Scans every cached run entry for the first unit with this formID and returns its dynamic
    /// attribute, or null when none matches.
    /// </summary>
    protected Equipattribute GetAttr()
    {
		foreach (FightRunData r in CombatTool.firstCache.tempDic.Values)
		{
			for (int i = 0; i < r.curForm.units.Length; ++i)
			{
				if (r.curForm.units[i].formID == formID)
					return r.curForm.units[i].dyn.att;
			}
		}
		return null;	
	}

    /// <summary>
    /// Spins the first RotateObj found on this object or its children, which includes the trail.
    /// </summary>
    protected void StartRotate()
    {
        RotateObj instanceObjs = this.GetComponentInChildren<RotateObj>();
        if (instanceObjs != null) instanceObjs.StartRotate();
    }

    protected override void FixedUpdate()
    {
        if (!parabola.ground)
        {
            if (_trail != null)
            {
                transform.position += parabola.GetDeltaVelocity(transform.position);
                _trail.transform.position = transform.position;
            }
        }
    }

    /// <summary>
    /// The blast prefab is loaded only while explosion is still null, and the instance goes to
    /// _bomb.
    /// </summary>
    protected override void Kill()
    {
        if (explosion == null)
        {
            explosion = Resources.Load("Prefabs/effect/" + pef.blastanimation) as GameObject;
        }

        _bomb = Instantiate(explosion, transform.position, rotation) as GameObject;
        if (_bomb) 
        {
            ExplosionDamage bullet = _bomb.GetComponent<ExplosionDamage>();
            // Without ExplosionDamage the method returns before applying damage and before
            // destroying the projectile.
            if (bullet == null)
            {
                Debug.LogError("爆炸特效没有挂 ExplosionDamage 脚本");
                return;
            }
            SetGrenadeBaseData(bullet);
            bullet.isRemote = isRemote;
            
            ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
            if (emitter) emitter.emit = false;
        }

        // Hit detection runs only on the client that threw the projectile; other clients only show
        // the blast.
        if (isMine)
        {
            Vector3 center = transform.position;
            // In the Inf and Vinf modes, a thrower on TeamB deals no damage.
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
            {
                FightPlayerData player = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
                if (player != null && player.team == FightTeam.TeamB)
                {
                    Destroy(gameObject);
                    return;
                }
            }

            // Collects colliders within range using the layer mask shown.
            Collider[] col = Physics.OverlapSphere(_self.position, range, 918528);
            // Several colliders can share one root controller, so this list makes sure each
            // controller is damaged at most once.
            List<BasicController> hitted = new List<BasicController>();
            for (int i = col.Length, index = 0; index < i; index++)
            {
                BasicController controller = col[index].transform.root.GetComponent<BasicController>();
                if (controller == null)
                    continue;
                
                FightPlayerData player = CombatTool.playerCache.GetPlayer(controller.ID);
                if (player == null)
                    continue;
				// effectTargetType 1 skips teammates on a nonzero team and the thrower's own
				// player; in Inf and Vinf modes the own team is always skipped.
				if (attr.effectTargetType == 1 && ((player.team == PhotonTool.round.selfTeam && player.team != 0) || player.ownerID == PhotonNetwork.player.ID)
                    || (PhotonTool.lastRoomData.gameMode == "Inf" && player.team == PhotonTool.round.selfTeam)
                    || (PhotonTool.lastRoomData.gameMode == "Vinf" && player.team == PhotonTool.round.selfTeam))
                    continue;

                int hitDamage = damage;
                // effectTargetType 2 hits teammates at a reduced rate taken from their skin.
                if (attr.effectTargetType == 2 && player.team == PhotonTool.round.selfTeam)
                {
                    float per = GetSkinImmunePerDamage(player);
                    hitDamage = Mathf.CeilToInt(damage * per);
                }

                // Distance is taken from the collider's own transform, not from the controller
                // root.
                float dist = Vector3.Distance(col[index].transform.position, _self.position);

                if (hitted.Contains(controller) || player.isDead || player.god || dist > range)
                    continue;

                // A hit on layer 256 between the blast centre and a point 0.3 above the target
                // blocks the damage.
                if (Physics.Linecast(center, controller.transform.position + Vector3.up * 0.3f, out hit, 256))
                    continue;

                hitted.Add(controller);
                // Passing distance 0 lets Rpc_Grenade treat the target as being at the centre.
                dist = PhotonTool.IsGrenadeMaxDamage() ? 0 : dist;
                object[] parms = CombatTool.Rpc_Grenade(controller, hitDamage, formID, range, dist, false, DeadType.Normal);
                if (parms != null)
                {
                    if (attr.effectTargetType == 2 && player.team == PhotonTool.round.selfTeam)
                    {
                        // Friendly damage on teammates is capped at 400.
                        int tmpinj = Mathf.Min((int)parms[0], 400);
                        parms[0] = tmpinj;
                    }
                    if (player.ownerID == PhotonNetwork.player.ID && PhotonTool.IsInSingleMission())
                    {
                        // For the local player in a single mission, parms[0] is rewritten as the
                        // HP left after the hit.
                        parms[0] = player.curHp - (int)parms[0];
                    }
                    object[] showParms = CombatTool.ShowNumEffect(new RaycastHit(), controller, parms, true);
                    Broadcast.BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), showParms);
                    controller.notify.broadcast((ushort)CONST.RPC.DAMAGE, parms);
                }
            }
        }
        Destroy(gameObject);
    }

    protected void SetGrenadeBaseData(ExplosionDamage bullet)
    {
        if (bullet == null) return;
        bullet.range = range;
        bullet.weaponBaseID = formID;
        bullet.damage = damage;
    }

    /// <summary>
    /// Picks skin mode1, or mode2 for TeamB, parses it as a character ID (a non-numeric value
    /// throws), and lowers the 1.0 multiplier by the num percent of the first special item of type
    /// 7.
    /// </summary>
    protected float GetSkinImmunePerDamage(Fighting.FightPlayerData p)
    {
        float per = 1f;
        Skin skin = XmlsManager.Inst.skin.GetSkinDataById(p.skinID);
        if (skin != null)
        {
            string modeId = skin.mode1;
            if (p.team == FightTeam.TeamB)
            {
                modeId = skin.mode2;
            }
            Character character = XmlsManager.Inst._characterXToData.GetCharacterDataById(int.Parse(modeId));
            if (character != null)
            {
                int[] specialIds = character.specialatt;
                if (specialIds != null && specialIds.Length > 0)
                {
                    for (int i = 0; i < specialIds.Length; i ++)
                    {
                        Itemparameter item = Combat.VirtualData.Inst.itemp.GetDataByID(specialIds[i]);
                        if (item != null && item.type == 7)
                        {
                            // Float division, e.g. num 30 turns per from 1.0 into 0.7.
                            per -= 1f * item.num / 100;
                            break;
                        }
                    }
                }
            }            
        }
        return per;
    }
}
