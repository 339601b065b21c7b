/// <summary>
/// Ids read through SPEICALCONFIG.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SPEICALCONFIG
{
    SKILLENERGY = 0,
    SKILLENERGY_RETURN = 1,
}
