
/// <summary>
/// Empty class: no fields, methods or state of its own.
/// </summary>
public class JoyMap
{
}
