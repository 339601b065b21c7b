/*
 * Sync message ids stored as ushort. Every value is read from InternalNet rather than written out,
 * so a renumbering there carries over here without edits.
 */
namespace Combat.Enum
{
    /// <summary>
    /// Sync notifications; each value is the matching InternalNet Sync_ value (RPC value plus 500).
    /// </summary>
    public enum SyncType : ushort
    {
        /// <summary>
        /// A cast of a constant to ushort is checked when the code is compiled, so an InternalNet
        /// value below 0 or above 65535 stops the build instead of wrapping.
        /// </summary>
        DoDamage = (ushort)InternalNet.Sync_DoDamage,
        ReplaceEvent = (ushort)InternalNet.Sync_ReplaceEvent,
        OtherEvent = (ushort)InternalNet.Sync_OtherEvent,
        HandAnim = (ushort)InternalNet.Sync_HandAnim,
        FlashTime = (ushort)InternalNet.Sync_FlashTime,
        RealtimeSync = (ushort)InternalNet.Sync_Realtime,
        Reborn = (ushort)InternalNet.Sync_Reborn,
        SelectWpon = (ushort)InternalNet.Sync_SelectWpon,
        PickupWpon = (ushort)InternalNet.Sync_PickupWpon,
        ThrowWpon = (ushort)InternalNet.Sync_ThrowWpon,
        Fire = (ushort)InternalNet.Sync_Fire,
        SinpeState = (ushort)InternalNet.Sync_SnipeState,
        ZombieSpeedUP = (ushort)InternalNet.Sync_ZombieSpeedUP,
        UpperAnim = (ushort)InternalNet.Sync_UpperAnim,
        LowerAnim = (ushort)InternalNet.Sync_LowerAnim,
        SlowWalk = (ushort)InternalNet.Sync_SlowWalk,
        DamageNPC = (ushort)InternalNet.Sync_DamageNPC,
        SerializeView = (ushort)InternalNet.Sync_ReadSerializeView,
    }
}
