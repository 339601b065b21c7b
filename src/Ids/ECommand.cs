/// <summary>
/// Ids and constants read through ECommand.*.
/// </summary>
public class ECommand
{
    public const int ENTER_OUTTIPREGION = 0;
}
