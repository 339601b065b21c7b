/// <summary>
/// Ids and constants read through ClientMessageId.*.
/// </summary>
public class ClientMessageId
{
    public const int E_ResetRangeTag = 23100;
    public const int BrocastKillEvent = 23101;
    public const int EClientNotifyPlayerHpChange = 23102;
    public const int BrocastRefreshWeaponAtHand = 23103;
}
