/*
 * First-person grenade-launcher animation state machine built on the submachine-gun machine. Fire
 * is gated by IsPlay, so a new shot starts only after a sequence has cleared the flag. Notifier
 * code 129 sets _canPlayNext. Code 117 (FireLoop) then starts Fire1Loop0 while that flag is set.
 * Clip-end events for the current clip pick the next clip. A pending _canPlayNext overrides that
 * choice with another Fire1Loop0.
 */
using System;
using Combat.Data;
using Combat.Enum;
using Photon;
using UMath = System.Math;
using UnityEngine;

namespace Combat.Controller
{
    public class GrenadeGunAnimSMFirst : AnimatorStateMachine.SubmachineGunAnimSMFirst
    {
        private AnimState inFinish = AnimState.None;
        private bool _canPlayNext;
        /// <summary>
        /// Set when Fire starts a sequence, and cleared only in the default branch of
        /// OnAnimationClipPlayEnded.
        /// </summary>
        private bool IsPlay = false;

        public GrenadeGunAnimSMFirst(WponType type)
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

        public override void Fire(int val)
        {
            if (!IsPlay)
            {
                IsPlay = true;
                OnAnimationClipPlayBegan(AnimState.Fire1, val);
            }
        }

        public virtual void FireLoop(int val)
        {
            // Without a prior code 129 set to true this does nothing. When it does start the loop,
            // OnAnimationClipPlayBegan clears the flag.
            if (_canPlayNext)
                OnAnimationClipPlayBegan(AnimState.Fire1Loop0, val);
        }

        protected override void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            switch (state)
            {
                case AnimState.Fire2:
                    state = AnimState.Fire2In;
                    break;
                case AnimState.Fire1:
                    state = AnimState.Fire1In;
                    break;
                case AnimState.Fire1Loop0:
                    _canPlayNext = false;
                    state = AnimState.Fire1Loop0;
                    break;
                case AnimState.Form1:
                    state = AnimState.Form1;
                    break;
            }

            // Requests mapped to None are ignored, so they neither play a clip nor alter the state
            // history.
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

        /// <summary>
        /// Overridden with an empty body, so this machine does nothing at this point.
        /// </summary>
        protected override void OnSendAimationClipPlayEnd(ref AnimState state)
        {
        }

        protected override void OnAnimationClipPlayEnded(AnimState state)
        {
            if (_state != state)
                return;

            if (_notify != null)
            {
                _notify.broadcastFun<AnimState, AnimState>(133, state);
            }

            // Fire1In settles to None here, but IsPlay stays set because that case does not reach
            // the default branch. Fire1Loop0 has no case of its own, so it ends in the default
            // branch, which clears IsPlay.
            switch (state)
            {
                case AnimState.Fire1In:
                    state = AnimState.None;
                    break;
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                case AnimState.Fire1Loop3:
                    state = AnimState.Fire1Out;
                    break;
                case AnimState.Fire2In:
                    state = AnimState.Fire2Loop0;
                    break;
                case AnimState.Fire2Loop0:
                    state = AnimState.Fire2Out;
                    break;
                case AnimState.None:
                case AnimState.IdlEnd:
                case AnimState.ShowEnd:
                case AnimState.TakeInEnd:
                case AnimState.Form1End:
                case AnimState.ReloadOut:
                default:
                    state = AnimState.None;
                    IsPlay = false;
                    break;
            }

            // A pending continued shot replaces whatever was chosen above with Fire1Loop0 and
            // consumes the flag. For example, if Fire1In ends while the flag is set, Fire1Loop0
            // plays instead of None.
            if (_canPlayNext)
            {
                _canPlayNext = false;
                state = AnimState.Fire1Loop0;
            }

            ChangePlayAnimationClip(state, 0);
        }
    }
}
