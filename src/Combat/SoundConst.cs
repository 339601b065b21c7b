namespace Combat
{
    /// <summary>
    /// Sound keys on a controller's notify. Play_shellcase is the fight-audio key the
    /// CombatEffectManager listens on (EventEnum.EFFECT_PLAY_FIGHT_AUDIO, 211).
    /// </summary>
    public class SoundConst
    {
        public const ushort Play_shellcase = (ushort)Combat.Enum.InternalEvent.Audio_Fight;
    }
}
