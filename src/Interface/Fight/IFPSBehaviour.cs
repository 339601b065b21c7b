using System.Collections.Generic;
using Interface.Fight;

namespace Interface.Fight
{
    /// <summary>
    /// The callers identify the player by userid or akterId.
    /// </summary>
    public interface IFPSBehaviour
    {
        /// <summary>
        /// 角色捡起武器
        /// </summary>
        void FPS_PickUpWeapon(int userid, object[] data);
        /// <summary>
        /// 角色切换武器
        /// </summary>
        void FPS_TransitionWeapon(int serverid, FightTeam team);
        /// <summary>
        /// 初始化武器
        /// </summary>
        /// <param name="wponIDList"></param>
        void FPS_InitializeWponList(int userid, List<int> wponIDList, int defServerId);
        /// <summary>
        /// 角色开火
        /// </summary>
        void FPS_Fire(object[] data);
        /// <summary>
        /// 角色死亡
        /// </summary>
        void FPS_OnPlayerDie(int akterId);

    }
}
