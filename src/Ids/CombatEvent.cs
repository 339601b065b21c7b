/// <summary>
/// Ids and constants read through CombatEvent.*; SKIN_PERSON_THIRD is the controllers' third-person skin getter (IdCtrl.GetSkin).
/// </summary>
public enum CombatEvent
{
    SKIN_PERSON_THIRD = 21,
    REFRESH_WPON = EventNotifyType.RefreshFightRunData,
}
