/// <summary>
/// Ids and constants read through GameEvent.*.
/// </summary>
public class GameEvent
{
    public const int UpDatePlayerRank = 20400;
    public const int BotHide = 20401;
    /// <summary>
    /// Its value comes from EventNotifyType.RefreshFightRunData instead of the 20400 series, so it
    /// is the same id as GameMode.FshFightChangeWpon, INotifyPProtoc.MSG_DYNAMIC_BULLET and
    /// Msg.MSG_UPDATE_BULLETS.
    /// </summary>
    public const int UPDATA_EQUIP = EventNotifyType.RefreshFightRunData;
    public const int UI_JOYSTATE_CHANGE = 20403;
    public const int MISSION_INFTYPE = 20404;
    public const int UIINF_HUMANATKPER = 20405;
    public const int UIINF_VISIBLE = 20406;
}
