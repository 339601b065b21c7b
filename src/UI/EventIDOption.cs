namespace UI
{
    /// <summary>
    /// EventIDOption ids as read inside UI; it adds its own ids to the global ones.
    /// </summary>
    public class EventIDOption : global::EventIDOption
    {
    }
}
