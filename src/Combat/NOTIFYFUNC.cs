namespace Combat
{
    /// <summary>
    /// Getter keys on a controller's notify. BROADCAST_GETCAMERA is the LookParameter getter the
    /// FightController registers (InternalEvent.GetLookData, 3).
    /// </summary>
    public enum NOTIFYFUNC : ushort
    {
        BROADCAST_GETCAMERA = 3,
    }
}
