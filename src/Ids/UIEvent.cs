/// <summary>
/// Holder of the UIEvent.UIEventArgs.UIArgs ids.
/// </summary>
public class UIEvent
{
    public class UIEventArgs
    {
        public enum UIArgs
        {
            UISendBattleMessage = 37200,
        }
    }
}
