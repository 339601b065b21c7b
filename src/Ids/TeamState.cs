/// <summary>
/// Team states as the server sends them: 0 idle, 1 matching, 2 in battle.
/// </summary>
public enum TeamState
{
    Initial = 0,
    Ready = 1,
    Battle = 2,
}
