namespace Combat
{
    /// <summary>
    /// Keys the submachine-gun logics broadcast on a controller's notify and on EventNotify; the
    /// animation ones are the controller's CTRL_ANIM_ events the first-person animator machine hears.
    /// </summary>
    public class CustomActionConst
    {
        public const ushort GetCombatSkin = 24;
        public const ushort BattleResetFov = 41402;
        public const ushort CleanBattleMessage = 41403;
        public const ushort TakeIn = (ushort)Combat.Enum.InternalEvent.CTRL_ANIM_TakeIn;
        public const ushort Reload = (ushort)Combat.Enum.InternalEvent.CTRL_ANIM_Reload;
        public const ushort Show = (ushort)Combat.Enum.InternalEvent.CTRL_ANIM_Show;
        public const ushort PaoJvUpdate = EventNotifyType.RefreshFightRunData;
        public const ushort FireStart = (ushort)Combat.Enum.InternalEvent.CTRL_ANIM_Fire;
        public const ushort ActiveGunSight = 41409;
        public const ushort GunFireHit = 200;
        public const ushort GunFireHitResult = 202;
        public const ushort GunFire = EventEnum.EFFECT_WEAPON_MUZZLE;
    }
}
