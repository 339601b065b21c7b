namespace UIFight.Event
{
    /// <summary>
    /// EventID ids as read inside UIFight.Event; it adds its own ids to the global ones.
    /// </summary>
    public class EventID : global::EventID
    {
        public const int KillInfo = (int)UIFightEvent.REFRESH_KillData;
    }
}
