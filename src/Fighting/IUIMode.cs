/*
 * Fight UI contract for firing, reloading, switching, throwing and picking up weapons, plus reborn
 * and death notifications.
 */
using Combat;
using UIFight;
using UnityEngine;

namespace Fighting
{
    /// <summary>
    /// 战斗UI接口
    /// </summary>
    public interface IUIMode
    {
        void Fire(bool press);
        void ReLoading();
        void TransitionWeapon(int wponSoft);
        void CloseMirrorForce();
        void ThrowWeapon(int serverid);
        void PickUpWeapon();
        void Reborn();
        void Die();
    }
}
