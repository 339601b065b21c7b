/// <summary>
/// Ids and constants read through ModeId.*.
/// </summary>
public class ModeId
{
    public const int Youxi = 0;
}
