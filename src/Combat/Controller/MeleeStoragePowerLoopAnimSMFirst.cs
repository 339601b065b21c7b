/*
 * Replaces the clip-end step of MeleeStoragePowerAnimSMFirst. The Fire2In clip repeats until
 * _canPlayNext is set and then runs into its loop and Out clips, while Fire1 goes In, loop, Out.
 * Any other finished clip clears IsPlay and returns to None.
 */
using UnityEngine;
using Combat.Controller.AnimatorStateMachine;
using Combat.Enum;

namespace Combat.Controller
{
    public class MeleeStoragePowerLoopAnimSMFirst : MeleeStoragePowerAnimSMFirst
    {
        public MeleeStoragePowerLoopAnimSMFirst(WponType type) : base(type)
        {
            _type = type;
        }

        protected override void OnAnimationClipPlayEnded(AnimState state)
        {
            if (_state != state)
                return;
            if (_notify != null)
            {
                // Listeners are told of the end, but their return value is not used, so they
                // cannot redirect or stop the chain here.
                _notify.broadcastFun<AnimState, AnimState>((int)Combat.EGameEvent.AnimationEnen, state);
            }

            switch (state)
            {
                case AnimState.Fire2In:
                    // While _canPlayNext is false, the In clip is played again from the start, so
                    // its end arrives again and the flag is checked again.
                    if (_canPlayNext)
                        state = AnimState.Fire2Loop0;
                    else
                        state = AnimState.Fire2In;
                    break;

                case AnimState.Fire2Loop0:
                    state = AnimState.Fire2Out;
                    break;

                case AnimState.Fire1In:
                    state = AnimState.Fire1Loop0;
                    break;

                case AnimState.Fire1Loop0:
                    state = AnimState.Fire1Out;
                    break;
                default:
                    IsPlay = false;
                    state = AnimState.None;
                    break;
            }

            ChangePlayAnimationClip(state, 0);
        }
    }
}
