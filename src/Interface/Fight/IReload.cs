using UnityEngine;
using Fighting;
namespace Interface.Fight
{
    /// <summary>
    /// 武器重装行为
    /// </summary>
    public interface IReload
    {
        /// <summary>
        /// 武器重装
        /// </summary>
        void onReload(FightWeaponScript script);
        /// <summary>
        /// 武器重装中
        /// </summary>
        bool onReloadLoop(FightWeaponScript script);
        /// <summary>
        /// 结束重装状态
        /// </summary>
        void onReloadFinish(FightWeaponScript script);
    }
}
