namespace NewRoom
{
    /// <summary>
    /// EventNotify keys of the player-data UI; no listener in src/ pins their values.
    /// </summary>
    public class PlayerDataUIMessage
    {
        public const ushort KillAdd = 41501;
    }
}
