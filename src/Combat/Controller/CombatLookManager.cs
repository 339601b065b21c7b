/*
 * Routes camera look control to a first-person or third-person look object according to the
 * control mode. Init takes the two looks from the callback or creates the defaults, and
 * initializes only the one for the starting mode. ChangeCtrlMode initializes the active look,
 * clears the other, and subscribes to Lean Touch finger events only for first person; those finger
 * callbacks, like OnUpdate, forward to the look for the current mode. Clear unsubscribes and
 * clears both looks.
 */
using Combat.Enum;
using Combat.Controller.Look;
using Lean.Touch;

namespace Combat.Controller
{
    /// <summary>
    /// 视角控制
    /// </summary>
    public class CombatLookManager : BasicCombatManager<CombatBasicLook, CombatBasicLook>
    {
        CombatBasicLook _first;
        CombatBasicLook _third;
        public override bool pause
        {
            // Reports the pause state of the active view only; any mode other than First,
            // including Close, reads the third-person look. A missing look counts as not paused.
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
            // Sets both looks, so switching views keeps the same pause state.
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

        public override void Init(EventNotifyBase<ushort> notify, Callback<CombatBasicLook, CombatBasicLook> callback, CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            // When a callback is given it is called with the current pair and the defaults are not
            // created. Touch input is not subscribed here; that happens only through
            // ChangeCtrlMode.
            if (callback != null)
            {
                callback(_first, _third);
            }
            else
            {
                _first = new CombatFirstLook();
                _third = new CombatThirdLook();
            }

            if (_ctrlMode == CtrlMode.First)
            {
                if (_first != null)
                {
                    _first.Init(_notify);
                }
            }
            else if (_ctrlMode == CtrlMode.Third)
            {
                if (_third != null)
                {
                    _third.Init(_notify);
                }
            }
        }

        /// <summary>
        /// Unsubscribes touch input before clearing the looks, so no finger callback reaches a
        /// cleared look.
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

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            base.ChangeCtrlMode(mode);
            // The checks read _ctrlMode after the base call rather than the mode argument.
            if (_ctrlMode == CtrlMode.First)
            {
                // Only first person listens to touch input for looking; Third and Close both
                // unsubscribe.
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
            else if (_ctrlMode == CtrlMode.Third)
            {
                RemoveTouchEvent();
                if (_first != null)
                {
                    _first.Clear();
                }

                if (_third != null)
                {
                    _third.Init(_notify);
                }
            }
            else if (_ctrlMode == CtrlMode.Close)
            {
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
        }

        protected void OnBegan(LeanFinger finger)
        {
            // Close already matches neither branch below; the early return makes that explicit for
            // every finger callback.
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

        /// <summary>
        /// Removing first keeps each handler subscribed once: calling this twice leaves one OnBegan
        /// on OnFingerDown, not two, because removing a handler that is not attached does nothing.
        /// </summary>
        public void AddTouchEvent()
        {
            RemoveTouchEvent();
            LeanTouch.OnFingerDown += OnBegan;
            // OnFingerSet fires every frame a finger stays on the screen, which the look receives
            // as movement.
            LeanTouch.OnFingerSet += OnMoved;
            LeanTouch.OnFingerUp += OnEnded;
        }

        public void RemoveTouchEvent()
        {
            LeanTouch.OnFingerDown -= OnBegan;
            LeanTouch.OnFingerSet -= OnMoved;
            LeanTouch.OnFingerUp -= OnEnded;
        }
        
    }
}
