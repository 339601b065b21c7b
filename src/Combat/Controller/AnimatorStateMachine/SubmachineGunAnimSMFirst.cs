/*
 * Drives the first-person animator for a weapon as a small state machine. Game events for fire,
 * reload, show, hide, secondary fire and form select arrive through the notifier, and
 * OnAnimationClipPlayBegan translates each one into the clip to play. Clip-end callbacks from the
 * animator's AnimCallback go to OnAnimationClipPlayEnded, which chains them into the next phase
 * (In, Loop, Out, then back to rest). Both paths end in ChangePlayAnimationClip, which may
 * substitute Idle, informs onChangeState, plays the clip and shifts _state into _preState. Init
 * must run before any event is handled, and Clear unsubscribes the same handlers; subclasses
 * override the begin, end and end-notification hooks.
 */
using Combat.Enum;
using Combat.Data;
using System;

namespace Combat.Controller.AnimatorStateMachine
{
    public class SubmachineGunAnimSMFirst : CombatAnimStateMac<UnityEngine.Animator>
    {
        /// <summary>
        /// Weapon type set at construction and returned by the type property; subclasses assign it
        /// again after the base constructor runs.
        /// </summary>
        protected WponType _type;
        /// <summary>
        /// Clip currently playing, after any Idle substitution; clip-end callbacks are compared
        /// with it so that only the current clip's end advances the chain.
        /// </summary>
        protected AnimState _state { get; set; }
        /// <summary>
        /// State that was current before the last ChangePlayAnimationClip; it is passed to
        /// onChangeState as the third argument.
        /// </summary>
        protected AnimState _preState;
        /// <summary>
        /// Holds the Time.realtimeSinceStartup timestamp of the last clip change, not a per-frame
        /// delta.
        /// </summary>
        protected float deltaTime;

        public SubmachineGunAnimSMFirst(WponType type)
        {
            _type = type;
        }

        public override WponType type
        {
            get { return _type; }
        }

        public override void Init(EventNotifyBase<ushort> notify, UnityEngine.Animator anim)
        {
            base.Init(notify, anim);
            // Both states are reset before the first ChangePlayAnimationClip call, so
            // onChangeState sees None as both the current and the previous state.
            _state = AnimState.None;
            _preState = AnimState.None;

            // Clip events raised by the animator's AnimCallback component are routed to this
            // machine; without that component, clip ends never advance the chain and only notifier
            // events change clips.
            var cb = anim.GetComponent<AnimCallback>();
            if (cb != null)
            {
                cb.onPlayEnded = OnAnimationClipPlayEnded;
            }
            if (cb != null)
            {
                cb.onPlayCenter = OnAnimationClipPlayCenter;
            }

            // Starts from rest; through NeedSwitchIdle this may become Idle and play immediately,
            // depending on the equipped weapon form.
            ChangePlayAnimationClip(AnimState.None, 0);

            // Each method group added here must match the one released in Clear; if the two lists
            // drift apart, handlers stay subscribed after Clear.
            if (_notify != null)
            {
                _notify.add<int>((int)EGameEvent.RoleActionFire, Fire);                //开火
                _notify.add<int>((int)EGameEvent.RoleActionReload, Reload);            //换弹
                _notify.add<int>((int)EGameEvent.RoleActionShow, Show);       //切出
                _notify.add<int>((int)EGameEvent.RoleActionHide, TakeIn);                  //切入
                _notify.add<int>((int)EGameEvent.RoleActionFire2, Fire2);
                _notify.add<int>((int)EGameEvent.SelectWponForm, Form);
            }
        }

        public override void Clear()
        {
            if (_notify != null)
            {
                _notify.release<int>((int)EGameEvent.RoleActionFire, Fire);                //开火
                _notify.release<int>((int)EGameEvent.RoleActionReload, Reload);            //换弹
                _notify.release<int>((int)EGameEvent.RoleActionShow, Show);       //切出
                _notify.release<int>((int)EGameEvent.RoleActionHide, TakeIn);                  //切入
                _notify.release<int>((int)EGameEvent.RoleActionFire2, Fire2);
                _notify.release<int>((int)EGameEvent.SelectWponForm, Form);
            }
        }

        /// <summary>
        /// Each event handler only names the requested state; OnAnimationClipPlayBegan decides
        /// which clip actually plays, so subclasses change behaviour there.
        /// </summary>
        public override void Fire(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Fire1, val);
        }

        public override void Reload(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Reload, val);
        }

        public override void Show(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Show, val);
        }

        public override void TakeIn(int val)
        {
            OnAnimationClipPlayBegan(AnimState.TakeIn, val);
        }

        public override void Fire2(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Fire2, val);
        }

        public override void Form(int val)
        {
            OnAnimationClipPlayBegan(AnimState.Form1, val);
        }

        public override void OnUpdate()
        {
        }

        /// <summary>
        /// Entry point for AnimCallback.onPlayEnded. The value is cut to its low byte before the
        /// cast, so 300 becomes 44, and only states numbered 0 to 255 can be reported.
        /// </summary>
        public virtual void OnAnimationClipPlayEnded(int val)
        {
            OnAnimationClipPlayEnded((AnimState)(int)(byte)val);
        }

        /// <summary>
        /// Passes the marker on unchanged as an AnimStateCenter to AnimationCenter listeners; the
        /// state machine itself is not touched.
        /// </summary>
        protected virtual void OnAnimationClipPlayCenter(int val)
        {
            AnimStateCenter usage = (AnimStateCenter)val;

            if (_notify != null)
            {
                _notify.broadcast<AnimStateCenter>((int)Combat.EGameEvent.AnimationCenter, usage);
            }
        }

        protected virtual void OnAnimationClipPlayEnded(AnimState state)
        {
            // An end reported for any clip other than the current one is dropped, so a late
            // callback from a replaced clip cannot advance the chain.
            if (_state != state)
                return;
            if (_notify != null)
            {
                // Listeners may replace the finished state with their return value; returning
                // Empty stops here and leaves the current clip as it is.
                state = _notify.broadcastFun<AnimState, AnimState>((int)Combat.EGameEvent.AnimationEnen, state);
            }
            if (state == AnimState.Empty)
            {
                return;
            }

            // Maps the finished clip to the next phase. Example: Fire1In ends and Fire1Loop0
            // plays; when that ends, Fire1Out plays; when Fire1Out ends, the default case returns
            // to None. ReloadIn skips straight to ReloadLoop1.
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

                case AnimState.ReloadIn:
                    state = AnimState.ReloadLoop1;
                    break;
                case AnimState.ReloadLoop0:
                case AnimState.ReloadLoop1:
                case AnimState.ReloadLoop2:
                    state = AnimState.ReloadOut;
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
            // Runs before the switch, so the hook sees the state about to be played and can change
            // it through ref.
            OnSendAimationClipPlayEnd(ref state);
            ChangePlayAnimationClip(state, 0);
        }

        protected virtual void OnSendAimationClipPlayEnd(ref AnimState state)
        {
            // Only the start of an Out phase is announced; ShotGunAnimSMFirst overrides this hook
            // with an empty body.
            if (state == AnimState.Fire1Out || state == AnimState.Fire2Out)
            {
                if (_notify != null)
                {
                    _notify.broadcast<int>((int)Combat.EGameEvent.AnimationChange, (int)state);     //结束射击后枪口闪光显示隐藏
                }
            }
        }

        /// <summary>
        /// Turns a requested state into the clip to play, deciding from _state; it returns without
        /// changing anything when a request is to be ignored.
        /// </summary>
        protected virtual void OnAnimationClipPlayBegan(AnimState state, int val)
        {
            switch (state)
            {
                // None, Idle, TakeIn, Show and any unlisted state are played as requested.
                case AnimState.None:
                case AnimState.Idle:
                    break;
                case AnimState.TakeIn:
                    break;
                case AnimState.Show:
                    break;
                case AnimState.Reload:
                    // A reload request while a reload loop or ReloadOut is playing is dropped;
                    // during ReloadIn, the same request restarts ReloadIn.
                    if (_state == AnimState.ReloadOut || _state == AnimState.ReloadLoop0 || _state == AnimState.ReloadLoop1 || _state == AnimState.ReloadLoop2)
                        return;
                    state = AnimState.ReloadIn;
                    break;
                case AnimState.ReloadOut:
                case AnimState.ReloadLoop0:
                case AnimState.ReloadLoop1:
                case AnimState.ReloadLoop2:
                    // A direct request for a reload loop or Out clip is ignored.
                    return;

                case AnimState.Fire2:
                    state = AnimState.Fire2In;
                    break;
                case AnimState.Fire1:
                    // Fire while a loop clip is playing advances to the next loop. Fire from any
                    // state other than Fire1In starts Fire1In with time reset to 0, and fire
                    // during Fire1In jumps to Fire1Out.
                    if (_state == AnimState.Fire1Loop1 || _state == AnimState.Fire1Loop2 || _state == AnimState.Fire1Loop0)
                        RandomPlayFire(ref state);
                    else if (_state != AnimState.Fire1In)
                    {
                        val = 0;
                        state = AnimState.Fire1In;
                    }
                    else
                    {
                        state = AnimState.Fire1Out;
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


        /// <summary>
        /// This is the single place where the clip is switched; the Play call starts each clip on
        /// layer 0 at normalized time 0.
        /// </summary>
        protected void ChangePlayAnimationClip(AnimState state, int time)
        {
            // Only a state with value 0 can be replaced, and only by Idle.
            if (NeedSwitchIdle(state))
            {
                state = AnimState.Idle;
            }

            // Raised before the fields shift, so the listener receives the new, current and
            // previous states in that order.
            if (onChangeState != null)
                onChangeState(((int)state), (int)_state, (int)_preState);

            // A zero state plays nothing and sends no PlayAnimation event, but it still becomes
            // _state below.
            if (state != 0)
            {
                _notify.broadcast((int)EGameEvent.PlayAnimation, new System.Object[] { state, 0 });
                _anim.Play(AnimatorHash.GetAnimatorHash(state), 0, 0);
            }

            // Shifts history: the old current becomes previous, and the chosen state, Idle if
            // substituted, becomes current.
            _preState = _state;
            _state = state;
            deltaTime = UnityEngine.Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Decides whether a return to rest plays Idle instead, based on the form id of the cached
        /// first-person weapon; it returns false when no weapon is cached.
        /// </summary>
        private bool NeedSwitchIdle(AnimState state)
        {
            if (state != 0)
                return false;

            FightRunData crd = CombatTool.firstCache.curWeaponItem;
            if (crd != null)
            {
                // Any form in this first list goes to Idle; one of them also broadcasts
                // SwitchPulloutState with -1.
                if (crd.curForm.form.id == 10401151 ||
                    crd.curForm.form.id == 10310201 ||
                    crd.curForm.form.id == 10310202 ||
                    crd.curForm.form.id == 10310211 ||
                    crd.curForm.form.id == 20109011 ||
                    crd.curForm.form.id == 10309021 ||
                    crd.curForm.form.id == 20116011 ||//暂停攻击
                    crd.curForm.form.id == 10309831 ||
                    crd.curForm.form.id == 10309841 ||
                    crd.curForm.form.id == 20132011 ||
                    crd.curForm.form.id == 10309022 ||
                    crd.curForm.form.id == 10309981 ||
                    crd.curForm.form.id == 10310141 ||
                    crd.curForm.form.id == 10310351
                    )
                {
                    if (crd.curForm.form.id == 10309831)
                        _notify.broadcast<int>((int)Combat.EGameEvent.SwitchPulloutState, -1);
                    return true;
                }
                else if (_state != AnimState.Fire1In)
                {
                    // This second list is checked only when the clip that was playing is not
                    // Fire1In; two of its forms also play a one-shot sound with -1 as the second
                    // argument.
                    if (crd.curForm.form.id == 30101111 ||
                        crd.curForm.form.id == 30101151 ||
                        crd.curForm.form.id == 30101181 ||
                        crd.curForm.form.id == 30101191 ||
                        crd.curForm.form.id == 30101161 ||
                        crd.curForm.form.id == 30101311 ||
                        crd.curForm.form.id == 30101321 //B类可爆炸手雷
                        )
                    {
                        if (crd.curForm.form.id == 30101151)
                            _notify.broadcast<string, int>((int)EGameEvent.PlayRoleSoundNotLoop, "grenadevs1_idle_sound", -1);                //播放大厅死斗雷出场音效
                        else if (crd.curForm.form.id == 30101321)
                            _notify.broadcast<string, int>((int)EGameEvent.PlayRoleSoundNotLoop, "grenadevs4_idle_sound", -1);                //播放大厅死斗雷出场音效
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The next loop state is computed from the current one rather than chosen at random. With
        /// (int)_state of 202, index is 0 and the result is 203; with 203, index is 1 and the
        /// result is 204. The incoming state is overwritten.
        /// </summary>
        protected void RandomPlayFire(ref AnimState state)
        {
            int index = ((int)_state - 202) % 3;
            state = (AnimState)(202 + index + 1);
        }
    }
}
