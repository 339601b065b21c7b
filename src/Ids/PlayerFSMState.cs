/// <summary>
/// Ids and constants read through PlayerFSMState.*.
/// </summary>
public class PlayerFSMState
{
    public const byte UpState = (byte)NewAnimBlend.EUpperState.Fire;
}
