/*
 * Abstract base for a controller's combat behaviour. It keeps the event notifier it was
 * constructed with and declares what concrete behaviours implement: the lifecycle (Init, Clear,
 * Reborn, Die), weapon selection and pickup, the per-frame update and hand-animation sync. Shared
 * weapon and combat data are reached through the PlayerWponManager and CombatManager singletons
 * rather than stored fields.
 */
using System;
using UnityEngine;
using Combat.Controller.Look;
using Combat.Enum;
using Combat.Data;

namespace Combat.Controller.Behaviour
{
    public abstract class CombatBehaviourBasic : CombatObjectInit
    {
        protected EventNotifyBase<ushort> _notify;

        #region init

        /// <summary>
        /// Only the notifier is kept by this base.
        /// </summary>
        public CombatBehaviourBasic(EventNotifyBase<ushort> notify, MonoBehaviour mono)
        {
            _notify = notify;
        }

        public abstract void Init();
        public abstract void Clear();

        public abstract void Reborn(int skinID, object[] data, int[] wponpackge = null);

        public abstract void Die();

        public EventNotifyBase<ushort> notify
        {
            get { return _notify; }
        }

        #endregion
        #region battle

        public abstract void SelectWpon(int wponId, EquipformType formType = EquipformType.None);
        public abstract void SelectWpon(FightRunData wpon, EquipformType formType = EquipformType.None, bool changeForm = false);
        public abstract void SelectWpon(Equipcontainer equip, EquipformType formType = EquipformType.None);
        public abstract void SelectWponByNotify(Equipcontainer equip, EquipformType formType = EquipformType.None);

        public abstract void PickupWpon(int ordeID);
        public abstract void ThrowdownWpon(int wponID);
        public abstract void AddAndSelectWpon(FightRunData wpon);

        public virtual void CreateUav(object[] data)
        {
        }

        public virtual void ChangeCtrlMode(CtrlMode mode)
        {
        }

        public abstract void OnUpdate();

        public abstract void OnSnipeOpenClose(EFOVState state, int fov, int deapFov);

        public virtual void LateUpdate()
        {
        }

        /// <summary>
        /// Looks up the owner's weapon manager, then the weapon with that id held in hand; both
        /// lookups go through the singleton on each call.
        /// </summary>
        public virtual FightRunData GetCombatDataByID(int ownerID, int wponID)
        {
            return wponMgr.Get(ownerID).GetWeaponAtHand(wponID);
        }

        #endregion
        #region sync

        internal abstract void SyncHandAnim(Enum.AnimState animState);

        #endregion

        /// <summary>
        /// Resolved on every access, so it always follows whichever instance Inst currently
        /// returns.
        /// </summary>
        protected PlayerWponManager wponMgr
        {
            get { return PlayerWponManager.Inst; }
        }

        protected CombatManager mgr
        {
            get { return CombatManager.Inst; }
        }
    }
}
