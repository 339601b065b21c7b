/*
 * Abstract base that holds the event notifier and control mode shared by combat managers. Init
 * records the mode and the notifier, ChangeCtrlMode updates the mode later, and subclasses supply
 * pause.
 */
using UnityEngine;

namespace Combat.Controller
{
    public abstract class BasicCombatManager<T, U> : ICombatInternalNotify
    {
        protected EventNotifyBase<ushort> _notify;

        public abstract bool pause { get; set; }

        /// <summary>
        /// Stays in first-person mode until Init or ChangeCtrlMode sets another mode.
        /// </summary>
        protected Combat.Enum.CtrlMode _ctrlMode = Combat.Enum.CtrlMode.First;
        protected BasicCombatManager() { }

        public EventNotifyBase<ushort> notify
        {
            get { return _notify; }
        }

        public virtual void Init(EventNotifyBase<ushort> notify, Callback<T, U> callback, Combat.Enum.CtrlMode mode)
        {
            _ctrlMode = mode;
            _notify = notify;
            if (_notify != null)
            {
            }
        }

        public virtual void Clear()
        {
            if (_notify != null)
            {
            }
        }

        public virtual void ChangeCtrlMode(Combat.Enum.CtrlMode mode)
        {
            _ctrlMode = mode;
        }
    }
}
