using UnityEngine;

namespace Combat
{
    /// <summary>
    /// 实时同步接口
    /// </summary>
    public interface IPhotonSync
    {
        /// <summary>
        /// 实时同步 写操作
        /// </summary>
        /// <param name="stream"></param>
        void OnRealtimeSynchronizationWirte(Controller.CombatStream stream);

        /// <summary>
        /// 实时同步 读操作
        /// </summary>
        /// <param name="stream"></param>
        void OnRealtimeSynchronizationRead(Controller.CombatStream stream);
    }
}
