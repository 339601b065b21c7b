/// <summary>
/// Ids read through JudgeMode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class JudgeMode
{
    public const int Normal = 0;
}
