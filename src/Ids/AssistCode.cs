/// <summary>
/// Ids and constants read through AssistCode.*.
/// </summary>
public enum AssistCode
{
    G10Enter = 15,
}
