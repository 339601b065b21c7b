/*
 * Keeps the gun logic for the weapon form in hand and drives it each frame according to the
 * control mode. InitGunLoigc looks up or creates an EquipLogic cached per form id, clears the
 * previous one, and initializes its first- or third-person gun logic with the recoil and look
 * parameters. OnUpdate and IsCanExecuteByState then forward to whichever half matches _ctrlMode,
 * and the pause flag is pushed into the current logic. ChangeCtrlMode rebuilds the current logic
 * for the new mode, fetching recoil and look through the notifier, or drops the whole cache on
 * Close.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Controller
{
    using Combat.Enum;
    using Combat.Data;
    using Combat.Game;
    using Combat.Controller.Logic;
    /// <summary>
    /// 战斗逻辑控制器
    /// </summary>
    public class CombatLogicManager : BasicCombatManager<CombatLogicManager.EquipLogic, CombatLogicManager.EquipLogic>
    {
        /// <summary>
        /// Own copy of the pause state; the getter returns this even when no logic is loaded.
        /// </summary>
        bool _pause = false;
        EquipLogic _curLogic;
        public EquipLogic current
        {
            get
            {
                return _curLogic;
            }
        }
        /// <summary>
        /// EquipLogic cache keyed by form.form.id, created in Init and emptied only when the mode
        /// changes to Close.
        /// </summary>
        private Dictionary<int, EquipLogic> _dic;


        /// <summary>
        /// Pairs a weapon form with its first- and third-person gun logic; only one half is active
        /// at a time.
        /// </summary>
        public class EquipLogic
        {
            private CtrlMode _mode;
            public CombatForm form;
            /// <summary>
            /// 第一人称使用
            /// </summary>
            public CombatGunLogicBasic frist;
            /// <summary>
            /// 第三人称使用
            /// </summary>
            public CombatGunLogicBasic third;

            public EquipLogic() { }

            public EquipLogic(CombatForm form)
            {
                this.form = form;
            }

            /// <summary>
            /// Activating one view clears the other. The first-person logic is built lazily from
            /// the logic type of the form's first unit, so form.units must hold at least one entry;
            /// the third-person logic is never built here and runs only if it was already assigned.
            /// </summary>
            public void Init(EventNotifyBase<ushort> notify, CtrlMode mode, Recoil recoil, LookParameter look,bool changeForm)
            {
                _mode = mode;
                if (mode == global::Combat.Enum.CtrlMode.First)
                {
                    if (frist == null)
                    {
                        frist = CombatLogicFactory.SelectFirst(form.units[0].perf.logictype);
                    }

                    if (frist != null)
                    {
                        frist.Init(notify, form.units, recoil, look, changeForm);
                    }

                    if (third != null)
                    {
                        third.Clear();
                    }
                }
                else
                {
                    if (frist != null)
                    {
                        frist.Clear();
                    }

                    if (third != null)
                    {
                        third.Init(notify, form.units, recoil, look, changeForm);
                    }
                }
            }

            public void Clear()
            {
                if (frist != null)
                {
                    frist.Clear();
                }

                if (third != null)
                {
                    third.Clear();
                }
            }

            /// <summary>
            /// Unlike Clear, also drops both logic objects, so the next first-person Init asks the
            /// factory for a fresh one.
            /// </summary>
            public void Close()
            {
                Clear();
                frist = null;
                third = null;
            }
        }

        public override bool pause
        {
            get
            {
                return _pause;
            }
            // The value reaches only the logic that is current at this moment; a logic selected
            // later through InitGunLoigc does not receive it from this setter.
            set
            {
                if (_curLogic != null)
                {
                    if (_curLogic.frist != null) {
                        _curLogic.frist.pause = value;
                    }

                    if (_curLogic.third != null) {
                        _curLogic.third.pause = value;
                    }
                }

                _pause = value;
            }
        }
        /// <param name="notify"></param>
        /// <param name="callback"></param>
        /// <param name="mode"></param>
        public override void Init(EventNotifyBase<ushort> notify, Callback<EquipLogic, EquipLogic> callback, global::Combat.Enum.CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            // A new cache on each Init, so logic from an earlier session is not reused.
            _dic = new Dictionary<int, EquipLogic>();
        }

        public override void Clear()
        {
            base.Clear();
        }


        /// <summary>
        /// 初始化枪械逻辑
        /// </summary>
        public virtual void InitGunLoigc(FightRunData wpon, Recoil recoil,LookParameter look, bool changeForm = false)
        {
            InitGunLoigc(wpon.curForm, recoil, look, changeForm);
        }

        /// <summary>
        /// 初始化枪械逻辑
        /// </summary>
        /// <param name="form"></param>
        public virtual void InitGunLoigc(CombatForm form, Recoil recoil,LookParameter look, bool changeForm)
        {
            if (form == null)
            {
                return;
            }

            if (_curLogic != null)
            {
                _curLogic.Clear();
            }

            InitLogicUnit(ref _curLogic, form, EquipperformanceType.Primary);

            if (_curLogic != null)
            {
                _curLogic.Init(_notify, _ctrlMode, recoil, look, changeForm);
            }
        }


        /// <summary>
        /// 主动刷新
        /// </summary>
        public virtual void OnUpdate(CombatMotorState state)
        {
            // While paused no gun logic advances; in Close mode neither branch matches, so nothing
            // runs either.
            if (pause) {
                return;
            }

            if (_curLogic != null)
            {
                if (_ctrlMode == CtrlMode.First)
                {
                    if (_curLogic.frist != null)
                    {
                        _curLogic.frist.OnUpdate(state);
                    }
                }
                else if (_ctrlMode == CtrlMode.Third && _curLogic.third != null)
                {
                    _curLogic.third.OnUpdate(state);
                }
            }
        }

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            base.ChangeCtrlMode(mode);
            // After Close the cache is empty, so the next InitGunLoigc creates a new EquipLogic
            // even for a form seen before; _curLogic still points at the closed one until then.
            if (mode == CtrlMode.Close)
            {
                _dic.Clear();

                if (_curLogic != null)
                {
                    _curLogic.Close();
                }
            }
            else
            {
                    // Recoil and look settings are queried from the notifier, so the rebuilt logic
                    // uses current values rather than the ones passed at the last InitGunLoigc.
                    Recoil recoil = _notify.broadcastFun<Recoil>((ushort)CombatLogicEvent.ReCoil);
                    LookParameter look = _notify.broadcastFun<LookParameter>((ushort)CombatLookEvent.Parameter);

                    if (_curLogic != null)
                    {
                        InitGunLoigc(_curLogic.form, recoil, look, false);
                    }
            }
        }

        /// <summary>
        /// 是否能执行该逻辑
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public virtual bool IsCanExecuteByState(object state)
        {
            if (_curLogic != null)
            {
                if (_ctrlMode == CtrlMode.First && _curLogic.frist != null)
                {
                    return _curLogic.frist.IsCanExecuteByState(state);
                }
                else if (_ctrlMode == CtrlMode.Third && _curLogic.third != null)
                {
                    return _curLogic.third.IsCanExecuteByState(state);
                }
            }
            // With no logic, no logic for the active view, or Close mode, the state is allowed.
            return true;
        }

        protected virtual void ChangeToForm(EquipformType form)
        {

        }

        /// <summary>
        /// Looks up the EquipLogic for the form's id, adding one on first sight, and writes it into
        /// the ref. The form reference is refreshed on every call, so a cached entry follows the
        /// newest CombatForm with that id. The type argument is not read here.
        /// </summary>
        protected void InitLogicUnit(ref EquipLogic logic, CombatForm form, EquipperformanceType type)
        {
            if (form == null)
            {
                return;
            }

            if (form != null)
            {
                if (!_dic.ContainsKey(form.form.id))
                {
                    _dic.Add(form.form.id, new EquipLogic(form));
                }

                logic = _dic[form.form.id];
                logic.form = form;
            }
        }

      
    }    
}
