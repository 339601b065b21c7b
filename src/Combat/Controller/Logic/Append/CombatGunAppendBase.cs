/*
 * Common state and contract for weapon add-on behaviours. The constructor captures the weapon
 * logic, its look parameters and scene camera, the player, the event channel and the unit.
 * Subclasses implement the wait check, trigger, per-frame update and animation-end reaction.
 */
using Combat.Controller.Logic;
using Combat.Controller.Logic.Append;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller.Logic.Append
{
    public abstract class CombatGunAppendBase
    {
        protected Combat.Data.LookParameter _look;
        protected CombatGunLogicBasic _logic;
        protected Camera _camera;
        protected CombatPlayer _player;
        protected EventNotifyBase<ushort> _notify;

        protected bool _doing = false;
        protected CombatFormUnit _unit { get; set; }
        public bool Doing
        {
            get
            {
                return _doing;
            }
            set
            {
                _doing = value;
            }
        }

        public CombatGunAppendBase(CombatGunLogicBasic logic, CombatFormUnit unit, Data.CombatPlayer player, EventNotifyBase<ushort> notify)
        {
            _logic = logic;
            // logic.Look must already be set: both _look and _camera are read from it here and are
            // not refreshed later.
            _look = logic.Look;
            _camera = _look.scenecamera;
            _player = player;
            _notify = notify;
            _unit = unit;
        }
        public abstract bool OnWaitFire();
        public abstract void Trigger();
        public abstract void OnAnimationClipPlayEnded(AnimState state);
        public abstract void Update();
    }
}
