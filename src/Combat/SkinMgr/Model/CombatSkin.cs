/*
 * Base for person and weapon skin components. It holds the renderer, its bone chain, the muzzle
 * points and the material instance mt, which it destroys when the component is destroyed.
 * ClearAnimCallback drops the three animation callbacks inherited from AnimCallback.
 */
using UnityEngine;
using Combat.Enum;
using ExitGames.Client.Photon;
using Fighting;
using Combat.Controller.AnimatorStateMachine;

namespace Combat.SkinMgr.Model
{
    public abstract class CombatSkin : AnimCallback
    {
        [System.NonSerialized]
        public Material mt;
        /// <summary>
        /// 蒙皮
        /// </summary>
        public Renderer sm;
        /// <summary>
        /// 蒙皮根骨骼
        /// </summary>
        public Transform rootBone;
        /// <summary>
        /// 蒙皮骨骼链
        /// </summary>
        public Transform[] bones;

        /// <summary>
        /// 枪火口坐标 右手
        /// </summary>
        public Transform firePoint;

        /// <summary>
        /// 枪火口坐标 左手
        /// </summary>
        public Transform firePointLeft;

        public WeaponEffectBasic effectManager;

        public abstract void Undo();

        /// <summary>
        /// 清除资源释放
        /// </summary>
        public virtual void ClearAnimCallback()
        {
            // LoadPerson calls this on the model it switches away from.
            if (onPlayBegan != null)
            {
                onPlayBegan = null;
            }
            if (onPlayCenter != null)
            {
                onPlayCenter = null;
            }
            if (onPlayEnded != null)
            {
                onPlayEnded = null;
            }
        }

        protected virtual void OnDestroy()
        {
            Destroy(mt);
        }
        /// <summary>
        /// Destroys a passed-in material only when it is not the held mt.
        /// </summary>
        protected virtual void OnDestroy(Material mt)
        {
            if (this.mt != mt)
            {
                Destroy(mt);
            }
        }

    }
}
