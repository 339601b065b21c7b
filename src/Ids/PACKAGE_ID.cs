/// <summary>
/// Ids read through PACKAGE_ID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PACKAGE_ID
{
    PACKAGE_S2C_SAMECITY_PROP = 30500,
}
