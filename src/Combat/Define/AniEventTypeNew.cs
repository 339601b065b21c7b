namespace Combat.Define
{
    /// <summary>
    /// Animation events on the controller notifier, read through Combat.Define.AniEventTypeNew.*;
    /// the numbers are the matching Combat.Enum.InternalEvent entries.
    /// </summary>
    public enum AniEventTypeNew : ushort
    {
        FireOut = (ushort)Combat.Enum.InternalEvent.CTRL_ANIM_FireOut,
    }
}
