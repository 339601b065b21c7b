/// <summary>
/// Ids read through NC.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class NC
{
    public const int DT_RAYCAST = 31300;
}
