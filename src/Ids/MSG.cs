/// <summary>
/// Ids and constants read through MSG.*.
/// </summary>
public class MSG
{
    public const int PRIVATEROOM_CREAT = 36800;
    public const int RECEIVE_SHOPDATA_LIST = 7404;
    /// <summary>
    /// 7402 is also the value of MPID_PUSH.MPID_BUYARMORONSHOP and
    /// MSGPacketID.SHOP_UPDATE_TIMELIMIT.
    /// </summary>
    public const int RECEIVE_SHOP_BUYGOODS = 7402;
    public const int RECEIVE_EXCHANGECOIN = 7414;
    /// <summary>
    /// RECEIVE_SHOP_AWAKEN below also has the value 7806. Code that goes only by the id cannot tell
    /// these two apart, and a C# switch cannot use both as case labels.
    /// </summary>
    public const int RECEIVE_SHOP_LIST = 7806;
    public const int RECEIVE_CLEAR_SHOPLIST = 7800;
    public const int RECEIVE_GIFTBAG_SHOPLIST = 7250;
    public const int RECEIVE_DAILY_SHOK = 7420;
    public const int RECEIVE_DAILY_SHOKCLEANUP = 7418;
    public const int RECEIVE_DAILY_REFRESH_TIME = 7426;
    public const int RECEIVE_SHOP_AWAKEN = 7806;
    public const int RECEIVE_HONOR_SHOP_DATA = 5400;
    public const int RECEIVE_HONOR_SHOP_BUY = 5402;
    public const int RECEIVE_HONOR_REFRESH = 5404;
    public const int RECEIVE_GET_SHOPLIST_MENU = 7902;
    public const int RECEIVE_GET_SHOPLIST_GOODS = 7904;
    public const int RECEIVE_GET_SHOPLIST_CLEAR = 36816;
    /// <summary>
    /// Message ids read as MSG.MsgID.*.
    /// </summary>
    public enum MsgID
    {
        KeepOffBeKick = 10008,
    }
}
/// <summary>
/// Ids and constants read through Msg.*.
/// </summary>
public class Msg
{
    /// <summary>
    /// Msg differs from MSG only in letter case. This value is the same RefreshFightRunData id that
    /// GameEvent.UPDATA_EQUIP uses.
    /// </summary>
    public const int MSG_UPDATE_BULLETS = EventNotifyType.RefreshFightRunData;
}
