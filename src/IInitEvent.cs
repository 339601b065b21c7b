/// <summary>
/// Single-method contract whose implementers expose a parameterless InitEvent call.
/// </summary>
public interface IInitEvent
{
    void InitEvent();
}
