namespace Interface.Fight
{
    /// <summary>
    /// Marks a handler of the fight UI's events (FightTriggerEvent).
    /// </summary>
    public interface IUIMode
    {
    }
}
