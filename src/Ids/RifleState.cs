/// <summary>
/// Ids and constants read through RifleState.*.
/// </summary>
public enum RifleState
{
    OnfireState = (int)NewAnimBlend.EUpperState.Fire,
}
