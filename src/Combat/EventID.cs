namespace Combat
{
    /// <summary>
    /// EventID ids as read inside Combat; it adds its own ids to the global ones.
    /// </summary>
    public class EventID : global::EventID
    {
        public const int BOT_RELOAD = 35600;
    }
}
