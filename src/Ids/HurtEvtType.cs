/// <summary>
/// Ids and constants read through HurtEvtType.*; Hurt is the player's damage sync (InternalNet.Sync_DoDamage).
/// </summary>
public enum HurtEvtType
{
    Hurt = (int)Combat.Enum.InternalNet.Sync_DoDamage,
}
