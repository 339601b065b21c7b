/// <summary>
/// Ids and constants read through SPCode.*.
/// </summary>
public enum SPCode
{
    UseItem = 7228,
}
