public enum DamageType
{
    /// <summary>
    /// Starting at 1 makes NormalValue 2 and leaves value 0 unnamed.
    /// </summary>
    RealValue = 1,
    NormalValue
}
