/// <summary>
/// Ids read through PlayerNotify.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PlayerNotify
{
    OnRecieveRPC = 28000,
}
