/*
 * Ushort message codes for combat network calls, in two parallel ranges. RPC_ codes run 1001–1018
 * and Sync_ codes run 1501–1518. The Rpc_ names are aliases carrying exactly the RPC_ values. None
 * at 1000 sits below both ranges and above the InternalEvent codes, which stop at 217.
 */
using System;
using UnityEngine;
namespace Combat.Enum
{
    /// <summary>
    /// 兼容在线模式
    /// </summary>
    public enum InternalNet : ushort
    {
        None = 1000,

        RPC_Reborn = 1001,
        RPC_SelectWpon = 1002,
        RPC_Fire = 1003,
        RPC_DoDamage = 1004,
        RPC_ZombieSpeedUP = 1005,
        RPC_ReplaceEvent = 1006,
        RPC_OtherEvent = 1007,
        RPC_DamageNPC = 1008,
        RPC_UpperAnim = 1009,
        RPC_LowerAnim = 1010,
        RPC_PickupWpon = 1011,
        RPC_ThrowWpon = 1012,
        RPC_WriteSerializeView = 1013,
        RPC_Realtime = 1014,
        RPC_HandAnim = 1015,      
        RPC_SnipeState = 1016,      //狙击瞄镜状态
        RPC_FlashTime = 1017,       //同步角色瞎眼事件
        RPC_SlowWalk = 1018,

        /// <summary>
        /// Each Sync_ code is its RPC_ counterpart plus 500, e.g. RPC_Fire 1003 and Sync_Fire 1503.
        /// The ReadSerializeView/WriteSerializeView pair at 1013/1513 keeps the same offset despite
        /// different names.
        /// </summary>
        Sync_Reborn = 1501,
        Sync_SelectWpon = 1502,
        Sync_Fire = 1503,
        Sync_DoDamage = 1504,
        Sync_ZombieSpeedUP = 1505,
        Sync_ReplaceEvent = 1506,
        Sync_OtherEvent = 1507,
        Sync_DamageNPC = 1508,
        Sync_UpperAnim = 1509,
        Sync_LowerAnim = 1510,
        Sync_PickupWpon = 1511,
        Sync_ThrowWpon = 1512,
        Sync_ReadSerializeView = 1513,
        Sync_Realtime = 1514,
        Sync_HandAnim = 1515,     
        Sync_SnipeState = 1516,
        Sync_FlashTime = 1517,
        Sync_SlowWalk = 1518,
        /// <summary>
        /// Aliases share values, so switching on both RPC_X and Rpc_X in one switch will not
        /// compile. ToString on such a value may return either name.
        /// </summary>
        Rpc_Reborn = RPC_Reborn,
        Rpc_SelectWpon = RPC_SelectWpon,
        Rpc_Fire = RPC_Fire,
        Rpc_DoDamage = RPC_DoDamage,
        Rpc_ZombieSpeedUP = RPC_ZombieSpeedUP,
        Rpc_ReplaceEvent = RPC_ReplaceEvent,
        Rpc_OtherEvent = RPC_OtherEvent,
        Rpc_DamageNPC = RPC_DamageNPC,
        Rpc_UpperAnim = RPC_UpperAnim,
        Rpc_LowerAnim = RPC_LowerAnim,
        Rpc_PickupWpon = RPC_PickupWpon,
        Rpc_ThrowWpon = RPC_ThrowWpon,
        Rpc_HandAnim = RPC_HandAnim,
        Rpc_SnipeState = RPC_SnipeState,
        Rpc_FlashTime = RPC_FlashTime,
        Rpc_SlowWalk = RPC_SlowWalk,
        /// <summary>
        /// This alias differs in name: RPC_Realtime is reached as Rpc_RealtimeSynchronization,
        /// value 1014.
        /// </summary>
        Rpc_RealtimeSynchronization = RPC_Realtime,
    }
}
