namespace Combat
{
    /// <summary>
    /// Keys the submachine-gun logics broadcast on a controller's notify and on EventNotify; no
    /// listener in src/ pins their values.
    /// </summary>
    public class CustomActionConst
    {
        public const ushort GetCombatSkin = 41401;
        public const ushort BattleResetFov = 41402;
        public const ushort CleanBattleMessage = 41403;
        public const ushort TakeIn = 41404;
        public const ushort Reload = 41405;
        public const ushort Show = 41406;
        public const ushort PaoJvUpdate = 41407;
        public const ushort FireStart = 41408;
        public const ushort ActiveGunSight = 41409;
        public const ushort GunFireHit = 41410;
        public const ushort GunFireHitResult = 41411;
        public const ushort GunFire = 41412;
    }
}
