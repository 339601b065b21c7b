using UnityEngine;
using Fighting;
namespace Interface.Fight
{
    /// <summary>
    /// 武器开枪行为
    /// </summary>
    public interface IFire
    {
        /// <summary>
        /// The manager is injected through this settable property.
        /// </summary>
        FightWeaponManager fwm { get; set; }
        /// <summary>
        /// 检查能否开枪
        /// </summary>
        /// <param name="fireRay"></param>
        /// <param name="wpon"></param>
        /// <returns></returns>
        bool OnFireReady(FireRay fireRay,FightWeaponScript wpon);
        /// <summary>
        /// 开火
        /// </summary>
        /// <param name="collider"></param>
        /// <param name="data"></param>
        void OnFire(Collider[] collider, object[] data);
        /// <summary>
        /// 开枪中
        /// </summary>
        void OnFireLoop();
        /// <summary>
        /// 完成开火
        /// </summary>
        void OnFireFinish();
    }
}
