/*
 * First-person C4 animation state machine built on the submachine-gun machine. Fire starts a
 * sequence that runs TakeIn, then Fire1In, then Fire1Loop0, which repeats. FireOut, driven by
 * notifier code 117, starts Fire1Out, which settles to None when it ends. Init subscribes to code
 * 117 and Clear releases it. Unlike the Gatling machine, end events are not checked against the
 * current state, and the listener's reply on code 133 is not used.
 */
using Combat.Data;
using Combat.Enum;
using Photon;
using UnityEngine;

namespace Combat.Controller
{
    public class C4AnimSMFirst : AnimatorStateMachine.SubmachineGunAnimSMFirst
    {
        public C4AnimSMFirst(WponType type)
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
                _notify.add<int>(117, FireOut);
            }
        }

        public override void Clear()
        {
            base.Clear();
            if (_notify != null)
            {
                _notify.release<int>(117, FireOut);
            }
        }

        public override void Fire(int val)
        {
            // A Fire1 request is turned into TakeIn by OnAnimationClipPlayBegan, so the plant
            // sequence begins with the take-in clip.
            OnAnimationClipPlayBegan(AnimState.Fire1, val);
        }

        public virtual void FireOut(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Fire1Out, val);
        }

        protected override void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            switch (state)
            {
                case AnimState.Fire1:
                    state = AnimState.TakeIn;
                    break;
                case AnimState.Fire1In:
                    state = AnimState.Fire1Loop0;
                    break;
            }

            // None is never passed on, so a None request changes nothing, including the recorded
            // state history.
            if (state != AnimState.None)
            {
                ChangePlayAnimationClip(state, val);
            }
        }

        protected override void OnAnimationClipPlayEnded(AnimState state)
        {
            if (_notify != null)
            {
                // Notifies listeners of the ended clip. The returned state is discarded, so the
                // transition below always uses the clip that ended.
                _notify.broadcastFun<AnimState, AnimState>(133, state);
            }

            switch (state)
            {
                case AnimState.TakeIn:
                    state = AnimState.Fire1In;
                    break;
                case AnimState.Fire1In:
                    state = AnimState.Fire1Loop0;
                    break;
                // Every fire loop clip returns to Fire1Loop0, so the loop repeats until another
                // clip, such as Fire1Out from FireOut, replaces it.
                case AnimState.Fire1Loop0:
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                case AnimState.Fire1Loop3:
                    state = AnimState.Fire1Loop0;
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
                    break;
            }

            ChangePlayAnimationClip(state, 0);
        }
    }
}
