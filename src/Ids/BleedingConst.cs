/// <summary>
/// Ids and constants read through BleedingConst.*.
/// </summary>
public class BleedingConst
{
    public const int fightHurt = 18;
}
