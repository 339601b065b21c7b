/*
 * Shared weapon logic core. It holds the weapon's form units, recoil and look parameters, and a
 * type index that selects the active unit between the primary and append forms. Init runs once
 * until Clear, wiring the model event channel to the fire, reload, show, kick and animation hooks.
 * Clear removes the same handlers and drops its references so Init can run again. Cartridge counts
 * are copied between the two units whenever the active form changes, so both forms share one
 * ammunition state.
 */
using UnityEngine;
using Combat.Data;
using Combat.Game;
using static Combat.Data.CombatForm;
using Combat.SkinMgr.Model;
using Combat.Controller.Logic;
using Combat.Enum;

namespace Combat.Controller.Logic
{
    public abstract class CombatGunLogicBasic : CombatGunBehaviour
    {
        #region Field
        protected int InstanceID;
        /// <summary>
        /// Indexed by EquipperformanceType: Primary selects the main unit and Append the alternate
        /// form.
        /// </summary>
        protected CombatFormUnit[] _units;
        protected EventNotifyBase<ushort> _notify;

        protected Recoil _recoil;
        protected LookParameter _look;
        protected RotateParameter _rotate;

        protected float _nextFireTime;
        protected float _cdTime;

        protected float kickupBack;
        protected float kickupBackDefault;

        protected CombatMotorState _motorState;
        protected EquipperformanceType type;
        protected float _afterFireTime;
        protected float _decreaseShotsFired = 0.3f;
        #endregion

        #region Property
        protected CombatFormUnit primary
        {
            get
            {
                return _units[(int)EquipperformanceType.Primary];
            }
        }

        protected CombatFormUnit sub
        {
            get
            {
                // Returns null for a missing or single-unit array, so callers can test for an
                // alternate form without an index error.
                if (_units == null)
                {
                    return null;
                }
                if (_units.Length <= 1)
                {
                    return null;
                }
                return _units[(int)EquipperformanceType.Append];
            }
        }
        protected CombatFormUnit cur
        {
            get
            {
                // Follows type, which Init sets to Primary and ChangeAttr flips.
                return _units[(int)type];
            }
        }

        public virtual bool pause { get; set; }

        public CombatFormUnit Cur
        {
            get
            {
                return cur;
            }
        }

        public LookParameter Look
        {
            get
            {
                return _look;
            }
            set
            {
                _look = value;
            }
        }

        protected CombatGunLogicBasic() : base() { }
        #endregion

        public virtual void Init(
            EventNotifyBase<ushort> notify,
            CombatFormUnit[] units,
            Recoil recoil,
            LookParameter look,
            bool changeForm
            )
        {
            // pause is cleared on every call, even when the early return below skips the rest; the
            // inherited _isInit flag guards the one-time setup.
            this.pause = false;
            if (this._isInit)
            {
                return;
            }
            this._isInit = true;

            InstanceID = UUID.RandomID();
            type = EquipperformanceType.Primary;
            _units = units;
            // Null look or recoil arguments leave those fields as they were.
            if (look != null)
            {
                _look = look;
            }
            if (recoil != null)
            {
                _recoil = recoil;
                _rotate = _recoil.rotate;
            }
            if (notify != null)
            {
                _notify = notify;
                _notify.add<bool>((ushort)ModelEvent.FIRE, Fire);
                _notify.add<bool>((ushort)ModelEvent.FIRE2, Fire2);
                _notify.add<bool>((ushort)ModelEvent.KICK_LEG, KickLeg);
                _notify.add((ushort)ModelEvent.SHOW, Show);
                _notify.add((ushort)ModelEvent.RELOAD, Reload);
                // Registered as a function so the sender receives the AnimState that
                // OnAnimationClipPlayEnded returns.
                _notify.addFun<AnimState, AnimState>((ushort)ModelEvent.ANIMATOR_ON_STATE_END, OnAnimationClipPlayEnded);
                _notify.add<AnimStateCenter>((ushort)ModelEvent.ANIMATOR_ON_STATE_CENTER, OnAnimationClipPlayCenter);
                _notify.add<Animator>((ushort)ModelEvent.ANIMATION_INIT_COMPELET, OnAnimatorInitCompelet);
            }

        }

        public virtual bool OnWaitFire(CombatFormUnit unit)
        {
            return false;
        }

        public virtual void OnFireStart()
        {

        }

        public void ChangeAttr()
        {
            // Copies the active unit's cartridge and leaveCartridge into the other unit before
            // switching, so toggling keeps the ammo counts. sub must exist, as it is used here
            // without a null test.
            if (cur == primary)
            {
                sub.dyn.cartridge = primary.dyn.cartridge;
                sub.dyn.leaveCartridge = primary.dyn.leaveCartridge;
                type = EquipperformanceType.Append;
            }else
            {
                primary.dyn.cartridge = sub.dyn.cartridge;
                primary.dyn.leaveCartridge = sub.dyn.leaveCartridge;
                type = EquipperformanceType.Primary;
            }
        }

        public void SetNextFireTime(float time)
        {
            _nextFireTime = time;
        }

        public virtual void Clear()
        {
            if (_notify != null)
            {
                _notify.release<bool>((ushort)ModelEvent.FIRE, Fire);
                _notify.release<bool>((ushort)ModelEvent.FIRE2, Fire2);
                _notify.release<bool>((ushort)ModelEvent.KICK_LEG, KickLeg);
                _notify.release((ushort)ModelEvent.SHOW, Show);
                _notify.release((ushort)ModelEvent.RELOAD, Reload);
                _notify.releaseFun<AnimState, AnimState>((ushort)ModelEvent.ANIMATOR_ON_STATE_END, OnAnimationClipPlayEnded);
                _notify.release<AnimStateCenter>((ushort)ModelEvent.ANIMATOR_ON_STATE_CENTER, OnAnimationClipPlayCenter);
                _notify.release<Animator>((ushort)ModelEvent.ANIMATION_INIT_COMPELET, OnAnimatorInitCompelet);
            }
            // Because _notify is nulled after the release, a second Clear skips the release block.
            _notify = null;
            _units = null;
            _look = null;
            _recoil = null;
            _rotate = null;
            _isInit = false;
        }

        public virtual void OnAnimatorInitCompelet(Animator anim)
        {

        }

        public virtual void OnResume()
        {
            // Deploy runs only once real time has passed _afterFireTime.
            if (Time.realtimeSinceStartup > _afterFireTime)
            {
                Deploy();
            }
        }

        public virtual void Deploy()
        {
            // Requires _recoil, which is set only when Init received a non-null recoil.
            _recoil.shotCount = 0;
            _recoil.kickUp = 0;
            _recoil.kickLateral = 0;
            _recoil.stability = 0.2f;
        }

        public virtual void OnUpdate(CombatMotorState state)
        {
        }

        protected virtual void SyncEquipperformance()
        {
            // The same copy as ChangeAttr but without changing type: ammo flows from the active
            // unit into the other, and nothing happens without a sub unit.
            if (type == EquipperformanceType.Primary)
            {
                if (sub != null)
                {
                    sub.dyn.cartridge = primary.dyn.cartridge;
                    sub.dyn.leaveCartridge = primary.dyn.leaveCartridge;
                }
            }
            else
            {
                if (sub != null)
                {
                    primary.dyn.cartridge = sub.dyn.cartridge;
                    primary.dyn.leaveCartridge = sub.dyn.leaveCartridge;
                }
            }
        }

        protected void RefreshFightRunData()
        {
            // Uses the global EventNotify rather than this weapon's _notify, so equipment
            // listeners outside the weapon refresh.
            EventNotify.Broadcastmsg((ushort)GameEvent.UPDATA_EQUIP);
        }

    }
}
