/// <summary>
/// Ids read through CustomEventCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CustomEventCode
{
    public const int UseUavSkill = 34;
}
