/*
 * First-person melee animation state machine with a charged secondary attack, built on the
 * submachine-gun machine. Fire2 is gated by IsPlay and starts Fire2In as the wind-up. Notifier
 * code 129 sets _canPlayNext to say whether the charge is held. Code 117 (FireLoop) moves a held
 * charge into Fire2Loop0. Clip-end events for the current clip advance the sequence: wind-up,
 * loop, then Fire2Out. The primary attack runs Fire1In, Fire1Loop0, then Fire1Out.
 */
using System;
using Combat.Data;
using Combat.Enum;
using Photon;
using UMath = System.Math;
using UnityEngine;

namespace Combat.Controller
{
    public class MeleeStoragePowerAnimSMFirst : AnimatorStateMachine.SubmachineGunAnimSMFirst
    {
        private AnimState inFinish = AnimState.None;
        protected bool _canPlayNext;
        /// <summary>
        /// Set by Fire2. It is cleared only when the wind-up ends unheld or a sequence reaches the
        /// default branch on clip end.
        /// </summary>
        protected bool IsPlay = false;

        public MeleeStoragePowerAnimSMFirst(WponType type)
            : base(type)
        {
            _type = type;
        }

        public override void Init(EventNotifyBase<ushort> notify, Animator anim)
        {
            base.Init(notify, anim);
            AnimatorStateMachine.AnimCallback animCallback = anim.GetComponent<AnimatorStateMachine.AnimCallback>();
            if (_notify != null)
            {
                _notify.add<int>(117, FireLoop);
                _notify.add<bool>(129, SetPlayNext);
            }
        }

        public override void Clear()
        {
            base.Clear();
            if (_notify != null)
            {
                _notify.release<int>(117, FireLoop);
                _notify.release<bool>(129, SetPlayNext);
            }
        }

        private void SetPlayNext(bool canPlayNext)
        {
            _canPlayNext = canPlayNext;
        }

        public override void Fire2(int val)
        {
            if (!IsPlay)
            {
                IsPlay = true;
                OnAnimationClipPlayBegan(AnimState.Fire2, val);
            }
        }

        public virtual void FireLoop(int val)
        {
            // A Fire2In request is mapped to Fire2Loop0 by OnAnimationClipPlayBegan, which also
            // clears _canPlayNext. The loop therefore starts at most once per time code 129 sets
            // the flag.
            if (_canPlayNext)
                OnAnimationClipPlayBegan(AnimState.Fire2In, val);
        }

        protected override void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            switch (state)
            {
                case AnimState.Fire1:
                    state = AnimState.Fire1In;
                    break;
                case AnimState.Fire2:
                    state = AnimState.Fire2In;
                    break;
                case AnimState.Fire2In:
                    _canPlayNext = false;
                    state = AnimState.Fire2Loop0;
                    break;
                case AnimState.Form1:
                    state = AnimState.Form1;
                    break;
            }

            // None requests are ignored entirely, leaving the current clip and state history as
            // they are.
            if (state != AnimState.None)
            {
                ChangePlayAnimationClip(state, val);
            }
        }

        protected override void OnAnimationClipPlayCenter(int val)
        {
            AnimStateCenter state = (AnimStateCenter)val;
            if (_notify != null)
            {
                _notify.broadcast(132, state);
            }
        }

        protected override void OnAnimationClipPlayEnded(AnimState state)
        {
            // End events for a clip other than the current one are ignored, so a superseded clip
            // cannot advance the sequence.
            if (_state != state)
                return;

            if (_notify != null)
            {
                _notify.broadcastFun<AnimState, AnimState>(133, state);
            }

            switch (state)
            {
                case AnimState.Fire2In:
                    // If the charge was not held, the wind-up ends with no loop; IsPlay is
                    // cleared on this path.
                    if (_canPlayNext)
                    {
                        state = AnimState.Fire2Loop0;
                    }
                    else
                    {
                        IsPlay = false;
                        state = AnimState.None;
                    }
                    break;
                // Fire2Out and Fire1Out have no case of their own and fall to the default branch,
                // which ends the attack.
                case AnimState.Fire2Loop0:
                    state = AnimState.Fire2Out;
                    break;
                case AnimState.Fire1In:
                    state = AnimState.Fire1Loop0;
                    break;
                case AnimState.Fire1Loop0:
                    state = AnimState.Fire1Out;
                    break;
                case AnimState.None:
                case AnimState.IdlEnd:
                case AnimState.ShowEnd:
                case AnimState.TakeInEnd:
                case AnimState.Form1End:
                case AnimState.ReloadOut:
                default:
                    // This default path clears IsPlay, as does an unheld wind-up, so a new Fire2 is
                    // accepted only after the chain reaches one of them.
                    IsPlay = false;
                    state = AnimState.None;
                    break;
            }

            ChangePlayAnimationClip(state, 0);
        }
    }
}
