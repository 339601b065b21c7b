/// <summary>
/// Ids read through AssistCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum AssistCode
{
    G10Enter = 15,
}
