/// <summary>
/// Ids read through PlayerFSMState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class PlayerFSMState
{
    public const int UpState = 27300;
}
