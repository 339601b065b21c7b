/// <summary>
/// Ids and constants read through msg_id.* (NotifityPointManager's listeners): each is the MsgType of the
/// message its sender queues, so the broadcast key agrees.
/// </summary>
public enum msg_id : ushort
{
    friend_applymessage = 4010,         // MsgFriendRedPoint
    activity_raidLocation = 16104,      // raid team invitation
    askcity_speak = 3406,               // GvG invitation (MessageDefine.CHAT_RECEIVEGVGBEINVITED)
    qualifying_zonesmessage = 12006,    // qualifying team invitation
    mail_system_list = 7324,            // MessageIdentifiers NET_RECEIVE_MAIL
    mail_system_list_del = 7328,        // NET_CLEAR_ALLMAIL
    mail_service_list = 7336,           // NET_RECEIVE_MAILSERVICE_LIST
    landingprize_status = 7272,         // NET_RECEIVE_LANDING_PRIZE
    dailyreward_status = 21101,         // NetReceiveMessageID.RECEIVER_ACTIVITY_DAILY_INFO
    rechargetask_status = 7516,         // recharge task reward claimed
    total_recharge = 7034,              // recharge activity state
    questionserver_change = 7048,       // questionnaire state
    mdmessage_change = 7060,            // market data
    mrmessage_change = 7062,            // market item bought
    slot_machine_info = 7446,           // NET_RECEIVE_SLOTMACHINE_INFO
    chat_unread = 7692,                 // GetReceivePerChatMsg
    guild_chat_list = 8202,             // chat server message
    task_status = 17502,                // MsgTaskRedPoint
    item_product = 37206,               // MsgPropRedPoint
}
