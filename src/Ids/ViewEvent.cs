/// <summary>
/// Ids read through ViewEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ViewEvent
{
    public const int ChangeCamera = 31100;
}
