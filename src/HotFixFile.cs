/// <summary>
/// Slots in the value list of an Equipattribute row (Equipattribute.CopyTo).
/// </summary>
public class HotFixFile
{
    /// <summary>
    /// fspeed, the time between two shots.
    /// </summary>
    public const int EquipattributeAttackCD = 6;
}
