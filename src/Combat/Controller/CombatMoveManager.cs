/*
 * Routes character movement input to a first-person or third-person mover according to the control
 * mode, and holds the physics motor. Init takes the two movers from the callback or creates
 * defaults, then asks the notifier to set up the motor. ChangeCtrlMode initializes one mover,
 * clears the other, and subscribes or unsubscribes Lean Touch finger events; OnUpdate and the
 * finger callbacks forward to the mover for the current mode. OnFirstPlayerBehaviour pushes speed
 * bonuses and slowdowns into the motor each call.
 */
using UnityEngine;

namespace Combat.Controller
{
    using Combat.Enum;
    using Combat.Controller.Move;
    using Lean.Touch;
    /// <summary>
    /// 移动控制
    /// </summary>
    public class CombatMoveManager : BasicCombatManager<CombatBasicMove, CombatBasicMove>
    {
        /// <summary>
        /// Motor returned by the InitMove broadcast; when it is null, OnFirstPlayerBehaviour does
        /// nothing.
        /// </summary>
        private CombatMotor motor;
        CombatBasicMove _first;
        CombatBasicMove _third;
        public override bool pause
        {
            // Reads the active view only; any mode other than First reads the third-person mover,
            // and a missing mover counts as not paused.
            get
            {
                if (_ctrlMode == CtrlMode.First)
                {
                    return _first != null && _first.pause;
                }
                else
                {
                    return _third != null && _third.pause;
                }
            }
            // Both movers get the value, so a view switch keeps it.
            set
            {
                if (_first != null)
                {
                    _first.pause = value;
                }

                if (_third != null)
                {
                    _third.pause = value;
                }
            }
        }

        public override void Init(EventNotifyBase<ushort> notify, Callback<CombatBasicMove, CombatBasicMove> callback, CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            // Unlike the look and skill managers, Init initializes neither mover and subscribes no
            // touch input; the first ChangeCtrlMode does both.
            if (callback != null)
            {
                callback(_first, _third);
            }
            else
            {
                _first = new CombatFirstMove();
                _third = new CombatThirdMove();
            }

            //初始化 物理 移动组件
            motor = _notify.broadcastFun<CombatMotor>((ushort)BroadcastCommand.InitMove);
        }

        public CombatMotor GetMotor()
        {
            return motor;
        }

        /// <summary>
        /// Touch handlers are removed before the movers are cleared.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            RemoveTouchEvent();
            if (_first != null)
            {
                _first.Clear();
            }

            if (_third != null)
            {
                _third.Clear();
            }
        }

        public void OnUpdate()
        {
            if (_ctrlMode == CtrlMode.First)
            {
                if (_first != null)
                {
                    _first.OnUpdate();
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                if (_third != null)
                {
                    _third.OnUpdate();
                }
            }
        }

        /// <summary>
        /// Ticks the speed-weaken value, then writes the walk speed bonus and slowdown into the
        /// motor, each scaled by the global buffer totals. For example, a spell bonus of 0.2 and a
        /// PlayerSpeedFast of 1.5 give a walkSpeedAdd of 0.3. The motor is expected to be a
        /// CombatFPSController.
        /// </summary>
        public virtual void OnFirstPlayerBehaviour()
        {
            if (motor != null)
            {
                CombatTool.firstAddition.speedWeaken.OnUpdate();

                CombatFPSController fps = motor as CombatFPSController;
                fps.addtion.walkSpeedAdd = CombatTool.firstAddition.spellSpAdd * global::Combat.Other.BufferTotalAddition.Instance.Add.PlayerSpeedFast;
                fps.addtion.walkSpeedweaken = CombatTool.firstAddition.speedWeaken.value * global::Combat.Other.BufferTotalAddition.Instance.Add.PlayerSpeedSlow;
            }
        }

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            base.ChangeCtrlMode(mode);
            // Only Third takes the first branch; First and Close both subscribe touch input and
            // initialize the first-person mover, while the finger handlers still ignore input in
            // Close.
            if (_ctrlMode == CtrlMode.Third)
            {
                RemoveTouchEvent();
                if (_third != null)
                {
                    _third.Init(_notify);
                }

                if (_first != null)
                {
                    _first.Clear();
                }
            }
            else
            {
                AddTouchEvent();
                if (_first != null)
                {
                    _first.Init(_notify);
                }

                if (_third != null)
                {
                    _third.Clear();
                }
            }
        }

        protected void OnBegan(LeanFinger finger)
        {
            if (_ctrlMode == CtrlMode.Close) {
                return;
            }

            if (_ctrlMode == CtrlMode.First)
            {
                if (_first != null)
                {
                    _first.OnBegan(finger);
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                if (_third != null)
                {
                    _third.OnBegan(finger);
                }
            }
        }

        protected void OnMoved(LeanFinger finger)
        {
            if (_ctrlMode == CtrlMode.Close) {
                return;
            }

            if (_ctrlMode == CtrlMode.First)
            {
                if (_first != null)
                {
                    _first.OnMoved(finger);
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                if (_third != null)
                {
                    _third.OnMoved(finger);
                }
            }
        }

        protected void OnEnded(LeanFinger finger)
        {
            if (_ctrlMode == CtrlMode.Close) {
                return;
            }
            if (_ctrlMode == CtrlMode.First)
            {
                if (_first != null)
                {
                    _first.OnEnded(finger);
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                if (_third != null)
                {
                    _third.OnEnded(finger);
                }
            }
        }

        public void AddTouchEvent()
        {
            // Removing before adding means repeated calls never stack duplicate handlers.
            RemoveTouchEvent();
            LeanTouch.OnFingerDown += OnBegan;
            LeanTouch.OnFingerSet += OnMoved;
            LeanTouch.OnFingerUp += OnEnded;
        }

        public void RemoveTouchEvent()
        {
            LeanTouch.OnFingerDown -= OnBegan;
            LeanTouch.OnFingerSet -= OnMoved;
            LeanTouch.OnFingerUp -= OnEnded;
        }

        /// <summary>
        /// Reaches the first-person mover through a cast to CombatFirstMove, so it applies only
        /// when _first has that type.
        /// </summary>
        public void ClearFinger()
        {
            ((CombatFirstMove)_first).ClearFinger();
        }
    }
}
