/// <summary>
/// Ids read through JudgeType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class JudgeType
{
    public const int None = 0;
}
