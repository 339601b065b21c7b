/// <summary>
/// Ids and constants read through P.*.
/// </summary>
public class P
{
    public const int k214_GetWorldShootPos = 214;
    public const int k21_GetFigher = 21;
    public const int k11_GetGameController = 11;
    public const int k10_GetController = 10;
    public const int k209_AttackTarget = 209;
}
