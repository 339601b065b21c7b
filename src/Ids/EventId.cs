/// <summary>
/// Ids read through EventId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class EventId
{
    public const int Birthday_SkinPreview = 28700;
}
