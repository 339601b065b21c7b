/// <summary>
/// Ids read through JudgeEnum.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class JudgeEnum
{
    public const int undefined = 0;
}
