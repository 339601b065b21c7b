namespace Combat
{
    /// <summary>
    /// Keys broadcast on a controller's notify by the weapon logics. GetReticle is the key the
    /// FightController answers (PhotonMessageID.GetMReticle, InternalEvent.GetReticle).
    /// </summary>
    public class CustomBroadcastConst
    {
        public const ushort GetReticle = (ushort)Combat.Enum.InternalEvent.GetReticle;
        public const ushort ResetUavParam = 41201;
    }
}
