/// <summary>
/// Ids read through ClientMessageId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ClientMessageId
{
    public const int E_ResetRangeTag = 23100;
    public const int BrocastKillEvent = 23101;
    public const int EClientNotifyPlayerHpChange = 23102;
    public const int BrocastRefreshWeaponAtHand = 23103;
}
