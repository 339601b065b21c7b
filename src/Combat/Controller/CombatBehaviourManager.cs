/*
 * Holds the first- and third-person behaviours of one FightController and forwards per-frame
 * updates to the one that matches the control mode. Mode switches are coordinated in
 * ChangeCtrlMode, which initialises one behaviour, clears the other, and passes the mode on to the
 * controller's skin, skill, animation, look, move and logic managers. When viewType is First, the
 * requested mode is replaced for most of those managers.
 */
using Combat.Controller.Behaviour;
using Combat.Data;
using Combat.Enum;
using UnityEngine;

namespace Combat.Controller
{
    public class CombatBehaviourManager : BasicCombatManager<CombatBehaviourBasic, CombatBehaviourBasic>
    {
        private JudgePlayer judge
        {
            get { return JudgePlayer.Inst; }
        }

        private bool _pause;
        private FightController _ctrl;
        private CombatBehaviourFirst _first;
        private CombatBehaviourBasic _third;
        public ViewerType viewType;
        public override bool pause
        {
            get { return _pause; }
            set { _pause = value; }
        }

        /// <summary>
        /// Third returns the third-person behaviour; every other mode, None included, returns the
        /// first-person one.
        /// </summary>
        public CombatBehaviourBasic current
        {
            get 
            {
                if (_ctrlMode == CtrlMode.Third)
                {
                    return _third;
                }
                return _first; 
            }
        }
        public CombatBehaviourManager(FightController ctrl)
        {
            _ctrl = ctrl;
        }

        public override void Init(EventNotifyBase<ushort> notify, Callback<CombatBehaviourBasic, CombatBehaviourBasic> callback, CtrlMode mode)
        {
            base.Init(notify, callback, mode);
            // Both behaviours are created here but not initialised; each one's Init runs when
            // ChangeCtrlMode selects it.
            _first = new CombatBehaviourFirst(notify, _ctrl);
            _third = new CombatBehaviourThird(notify, _ctrl);
        }

        public override void Clear()
        {
            base.Clear();
            _first.Clear();
            _third.Clear();
        }

        ///
        /// 更新当前角色状态
        /// 

        public virtual void OnUpate()
        {
            // A paused manager, or a missing behaviour, skips the frame.
            if (_pause || current == null)
            {
                return;
            }
            current.OnUpdate();
        }

        public virtual void LateUpdate()
        {
            if (_pause || current == null)
            {
                return;
            }
            current.LateUpdate();
        }

        private RaycastHit hit;

        ///
        /// 切换控制方式
        /// 

        public override void ChangeCtrlMode(CtrlMode mode)
        {
            // Outside first-person viewing, the requested mode goes unchanged to the behaviours
            // and to every sub-manager.
            if (viewType != ViewerType.First)
            {
                base.ChangeCtrlMode(mode);
                if (mode == CtrlMode.Third && _ctrlMode == CtrlMode.First)
                {
                    _ctrl.logicMgr.current.Clear();
                }
                if (mode == CtrlMode.First)
                {
                    _first.Init();
                    _third.Clear();
                }
                else
                {
                    _first.Clear();
                    _third.Init();
                }
                // The skin manager is switched only once the controller reports IsInit.
                if(_ctrl.IsInit)
                {
                    _ctrl.skinMgr.ChangeCtrlMode(mode);
                }
                
                _ctrl.skillManager.ChangeCtrlMode(mode);
                _ctrl.animCtrl.ChangeCtrlMode(mode);
                _ctrl.lookMgr.ChangeCtrlMode(mode);
                _ctrl.moveMgr.ChangeCtrlMode(mode);
                _ctrl.logicMgr.ChangeCtrlMode(mode);
            }
            else
            {
                // While spectated in first person, the behaviour stays Third (the watched
                // player is driven by its sync), whatever mode was requested.
                _ctrlMode = CtrlMode.Third;

                // 由于mode切换成功了，所以这里保持第三人称模组的表现
                _third.Init();
                _first.Clear();
                // The third behaviour still records the requested mode, so its weapon loading uses
                // the matching skin set.
                _third.ChangeCtrlMode(mode);
                if (_ctrl.IsInit)
                {
                    _ctrl.skinMgr.ChangeCtrlMode(mode);
                }
                _ctrl.animCtrl.ChangeCtrlMode(mode);
                // Look, move and skill control are set to None and logic runs as First, while
                // animation and skin follow the requested mode.
                _ctrl.lookMgr.ChangeCtrlMode(CtrlMode.None);
                _ctrl.moveMgr.ChangeCtrlMode(CtrlMode.None);
                _ctrl.logicMgr.ChangeCtrlMode(CtrlMode.First);
                _ctrl.skillManager.ChangeCtrlMode(CtrlMode.None);
            }
        }

    }
}
