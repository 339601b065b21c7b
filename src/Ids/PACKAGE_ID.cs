/// <summary>
/// Ids and constants read through PACKAGE_ID.*.
/// </summary>
public enum PACKAGE_ID
{
    PACKAGE_S2C_SAMECITY_PROP = 7224,
}
