// The project's source of a hurt: slot 9 of a hurt payload, 0 for a hit by the weapon (1 is a drone's, read by CombatTool).
namespace Combat.Constants
{
    public enum DamageType : byte
    {
        Def = 0
    }
}
