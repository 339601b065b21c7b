/*
 * Minimal first-person animation state machine over a Unity Animator. Init stores the notifier and
 * animator through the base class, then starts _state at TakeIn. Every action, update and clear
 * call is an empty override. type returns the private _type field.
 */
using Combat.Data;
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller.AnimatorStateMachine
{
    public class CombatAnimSMFirst : CombatAnimStateMac<Animator>
    {
        private WponType _type;
        protected AnimState _state;

        public CombatAnimSMFirst()
        {
        }

        public override WponType type
        {
            get { return _type; }
        }

        public override void Init(EventNotifyBase<ushort> notify, Animator anim)
        {
            base.Init(notify, anim);
            // The base Init must run first so _notify and _anim are set before the starting state
            // is recorded.
            _state = AnimState.TakeIn;
        }

        public override void Clear()
        {
        }

        public override void TakeIn(int val)
        {
        }

        public override void Show(int val)
        {
        }

        public override void Reload(int val)
        {
        }

        public override void Fire(int val)
        {
        }

        public override void Fire2(int val)
        {
        }

        public override void OnUpdate()
        {
        }

        public override void Form(int val)
        {
        }
    }
}
