/*
 * First-person Gatling animation state machine built on the submachine-gun machine. It advances
 * clip to clip from animation-end events. Init subscribes to notifier codes 122 (fire loop) and
 * 129 (whether a continued fire may follow), and Clear releases both. A begin request maps a
 * high-level action to its starting clip. When that clip ends, OnAnimationClipPlayEnded checks it
 * is still the current one, lets a notifier listener replace it, and picks the next clip. Every
 * transition goes through ChangePlayAnimationClip. That method notifies listeners, plays the clip
 * on layer 0 from the start, and records the current and previous states with a timestamp.
 * _canPlayNext decides whether the wind-up flows into a loop or stops.
 */
using Combat.Enum;
using Combat.Data;
using UnityEngine;
using DateTime = System.DateTime;

namespace Combat.Controller.AnimatorStateMachine
{
    public class GatlingMachineGunAnimSMFirst : SubmachineGunAnimSMFirst
    {
        /// <summary>
        /// Set from notifier code 129. It is read when Fire1In ends, and cleared when Fire1Loop0
        /// ends.
        /// </summary>
        protected bool _canPlayNext;

        public GatlingMachineGunAnimSMFirst(WponType type)
            : base(type)
        {
            _type = type;
        }

        public override void Init(EventNotifyBase<ushort> notify, Animator anim)
        {
            base.Init(notify, anim);
            _notify.add<int>(122, FireLoop);
            _notify.add<bool>(129, SetPlayNext);
        }

        public override void Clear()
        {
            base.Clear();
            _notify.release<int>(122, FireLoop);
            _notify.release<bool>(129, SetPlayNext);
        }

        /// <summary>
        /// Left empty: this machine advances only through animation callbacks and notifications.
        /// </summary>
        public override void OnUpdate()
        {
        }

        private void FireLoop(int val)
        {
            // _state is set before Fire, so any check of the current state during Fire sees
            // Fire1Loop0. OnAnimationClipPlayBegan's Fire1 case, for one, then replays Fire1Loop0
            // instead of starting Fire1In.
            _state = AnimState.Fire1Loop0;
            Fire(val);
        }

        private void SetPlayNext(bool canPlayNext)
        {
            _canPlayNext = canPlayNext;
        }

        public override void OnAnimationClipPlayEnded(int val)
        {
            // Only the low 8 bits of the event value are kept as the state. For example, 261
            // (0x105) becomes 5.
            OnAnimationClipPlayEnded((AnimState)(int)(byte)val);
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
            // End events for a clip that is no longer current are dropped, so a stale callback
            // cannot advance the machine.
            if (_state != state)
            {
                return;
            }

            if (_notify != null)
            {
                // A listener on code 133 may substitute the state. Returning Empty stops here with
                // no transition.
                state = _notify.broadcastFun<AnimState, AnimState>(133, state);
            }


            if (state == AnimState.Empty)
            {
                return;
            }

            // Reload loops once through ReloadLoop1 to ReloadOut. Fire1In goes to Fire1Loop1 only
            // when continued fire is allowed. Fire1Loop0 ends the burst. Fire1Loop1 to Fire1Loop3
            // wind down through Fire1Out. Fire2 runs In, Loop0, Out. Anything else settles at
            // None.
            switch (state)
            {
                case AnimState.None:
                case AnimState.Idle:
                case AnimState.IdlEnd:
                case AnimState.Show:
                case AnimState.ShowEnd:
                case AnimState.TakeIn:
                case AnimState.TakeInEnd:
                    state = AnimState.None;
                    break;
                case AnimState.Fire1In:
                    if (_canPlayNext)
                    {
                        state = AnimState.Fire1Loop1;
                    }
                    else
                    {
                        _canPlayNext = false;
                        state = AnimState.None;
                    }
                    break;
                case AnimState.Reload:
                    state = AnimState.ReloadLoop1;
                    break;
                case AnimState.ReloadLoop0:
                case AnimState.ReloadLoop1:
                case AnimState.ReloadLoop2:
                    state = AnimState.ReloadOut;
                    break;
                case AnimState.ReloadOut:
                    state = AnimState.None;
                    break;
                case AnimState.Fire1Loop0:
                    _canPlayNext = false;
                    state = AnimState.None;
                    break;
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                case AnimState.Fire1Loop3:
                    state = AnimState.Fire1Out;
                    break;
                case AnimState.Fire1Out:
                    state = AnimState.None;
                    break;
                    
                case AnimState.Fire2In:
                    state = AnimState.Fire2Loop0;
                    break;
                case AnimState.Fire2Loop0:
                    state = AnimState.Fire2Out;
                    break;
                case AnimState.Fire2Out:
                    state = AnimState.None;
                    break;
                case AnimState.Form1:
                    state = AnimState.None;
                    break;
                case AnimState.Form1End:
                    state = AnimState.None;
                    break;
                default:
                    state = AnimState.None;
                    break;
            }

            ChangePlayAnimationClip(state, 0);
        }

        protected override void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            // This maps a requested action to the clip that should start. The reload clips after
            // ReloadIn are never started from here.
            switch (state)
            {
                case AnimState.None:
                case AnimState.Idle:
                case AnimState.TakeIn:
                case AnimState.Show:
                    break;
                case AnimState.Reload:
                    state = AnimState.ReloadIn;
                    break;
                case AnimState.ReloadOut:
                case AnimState.ReloadLoop0:
                case AnimState.ReloadLoop1:
                case AnimState.ReloadLoop2:
                    return;
                case AnimState.Fire2:
                    state = AnimState.Fire2In;
                    break;
                // A Fire1 request restarts Fire1Loop0 if that is current, and otherwise starts
                // Fire1In from time 0. If Fire1In is already current, state stays Fire1, and
                // ChangePlayAnimationClip's early return leaves the running clip alone.
                case AnimState.Fire1:
                    if (_state == AnimState.Fire1Loop0)
                    {
                        state = AnimState.Fire1Loop0;
                    }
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

        protected void ChangePlayAnimationClip(AnimState state, int time)
        {
            // For the forms listed in NeedSwitchIdle, None is turned into Idle, so those weapons
            // show their idle clip instead of nothing.
            if (NeedSwitchIdle(state))
            {
                state = AnimState.Idle;
            }

            if (onChangeState != null)
            {
                // Listeners receive the new state before _state and _preState are updated, so the
                // second and third arguments are still the outgoing and previous states.
                onChangeState((int)state, (int)_state, (int)_preState);
            }

            if (state != AnimState.None)
            {
                _notify.broadcast<object[]>(1015, new object[] { state, 0 });
                // Re-requesting a fire start while one is current returns here. The clip is not
                // replayed, and _state, _preState and deltaTime keep their old values. The 1015
                // broadcast above has already gone out.
                if (state == AnimState.Fire1In || state == AnimState.Fire1)
                {
                    if (_state == AnimState.Fire1In || _state == AnimState.Fire1)
                    {
                        return;
                    }
                }
                _anim.Play(AnimatorHash.GetAnimatorHash(state), 0, 0);
            }

            // This runs for None too, so settling to None still shifts the history and stamps the
            // time.
            _preState = _state;
            _state = state;
            deltaTime = Time.realtimeSinceStartup;
        }

        private bool NeedSwitchIdle(AnimState state)
        {
            if (state != AnimState.None)
                return false;

            // Reads the weapon item currently cached for the first-person view. With no item, None
            // stays None.
            FightRunData fightRunData = CombatTool.firstCache.curWeaponItem;
            if (fightRunData != null)
            {
                if (fightRunData.curForm.form.id == 10401151 ||
                    fightRunData.curForm.form.id == 20109011 ||
                    fightRunData.curForm.form.id == 10309021 ||
                    fightRunData.curForm.form.id == 10309022)
                {
                    return true;
                }
            }

            return false;
        }

        protected void RandomPlayFire(ref AnimState state)
        {
            // This takes the current state's offset from Fire1Loop0 modulo 3, plus one. An offset
            // of 0 gives Fire1Loop0 + 1, 2 gives + 3, and 3 wraps to + 1. C# remainder keeps the
            // sign, so a state one below Fire1Loop0 gives -1 and lands on Fire1Loop0 itself.
            int randomIndex = ((int)_state - (int)(AnimState.Fire1Loop0)) % 3;
            state = (AnimState)((int)AnimState.Fire1Loop0 + randomIndex + 1);
        }
    }
}
