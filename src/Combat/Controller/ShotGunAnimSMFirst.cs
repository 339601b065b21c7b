/*
 * First-person animator state machine whose reload is driven by events instead of by clip ends.
 * Reload starts ReloadIn directly, and the ReloadFirst and ReloadSecond events, subscribed in Init
 * and released in Clear, switch to ReloadLoop1 and then ReloadOut. The end of ReloadIn or
 * ReloadLoop1 leaves the state where it is. Firing follows the base In, Loop, Out chain, but
 * without the Out-phase AnimationChange broadcast.
 */
using Combat.Controller.AnimatorStateMachine;
using Combat.Enum;

namespace Combat.Controller
{
    /// <summary>
    /// 霰弹枪动画状态机第一视角
    /// </summary>
    public class ShotGunAnimSMFirst : SubmachineGunAnimSMFirst
    {
        public ShotGunAnimSMFirst(WponType type) : base(type)
        {
            _type = type;
        }

        public override void Init(EventNotifyBase<ushort> notify, UnityEngine.Animator anim)
        {
            base.Init(notify, anim);

            var cb = anim.GetComponent<AnimCallback>();

            if (_notify != null)
            {
                // Only these two events advance a reload; without them, the reload stays on its
                // current state.
                _notify.add<int>((int)EGameEvent.ReloadFirst, ReloadLoop);            //换弹后的循环
                _notify.add<int>((int)EGameEvent.ReloadSecond, ReloadOut);            //换弹的收尾
            }
        }

        public override void Clear()
        {
            base.Clear();
            if (_notify != null)
            {
                _notify.release<int>((int)EGameEvent.ReloadFirst, ReloadLoop);            //换弹后的循环
                _notify.release<int>((int)EGameEvent.ReloadSecond, ReloadOut);            //换弹的收尾
            }
        }

        /// <summary>
        /// Requests ReloadIn directly; the override below passes it through unchanged, so a
        /// repeated reload event restarts ReloadIn even in the middle of a reload.
        /// </summary>
        public override void Reload(int val)
        {
            OnAnimationClipPlayBegan(AnimState.ReloadIn, val);
        }

        protected override void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            switch (state)
            {
                case AnimState.None:
                case AnimState.Idle:
                    break;
                case AnimState.TakeIn:
                    break;
                case AnimState.Show:
                    break;
                // A plain Reload request plays the Reload state itself; the reload phases arrive
                // as ReloadIn, ReloadLoop1 and ReloadOut and pass through the default case.
                case AnimState.Reload:
                    break;

                case AnimState.Fire2:
                    state = AnimState.Fire2In;
                    break;
                case AnimState.Fire1:
                    // Unlike the base version, fire during Fire1In has no Out branch; the request
                    // stays Fire1 and is played as that state.
                    if (_state == AnimState.Fire1Loop1 || _state == AnimState.Fire1Loop2 || _state == AnimState.Fire1Loop0)
                        RandomPlayFire(ref state);
                    else if (_state != AnimState.Fire1In)
                    {
                        val = 0;
                        state = AnimState.Fire1In;
                    }
                    break;
                case AnimState.Form1:
                    state = AnimState.Form1;
                    break;
                default:
                    break;
            }

            ChangePlayAnimationClip(state, val);
        }

        public void ReloadLoop(int val)
        {
            OnAnimationClipPlayBegan(AnimState.ReloadLoop1, val);
        }

        public void ReloadOut(int val)
        {
            OnAnimationClipPlayBegan(AnimState.ReloadOut, val);
        }

        protected override void OnAnimationClipPlayCenter(int val)
        {
            AnimStateCenter usage = (AnimStateCenter)val;

            if (_notify != null)
            {
                _notify.broadcast<AnimStateCenter>((int)Combat.EGameEvent.AnimationCenter, usage);
            }
        }

        /// <summary>
        /// Empty, so no AnimationChange event is sent; the end handler below does not call this
        /// hook.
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
                // The return value is ignored, so listeners cannot redirect or stop the chain
                // here.
                _notify.broadcastFun<AnimState, AnimState>((int)Combat.EGameEvent.AnimationEnen, state);
            }

            switch (state)
            {
                case AnimState.Fire1In:
                    state = AnimState.Fire1Loop0;
                    break;

                case AnimState.Fire1Loop0:
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                    state = AnimState.Fire1Out;
                    break;

                case AnimState.Fire2In:
                    state = AnimState.Fire2Loop0;
                    break;

                case AnimState.Fire2Loop0:
                    state = AnimState.Fire2Out;
                    break;

                // When one of these ends, _state is left unchanged and the machine waits for the
                // next reload event.
                case AnimState.Reload:
                case AnimState.ReloadIn:
                case AnimState.ReloadLoop1:
                    return;
                    
                // The reload returns to rest only after ReloadOut finishes, and NeedSwitchIdle may
                // still turn that into Idle.
                case AnimState.ReloadOut:
                    state = AnimState.None;
                    break;

                case AnimState.Form1:
                    state = AnimState.None;
                    break;

                case AnimState.None:
                case AnimState.IdlEnd:
                case AnimState.ShowEnd:
                case AnimState.TakeInEnd:
                case AnimState.Form1End:
                default:
                    state = AnimState.None;
                    break;
            }

            ChangePlayAnimationClip(state, 0);
        }
    }
}
