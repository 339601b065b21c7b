/*
 * Base of the weapon logic hierarchy. It offers virtual hooks for holstering, reloading, showing,
 * firing, secondary fire, kicking, form change and animation callbacks, all empty by default, so
 * subclasses override only the actions they support.
 */
using UnityEngine;
using Combat.Data;
using Combat.Game;
using System;
using static Combat.Data.CombatForm;

namespace Combat.Controller.Logic
{
    public abstract class CombatGunBehaviour : CombatObjectInit
    {
        protected CombatGunBehaviour() { }

        /// <summary>
        /// The default accepts every state; subclasses can narrow it.
        /// </summary>
        public virtual bool IsCanExecuteByState(object state)
        {
            return true;
        }

        /// <summary>
        /// 收枪
        /// </summary>
        protected virtual void TakIn()
        {
        }

        /// <summary>
        /// 装弹
        /// </summary>
        protected virtual void Reload()
        {
        }

        protected virtual void Show()
        {
        }

        /// <summary>
        /// 射击
        /// </summary>
        protected virtual void Fire(bool press)
        {
            
        }

        /// <summary>
        /// 第二射击
        /// </summary>
        protected virtual void Fire2(bool press)
        {

        }

        protected virtual void KickLeg(bool press)
        {

        }

        protected virtual void ToForm(EquipformType form)
        {
            
        }

        /// <summary>
        /// The default passes the finished state back unchanged. CombatGunLogicBasic registers this
        /// as a value-returning handler for ANIMATOR_ON_STATE_END.
        /// </summary>
        public virtual Enum.AnimState OnAnimationClipPlayEnded(Enum.AnimState state)
        {
            return state;
        }

        public virtual void OnAnimationClipPlayCenter(Enum.AnimStateCenter state)
        {

        }
    }
}
