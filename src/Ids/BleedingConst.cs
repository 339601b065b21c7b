/// <summary>
/// Ids read through BleedingConst.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class BleedingConst
{
    public const int fightHurt = 18;
}
