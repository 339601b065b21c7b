/// <summary>
/// Ids and constants read through CustomEventCode.*.
/// </summary>
public class CustomEventCode
{
    public const int UseUavSkill = 34;
}
