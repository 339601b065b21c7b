/// <summary>
/// Ids and constants read through SPEICALCONFIG.*.
/// </summary>
public enum SPEICALCONFIG
{
    SKILLENERGY = 0,
    SKILLENERGY_RETURN = 1,
}
