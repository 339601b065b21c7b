/// <summary>
/// Monster air states.
/// </summary>
public class MonAirState
{
    public const EAirState NotInAir = EAirState.Land;
}
