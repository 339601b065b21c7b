/// <summary>
/// Room notifications heard through ReceiveNotify; each takes the number its sender posts (a message number or a NetTeam.EI id).
/// </summary>
public enum ProtoAction
{
    /// <summary>
    /// Plain numbers come from several ranges: small ones (2, 9, 14, 17, 60, 62), 7001 to 7004, and
    /// 32806 to 32826. The rest are NetTeam.EI ids. If two members end up with one value, a switch
    /// cannot list both as cases.
    /// </summary>
    UPDATE_CHANNEL_LIST = 14,
    CREATE_ROOM = NetTeam.EI.CreateRoomSuccee,
    JOIN_ROOM = 2,
    USE_CHAT_MSG_ROOM = NetTeam.EI.RoomChatAdd,
    START_GAME_ROOM = 7004,
    CANCEL_START_GAME_ROOM = NetTeam.EI.CancelStartGameSucc,
    START_GAME_ROOM_STATE = 32806,
    CANCEL_START_GAME_ROOM_STATE = NetTeam.EI.CancelStartGame,
    ENTER_FIGHT = NetTeam.EI.ReturnFightInfo,
    ENTER_RAID_FIGHT = 62,
    UPDATE_RAID_FIGHT = 60,
    MATCH_OPERATE_SUCCESS = 7001,
    CANCEL_MATCH_OPERATE_SUCCESS = 7003,
    CHANGE_USER_BY_ROOM = NetTeam.EI.RoomDataDirty,
    DEL_USER_BY_ROOM = NetTeam.EI.DelPlayerSucees,
    ADD_USER_BY_ROOM = NetTeam.EI.AddRoomSucees,
    RESET_ROOM_CLEAR = 32816,
    WINROOM_TIMEOUT = 17,
    ROOM_INFO_CHANGE = 9,
    ROOM_INFO_CHANGE_BYCAPACITY = 32819,
    MATCH_OPERATE_FAILED = 32820,
    CANCEL_MATCH_OPERATE_FAILED = 32821,
    GROUP_START_GAME_OPERATE_SUCCESS = 32822,
    GROUP_START_GAME_OPERATE_FAILED = 32823,
    CANCEL_GROUP_START_GAME_OPERATE_SUCCESS = 32824,
    CANCEL_GROUP_START_GAME_OPERATE_FAILED = 32825,
    MODE_SOURCE_UPDATE = 32826,
}
