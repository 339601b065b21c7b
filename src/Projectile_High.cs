/*
 * Variant of the base projectile with a different explosion. The blast effect and an extra smoke
 * effect are created only when explosion is still null. Targets are taken from every registered
 * player controller and measured by straight-line distance to the projectile, not by a physics
 * overlap. Team, mode, state and line-of-sight filtering, the friendly-damage cap and the damage
 * broadcast work as in the base Kill.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat;
using Combat.Controller;
using Fighting;

public class Projectile_High : Projectile
{
    protected override void Kill()
    {
        GameObject effect = null;

        if (explosion == null)
        {
            // Here explosion holds the spawned instance, not the prefab.
            explosion = Instantiate(Resources.Load("Prefabs/effect/" + pef.blastanimation), transform.position, rotation) as GameObject;
            effect = Instantiate(Resources.Load("Prefabs/effect/gaobaoshoulei_yan"), transform.position, rotation) as GameObject;
        }

        if (explosion)
        {
            // Passes range, form ID and damage to the blast's ExplosionDamage component.
            SetGrenadeBaseData(explosion.GetComponent<ExplosionDamage>());
            explosion.GetComponent<ExplosionDamage>().isRemote = isRemote;

            ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
            if (emitter) emitter.emit = false;
        }
        if (effect)
        {
            // The extra smoke effect is removed after 3 seconds.
            Destroy(effect.gameObject, 3);
        }

        // Only the throwing client runs the damage pass.
        if (isMine)
        {
            Vector3 center = transform.position;
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
            {
                FightPlayerData player = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
                if (player != null && player.team == FightTeam.TeamB)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            // Each registered controller appears once in the list, so no duplicate-hit list is
            // needed.
            List<BasicController> col = BasicController.allPlayer;
            for (int i = col.Count, index = 0; index < i; index++)
            {
                float dist = (col[index].transform.position - transform.position).magnitude;
                FightPlayerData player = CombatTool.playerCache.GetPlayer(col[index].ID);
                if (player == null)
                    continue;
                // Same skip rule as the base class: in type 1 teammates and the thrower's own
                // player are skipped, and in Inf or Vinf modes the own team is always skipped.
                if (attr.effectTargetType == 1 && ((player.team == PhotonTool.round.selfTeam && player.team != 0) || player.ownerID == PhotonNetwork.player.ID)
                    || (PhotonTool.lastRoomData.gameMode == "Inf" && player.team == PhotonTool.round.selfTeam)
                    || (PhotonTool.lastRoomData.gameMode == "Vinf" && player.team == PhotonTool.round.selfTeam))
                    continue;
                
                int hitDamage = damage;
                if (attr.effectTargetType == 2 && player.team == PhotonTool.round.selfTeam)
                {
                    // Teammates hit by an effectTargetType 2 weapon take damage scaled by their
                    // skin immunity.
                    float per = GetSkinImmunePerDamage(player);
                    hitDamage = Mathf.CeilToInt(damage * per);
                }

                if (player.isDead || player.god)
                    continue;

                // A target exactly at range is still hit.
                if (dist > range)
                    continue;

                // Layer 256 geometry between the centre and a point 0.3 above the target blocks
                // the hit.
                if (Physics.Linecast(center, col[index].transform.position + Vector3.up * 0.3f, out hit, 256))
                    continue;
                
                dist = PhotonTool.IsGrenadeMaxDamage() ? 0 : dist;
                object[] parms = CombatTool.Rpc_Grenade(col[index], hitDamage, formID, range, dist, false, DeadType.Normal);
                if (parms != null)
                {
                    if (attr.effectTargetType == 2 && player.team == PhotonTool.round.selfTeam)
                    {
                        // Friendly damage is capped at 400.
                        int tmpinj = Mathf.Min((int)parms[0], 400);
                        parms[0] = tmpinj;
                    }
                    if (player.ownerID == PhotonNetwork.player.ID && PhotonTool.IsInSingleMission())
                    {
                        parms[0] = player.curHp - (int)parms[0];
                    }
                    object[] showParms = CombatTool.ShowNumEffect(new RaycastHit(), col[index], parms, true);
                    Broadcast.BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), showParms);
                    col[index].notify.broadcast((ushort)CONST.RPC.DAMAGE, parms);
                }
            }
        }
        Destroy(gameObject);
    }
}
