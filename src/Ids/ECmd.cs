/// <summary>
/// Ids and constants read through ECmd.*.
/// </summary>
public enum ECmd
{
    Move = 19,
}
