namespace Com.Game.Module
{
    /// <summary>
    /// Ids and constants read through EventType.*.
    /// </summary>
    public enum EventType
    {
        FlashTime = 37100,
        UpdateBolt = 37101,
        SetBloodAngle = 37102,
        UpdateKill = 37103,
        RemoveNamePanel = 37104,
        ViewObSpeedUP = 37105,
        KillEnemyEvent = 37106,
    }
}
