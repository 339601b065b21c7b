/*
 * Owns the first- and third-person animator state machines of one character and each frame ticks
 * the one that matches the control mode. The third-person machine is created once in Init. The
 * first-person machine is rebuilt for each weapon by SwitchAnimatorStateMac, which
 * InitAnimStateMac calls in First mode. InitAnimStateMac and ChangeCtrlMode both bind the machine
 * for the current mode to an Animator and clear the other one.
 */
using Combat.Controller.AnimatorStateMachine;
using Combat.Data;
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller
{
    public class CombatAnimController : BasicCombatManager<CombatAnimStateMac<Animator>, CombatAnimStateMac<Animator>>
    {
        private bool _pause;
        private WponType _wponType;
        private CombatAnimStateMac<Animator> _first;
        private CombatAnimStateMac<Animator> _third;
        public CombatAnimController()
        {

        }
        public override bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }

        public override void Init(EventNotifyBase<ushort> notify, Callback<CombatAnimStateMac<Animator>, CombatAnimStateMac<Animator>> callback, CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            if (callback != null)
            {
                callback(_first, _third);
            }
            // Only the third-person machine is created here; _first stays null until a weapon is
            // set up in First mode.
            _third = new CombatAnimStateMacThird();
        }

        public virtual void OnUpdate()
        {
            if (_ctrlMode == CtrlMode.First)
            {
                // _first is null until a weapon has been set up, so it is checked; _third is
                // ticked without a check and needs Init to have run.
                if (_first != null)
                {
                    _first.OnUpdate(); 
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                _third.OnUpdate();
            }
        }

        public override void Clear()
        {
            base.Clear();
            if (_first != null)
            {
                _first.Clear();
            }
            if (_third != null)
            {
                _third.Clear();
            }
        }

        public void InitAnimStateMac(Animator anim, WponType type, params object[] other)
        {
            LogicType logicType = LogicType.MachineGun;
            // The optional first extra argument is a boxed int cast through ushort to LogicType;
            // without it the logic defaults to MachineGun.
            if (other != null && other.Length > 0)
            {
                logicType = (LogicType)(ushort)(int)other[0];
            }
            // A weapon type of None is treated as a machine gun.
            if (type == WponType.None)
            {
                type = WponType.MachineGun;
            }
            if (_ctrlMode == CtrlMode.First)
            {
                // In First mode the state machine is rebuilt for the weapon before it is bound to
                // the animator. In Third mode the weapon type is ignored, and the single third
                // machine is rebound.
                SwitchAnimatorStateMac(type, logicType);
                if (_first != null)
                {
                    _first.Init(notify, anim);
                }
                if (_third != null)
                {
                    _third.Clear();
                }
            }
            else
            {
                if (_first != null)
                {
                    _first.Clear();
                }
                if (_third != null)
                {
                    _third.Init(notify, anim);
                }
            }
        }

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            base.ChangeCtrlMode(mode);
            MonoBehaviour model = _notify.broadcastFun<MonoBehaviour>(ModelEvent.GetHeadModel);
            Animator anim = model == null ? null : model.GetComponent<Animator>();
            CombatPlayer player = _notify.broadcastFun<CombatPlayer>(PlayerEvent.GetPlayer);
            if (_ctrlMode == CtrlMode.First)
            {
                // Without a head model the first machine is not bound, but the third is still
                // cleared.
                if (_first != null && model != null)
                {
                    _first.Init(notify, anim);
                }
                if (_third != null)
                {
                    _third.Clear();
                }
            }
            else
            {
                if (_first != null)
                {
                    _first.Clear();
                }
                if (_third != null)
                {
                    // The third machine is bound even when anim is null because there is no head
                    // model.
                    _third.Init(notify, anim);
                }
            }
        }

        protected void SwitchAnimatorStateMac(WponType type, LogicType logicType)
        {
            // The weapon type is stored in either mode, but a new machine is built only in First
            // mode.
            _wponType = type;
            if (_ctrlMode == CtrlMode.First)
            {
                // The old machine is cleared before it is replaced.
                if (_first != null)
                {
                    _first.Clear();
                    _first = null;
                }
                switch (type)
                {
                    case WponType.Grenade:
                    case WponType.Flashbomb:
                    case WponType.Smokebomb:
                        _first = new GrenadeGunAnimSMFirst(type);
                        break;
                    case WponType.C4:
                        _first = new C4AnimSMFirst(type);
                        break;
                    case WponType.ShotGun:
                    case WponType.GrenadeGun:
                        _first = new ShotGunAnimSMFirst(type);
                        break;
                    // Melee picks its machine by logic type; for example, MeleeStoragePowerLoop
                    // gets the loop machine, and plain melee shares the submachine gun machine.
                    case WponType.Melee:
                        if (logicType == LogicType.MeleeStoragePower)
                        {
                            _first = new MeleeStoragePowerAnimSMFirst(type);
                        }
                        else if (logicType == LogicType.MeleeStoragePowerLoop)
                        {
                            _first = new MeleeStoragePowerLoopAnimSMFirst(type);
                        }
                        else
                        {
                            _first = new SubmachineGunAnimSMFirst(type);
                        }
                        break;
                    case WponType.Gatling:
                        _first = new GatlingMachineGunAnimSMFirst(type);
                        break;
                    default:
                        // Every other type uses the submachine gun machine, except slingshot
                        // logic, which uses the grenade machine.
                        if (logicType == LogicType.SlingShot)
                        {
                            _first = new GrenadeGunAnimSMFirst(type);
                        }
                        else
                        {
                            _first = new SubmachineGunAnimSMFirst(type);
                        }
                        break;

                }
            }

        }

    }
}
