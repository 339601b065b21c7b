/*
 * Routes skill control to a first-person or third-person skill object according to the control
 * mode. The controller passed to the constructor is handed to the default skill objects that Init
 * creates when no callback supplies them. Init and ChangeCtrlMode initialize the skill for the
 * active mode and clear the other; Close clears both, and OnUpdate ticks only the active one.
 * Unlike the look and move managers, it takes no touch input.
 */
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Skill;
using Combat.Data;

namespace Combat.Controller
{

    /// <summary>
    /// 技能控制
    /// </summary>
    public class CombatSkillManager : BasicCombatManager<CombatBasicSkill, CombatBasicSkill>
    {
        CombatBasicSkill _first;
        CombatBasicSkill _third;
        CtrlMode _mode;
        /// <summary>
        /// Used only to build the default skill objects in Init.
        /// </summary>
        private BasicController _ctrl;

        public CombatSkillManager(FightController ctrl)
        {
            _ctrl = ctrl;
        }

        public override bool pause
        {
            get
            {
                // Reports the active view only; any mode other than First reads the third-person
                // skill, and a missing skill counts as not paused.
                if (_ctrlMode == CtrlMode.First)
                {
                    return _first != null && _first.pause;
                }
                else
                {
                    return _third != null && _third.pause;
                }
            }
            // Both skills get the value, so a view switch keeps it.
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

        /// <summary>
        /// Read-only access to the notifier the base class holds.
        /// </summary>
        public EventNotifyBase<ushort> notify
        {
            get
            {
                return _notify;
            }
        }

        public override void Init(EventNotifyBase<ushort> notify, Callback<CombatBasicSkill, CombatBasicSkill> callback, CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            // A callback receives the current pair and replaces default creation. The starting
            // mode's skill is then initialized; in Close mode neither is.
            if (callback != null)
            {
                callback(_first, _third);
            }
            else
            {
                _first = new CombatSkillFirst(_ctrl);
                _third = new CombatSkillThird(_ctrl);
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
            // Reads _ctrlMode after the base call. Switching views re-initializes the newly active
            // skill, even when that view was already active.
            if (_ctrlMode == CtrlMode.First)
            {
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
    }
}
