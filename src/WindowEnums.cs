/*
 * Enums shared by warehouse, weapon-effect, chat, room, qualifying, team and player-info windows.
 * WeaponEffectData is a plain struct holding an effect name, an ArchorName and a local position.
 * Members without a written value count up from 0 or from the previous member.
 */
using UnityEngine;

/// <summary>
/// Values run 1001–1004, so default(WAREHOUSTTYPE) is 0, which matches no member.
/// </summary>
public enum WAREHOUSTTYPE {
	EQUIP = 1001, 		// 装备
	SKIN  = 1002,     // 皮肤
	ITEM  = 1003, 		// 道具
	UAV   = 1004,   
}

public enum WarehouseMsg {
    EquipClick,
    EquipSuccess,
    EquipStateClear,
}

public enum WeaponEffectShowType {
    Default,
    Fire,            
    InitiaShow,
}

public enum WeaponEffectSkinType {
    None,
    First,
    Third,
    UI,
}

/// <summary>
/// As a struct it is copied by value. A default instance has null names and a zero LocalPosition.
/// </summary>
public struct WeaponEffectData
{
    public string EffectName;
    public string ArchorName;
    public Vector3 LocalPosition;
        
}

public enum e_chat_msgtype
{
    chat_msgtype_image,
    chat_msgtype_audio,
    chat_msgtype_text,
}

public enum UIToolType {
    ShowNumEffect,
}

public enum ViewSynchronization
{
    /// <summary>
    /// Off is also the default value.
    /// </summary>
    Off = 0, 
    ReliableDeltaCompressed = 1, // throttling of synchronization and compression - if nothing have changed, messages are very small 
    Unreliable = 2, // older "unreliable Quake" style updates
    UnreliableOnChange = 3, // "changed only" updates (send a message when the property value changes)
}

public enum UavUIType
{
    NONE,
    Strengthen,
    Advanced,
    Remodel,
    Special,
}

public enum UavUIEvent
{
    DataUpdate,
}

public enum WinReportType
{
    None,
    Report,
    Kicking,
}

public enum WIN_ROOM_DATA
{
    ROOM_CHANGE_MEMBER_DATA,
    ROOM_ADD_MEMBER_DATA,
    ROOM_DELETE_MEMBER_DATA,
    //离开房间需要清除房间信息
    CLEAR_ROOM        ,  
    ROOM_MATCH_TIME_OUT,
    JUDGE_INFO_CHANGE,
    ENTER_PASSWORD_BY_SERCH_ROOM,
}

public enum WinQualifyMatchMsg
{
    WinQualifyMatchStartMatchSuccess,
    WinQualifyMatchCancleMatchSuccess,
}

public enum WinQualifyingRoomMsg
{
    /// <summary>
    /// It starts at an explicit 0, so the rest follow 1–14 in declaration order.
    /// </summary>
    UpdateQualifyRoomOneItem = 0,
    UpdateQualifyRoomAllItem,
    QualifyRoomPrepareOperateOver,
    UpdateQualifyRoomChat,
    UpdateQualifyingRoomOneMember,
    RemoveQualifyingRoomOneMember,
    QualifyingMemberAutoOperate,
    UpdateQualifyingOperateDisplay,
    UpdateQualifyingScoreData,
    UpdateQualifyingGameData,
    UpdateQualifyingRoomState,
    UpdateOfflineRemindEnterQualifyingGame,
    ChangeQualifyingMode,
    QualifyingEnterFight,
    UpdateQualifingWeekHonorData,
}

public enum WinPlayerInfoMsg
{
    UpdatePlayerShowInfoData,
    UpdateQualifyingInfoData,
    UpdateQualifyingTaoPao,
}

internal enum WarehouseTab
{
    /// <summary>
    /// NONE = -1 moves the tabs to 0–4, EQUIP through PLAYER. default(WarehouseTab) is therefore
    /// EQUIP, not NONE.
    /// </summary>
    NONE = -1,
    EQUIP,
    DRONE,
    ITEM,
    ARMOR, 
    PLAYER, 
}

public enum WeaponsGround
{
    GroundOne = 0,      // 地面上
    GroundTwo = 1,      // 手中第一次获取
    GroundThree = 2,      // 主武器里面
}
public enum WeaponZoominType
{
    /// <summary>
    /// NONE is 0 and the default; AWP is 1 and AUG is 2.
    /// </summary>
    NONE,           // 开状态
    AWP,
    AUG,
}

public enum WinTeamMsg
{
    CreateTeamSuccess,
    QuitTeamSuccess,
    OpenMyTeamPanel,
    OpenCreateTeamPanel,
    UpdateTeamBtnState,
    UpdateMyTeamInfo,
    UpdateMyTeamOneMember,
    UpdateMyTeamMembers,
    UpdateNotice,
    UpdateTeamDatas,
    UpdateOneTeamData,
    UpdateNoticePanel,
    UpdateCheckJoinPanel,
    RemoveTeamCheckJoinPanelItem,
    OpenTeamJobAppointPanel,
    UpdateHasReqTeamInfo,
    GetCreateTeamPanelSelectIcon,
    UpdateMemberLimitCount,
    UpdateGuildRecommend,
    UpdateGuildSearch,
    ShowGuildIconEdit,
    UpdateGuildLogBook,
    OpenSelectBtnTeamPanel,
    OpenGuildDetail,
    OpenOperatePanel,
    CloseOperatePanel,
    SettingResult,
    UpdateGuildData,
    GuildAddMember,
    UpdateMyMemberData,
    ReadGuildChat,
}

/// <summary>
/// male is 0, so it is the default.
/// </summary>
internal enum sex
{
    male,
    female,
}
