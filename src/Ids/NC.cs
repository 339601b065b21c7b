/// <summary>
/// Ids and constants read through NC.*.
/// </summary>
public class NC
{
    public const int DT_RAYCAST = 31300;
}
