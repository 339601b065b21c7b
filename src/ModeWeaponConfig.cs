/// <summary>
/// Weapon group of a mode (the modes table's weapons column); the guides use Normal.
/// </summary>
public enum ModeWeaponConfig
{
    Normal = 0,
}
