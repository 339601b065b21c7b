namespace Combat.Define
{
    /// <summary>
    /// Special animation events on the controller notifier, read through Combat.Define.SpecAniEvent.*;
    /// the numbers are the matching Combat.Enum.InternalEvent entries.
    /// </summary>
    public enum SpecAniEvent : ushort
    {
        Play_IdleEffect = (ushort)Combat.Enum.InternalEvent.Play_IdleEffect,
    }
}
