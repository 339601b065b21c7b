namespace Combat.Enum
{
    /// <summary>
    /// Sync notifications; each value is the matching InternalNet Sync_ value (RPC value plus 500).
    /// </summary>
    public enum SyncType : ushort
    {
        DoDamage = 1504,
        ReplaceEvent = 1506,
        OtherEvent = 1507,
        HandAnim = 1515,
        FlashTime = 1517,
        RealtimeSync = 1514,
        Reborn = 1501,
        SelectWpon = 1502,
        PickupWpon = 1511,
        ThrowWpon = 1512,
        Fire = 1503,
        SinpeState = 1516,
        ZombieSpeedUP = 1505,
        UpperAnim = 1509,
        LowerAnim = 1510,
        SlowWalk = 1518,
        DamageNPC = 1508,
        SerializeView = 1513,
    }
}
