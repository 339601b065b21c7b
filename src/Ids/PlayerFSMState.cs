/// <summary>
/// Ids and constants read through PlayerFSMState.*.
/// </summary>
public class PlayerFSMState
{
    public const int UpState = 27300;
}
