/// <summary>
/// Ids and constants read through P.*.
/// </summary>
public class P
{
    public const int k214_GetWorldShootPos = 23400;
    public const int k21_GetFigher = 23401;
    public const int k11_GetGameController = 23402;
    public const int k10_GetController = 23403;
    public const int k209_AttackTarget = 23404;
}
