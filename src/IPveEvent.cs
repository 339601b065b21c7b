/// <summary>
/// Single-method contract for PVE events, fired through the parameterless EventTrigger.
/// </summary>
public interface IPveEvent
{
    void EventTrigger();	
}
