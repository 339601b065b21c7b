/*
 * A ranged stun shot limited by a shot counter kept in the unit's dyn.Obj. Each Trigger raises the
 * counter, casts one camera-forward ray and spawns beam and impact effects. Once the counter
 * reaches the clip size, further triggers are ignored until a RESET_ACCURACY event sets it back to
 * zero. Update has an empty body, so the melee sweep of the base class never runs for this unit.
 */
using UnityEngine;
using Combat.Data;
using Combat.Game;
using static Combat.Data.CombatForm;
using Combat.SkinMgr.Model;
using Combat.Controller.Logic;

namespace Combat.Controller.Logic.Append
{
    public class CombatAppendStungun : CombatGunAppend
    {
        public CombatAppendStungun(CombatGunLogicBasic logic, CombatFormUnit unit, Data.CombatPlayer player, EventNotifyBase<ushort> notify) :
            base(logic, unit, player, notify)
        {
            EventNotify.Add((ushort)ModelEvent.RESET_ACCURACY, Reset);
        }
        /// <summary>
        /// Handler for RESET_ACCURACY: storing 0 lets OnWaitFire allow a full clip again.
        /// </summary>
        private void Reset()
        {
            _unit.dyn.Obj = (float)0;
        }

        public override void Update()
        {
        }

        public override bool OnWaitFire()
        {
            // Example: with sclipbnum 3 the counter goes 0, 1, 2, 3 over three shots, and from
            // then on this returns true and Trigger returns early.
            if ((float)_unit.dyn.Obj >= _unit.dyn.att.sclipbnum)
            {
                return true; //需要等待
            }
            return false;
        }

        public override void Trigger()
        {
            if (OnWaitFire())
            {
                return;
            }
            // dyn.Obj is read as a float, incremented and written back before the shot, so the
            // count rises even when the ray hits nothing.
            float Obj = (float)_unit.dyn.Obj;
            Obj++;
            _unit.dyn.Obj = Obj;
            _doing = true;
            _notify.broadcast<int>((ushort)ModelEvent.FIRE, 0);
            FireStart();
        }

        void FireStart()
        {
            Vector3 angle = _look.scenecamera.transform.localRotation.eulerAngles;
            // Rotating Vector3.forward about the z axis alone leaves it unchanged, so after
            // TransformDirection the ray follows the camera's forward direction from the camera's
            // position.
            Quaternion calculate = Quaternion.Euler(0, 0, angle.z);
            Vector3 dir = calculate * Vector3.forward;
            dir = _look.scenecamera.transform.TransformDirection(dir);

            Ray ray = new Ray(_look.scenecamera.transform.position, dir);
            RaycastHit outhit;
            if (Physics.Raycast(ray, out outhit, _unit.attr.range, GetAtkLayer()))
            {
                int layer = outhit.transform.gameObject.layer;
                // Own-team layer value: TeamB 19, TeamA 17, any other team 18. A hit counts when
                // it is not on that layer, and a hit on layer 19 always counts.
                int layerSelf = _player.team == FightTeam.TeamB ? 19 : (_player.team == FightTeam.TeamA ? 17 : 18);
                if (layer != layerSelf || layer == 19)
                {
                    MonoBehaviour temp = _notify.broadcastFun<MonoBehaviour>((ushort)ModelEvent.GET_HOLDSTATE);
                    Transform fireTra = ((CombatSkin)temp).firePoint;
                    Transform fireBullet = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "eff_cz75s1_1_skill_flight", fireTra.position, Quaternion.identity).transform;
                    Vector3 posTar = outhit.point;
                    fireBullet.LookAt(posTar);
                    ParticleSystemRenderer value = fireBullet.gameObject.GetComponentInChildren<ParticleSystemRenderer>();
                    // Stretches the beam particle to the hit distance: a target 3 units from the
                    // fire point gives lengthScale 3 / 0.15 = 20. Beam and impact objects are both
                    // destroyed after 2 seconds.
                    value.lengthScale = Vector3.Distance(fireTra.position, outhit.point) / 0.15f;
                    Object.Destroy(fireBullet.gameObject, 2f);
                    // Hits on layer 8 get only the beam, with no impact effect parented to the hit
                    // object.
                    if (layer != 8)
                    {
                        Object effect = Resources.Load("Prefabs/effect/eff_cz75s1_1_skill_hit");
                        GameObject hit = Object.Instantiate(effect) as GameObject;
                        hit.transform.SetParent(outhit.transform, false);
                        Object.Destroy(hit, 2f);
                    }

                    // Penetration state is reinitialised before RAYCAST_LOGIC hands the hit and
                    // the unit to its listeners.
                    _unit.dyn.InitPenetration();
                    _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, "cz75s1_fire_hit", -1);
                    _notify.broadcast<RaycastHit, CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC, outhit, _unit);
                }
                else
                {
                    _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, "cz75s1_fire_nonoe", -1);
                }
                // Sent for every ray hit, including own-team hits that raised no RAYCAST_LOGIC.
                _notify.broadcast<RaycastHit, CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC_EFFECT, outhit, _unit);
            }
            else
            {
                _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, "cz75s1_fire_nonoe", -1);
            }
        }
    }
}
