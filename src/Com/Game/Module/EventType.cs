/*
 * Fight UI event ids: three copy UIFightEvent values through an int cast, and the rest are 37100
 * plus their position, e.g. UpdateKill, the fourth member, is 37103.
 */
namespace Com.Game.Module
{
    /// <summary>
    /// Ids and constants read through EventType.*.
    /// </summary>
    public enum EventType
    {
        FlashTime = (int)UIFightEvent.FlashBang,
        UpdateBolt = 37101,
        SetBloodAngle = (int)UIFightEvent.REFRESH_BEHIT_SHOW,
        UpdateKill = 37103,
        RemoveNamePanel = 37104,
        ViewObSpeedUP = 37105,
        KillEnemyEvent = (int)UIFightEvent.OLD_FIGHT_UI_FIGHTSCORE_KILL,
    }
}
