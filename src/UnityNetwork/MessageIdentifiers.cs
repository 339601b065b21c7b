/*
 * Declares hundreds of ushort constants for the UnityNetwork namespace, plus a nested ConnectState
 * enum, and nothing else: there are no methods, no mutable state and no required order of calls.
 * The constants fall into families by name prefix, mostly NET_SEND_ and NET_RECEIVE_, with a few
 * other prefixes such as NER_, NET_GET_ and none at all. Among pairs whose names share a suffix,
 * the NET_SEND_ value is usually odd and the NET_RECEIVE_ value is one higher, as with 3101 and
 * 3102. Many NET_RECEIVE_ values have no odd partner, and several values appear under more than
 * one name. File order does not follow numeric order, so check the whole file before picking a new
 * value.
 */
namespace UnityNetwork
{
    /// <summary>
    /// Every member is a public const, so the C# compiler copies each value into any code that uses
    /// it when that code is built. Changing a number here therefore has no effect on other
    /// assemblies until they are recompiled. The class declares no instance members, so it is used
    /// only for its constants and for the nested enum, which is reached as
    /// MessageIdentifiers.ConnectState.
    /// </summary>
    public class MessageIdentifiers
    {
        /// <summary>
        /// GMMoney has no NET_ prefix and an odd value, 7871. It sits between
        /// NET_RECEIVE_GVG_INTERNATIONAL_ONOFF at 7870 and NET_SEND_COUNTRY_FLAG_ID at 7877. No
        /// constant in the file holds 7872, so GMMoney has no even partner here.
        /// </summary>
        public const ushort GMMoney = 7871;
        /// <summary>
        /// NONE is 0, which is also the default value of any ushort field or array slot that has
        /// not been assigned, so an unset identifier compares equal to NONE.
        /// NET_SEND_GET_EQUIP_INTENSIFY_INFO further down is 0 as well, so a test against 0 cannot
        /// tell these two names apart.
        /// </summary>
        public const ushort NONE = 0;
        /// <summary>
        /// This is the first pair that follows the usual numbering: the send-side name takes odd
        /// 1001 and its receive-side partner takes 1002, one higher. The word order here is
        /// NEW_SEND and NEW_RECEIVE, unlike the NET_SEND_ names used elsewhere, so a search on the
        /// NET_SEND_ prefix will not find these two.
        /// </summary>
        public const ushort NET_NEW_SEND_LAND_TO_SERVER = 1001;
        public const ushort NET_NEW_RECEIVE_LAND_FORM_SERVER = 1002;
        /// <summary>
        /// From 1012 to 1020 only even NET_ values appear, and 1011, 1013, 1015, 1017 and 1019 are
        /// not defined anywhere in the file. Receive-only runs like this one recur across the file,
        /// for example 3002 to 3048, 5002 to 5022 and 6002 to 6028.
        /// </summary>
        public const ushort NET_APP_VERSION_INFORMATION = 1012;
        public const ushort NET_IOS_DOWNLOAD_ADDRESS = 1014;
        public const ushort NET_ANDROID_DOWNLOAD_ADDRESS = 1016;
        public const ushort NET_CLIENT_RES_DOWNLOAD = 1018;
        public const ushort NET_RECEIVE_VERSION_INFO = 1020;
        /// <summary>
        /// NET_SERVER_LIST_INFORMATION is 1032 and NET_SERVER_LIST_INFO is 1034, two separate
        /// values despite the similar names. The other 1000-range values are spread through the
        /// file: 1036 for NET_RECEIVE_IOS_GAMESERVERLIST and 1038 for NET_RECEIVE_LOGINSERVER come
        /// near the end.
        /// </summary>
        public const ushort NET_SERVER_LIST_INFORMATION = 1032;
        public const ushort NET_SERVER_LIST_INFO = 1034;
        public const ushort NET_RECEIVE_LOGIN_SUCCESS = 1044;
        /// <summary>
        /// 1801 and 1802 follow the odd-send, even-receive rule. They are the only values in the
        /// file between 1044 and 2026.
        /// </summary>
        public const ushort NET_SEND_LOGIN_GAME_TOCODE = 1801;
        public const ushort NET_RECEIVE_LOGIN_GAME_TOCODE = 1802;
        /// <summary>
        /// 7672 sits among the 1000-range constants although it is numerically in the 7000s. This
        /// is one of many places where file order and numeric order differ, so a free value cannot
        /// be found by looking only at neighbouring lines.
        /// </summary>
        public const ushort NET_RECEIVE_ANNOUNCEMENT = 7672;
        /// <summary>
        /// 3002 to 3048 holds even NET_RECEIVE_ values with no odd partner in this run. The related
        /// send values start at 3101, and receive values in this run such as 3016 are matched by
        /// name, not by number, to sends such as 3117 further down.
        /// </summary>
        public const ushort NET_RECEIVE_TEAM_UPDATE_NOTICE = 3002;
        public const ushort NET_RECEIVE_TEAM_DATA = 3004;
        public const ushort NET_RECEIVE_TEAM_CLEAR = 3006;
        public const ushort NET_RECEIVE_TEAM_USER_COUNT_CHANGE = 3008;
        /// <summary>
        /// This name mixes upper and lower case (Guild_ActiveRankList). C# identifiers are
        /// case-sensitive, so references must match this exact spelling. The matching send and
        /// result names on later lines use the same mixed case.
        /// </summary>
        public const ushort NET_RECEIVE_Guild_ActiveRankList = 3016;
        public const ushort NET_RECEIVE_TEAM_MEMBER_JOIN_REQ = 3022;
        public const ushort NET_RECEIVE_TEAM_MEMBER_JOIN_REMOVE = 3024;
        public const ushort NET_RECEIVE_TEAM_MEMBER_CLEAR = 3042;
        public const ushort NET_RECEIVE_TEAM_MEMBER_INFO = 3044;
        public const ushort NET_RECEIVE_TEAM_MEMBER_REMOVE = 3046;
        /// <summary>
        /// 7264 appears inside the 3000-range team block, so sorting or grouping by name does not
        /// group these constants by value.
        /// </summary>
        public const ushort NET_RECEIVE_TEAM_MEMBER_UAV_CHANGE = 7264;
        public const ushort NET_RECEIVE_TEAM_MEMBER_DATA_OVER = 3048;
        /// <summary>
        /// Team requests from 3101 to 3110 come in odd and even pairs: for example,
        /// NET_SEND_DELETE_TEAM is 3103 and NET_RECEIVE_DELETE_TEAM is 3104. Adding a new request
        /// here means taking the next odd number that is not used anywhere in the file, together
        /// with the even number after it.
        /// </summary>
        public const ushort NET_SEND_CREATE_TEAM = 3101;
        public const ushort NET_RECEIVE_CREATE_TEAM = 3102;
        public const ushort NET_SEND_DELETE_TEAM = 3103;
        public const ushort NET_RECEIVE_DELETE_TEAM = 3104;
        public const ushort NET_SEND_TEAM_LEVEL_UPDATE = 3105;
        public const ushort NET_RECEIVE_TEAM_LEVEL_UPDATE = 3106;
        public const ushort NET_SEND_TEAM_UPDATE_NOTICE = 3107;
        public const ushort NET_RECEIVE_TEAM_UPDATE_NOTICE_RESULT = 3108;
        public const ushort NET_SEND_TEAM_EXPAND_MEMBER = 3109;
        public const ushort NET_RECEIVE_TEAM_EXPAND_MEMBER = 3110;
        /// <summary>
        /// NET_SEND_Guild_ActiveRankList_Result carries a NET_SEND_ prefix but an even value, 3118,
        /// one above 3117. The same shape (SEND, then SEND_..._RESULT, then a separate 3000-range
        /// RECEIVE) repeats for the guild recommend, search, statement, icon, joinable and
        /// jointerms names. The numbers, not the prefix, show which value is odd and which is even.
        /// </summary>
        public const ushort NET_SEND_Guild_ActiveRankList = 3117;
        public const ushort NET_SEND_Guild_ActiveRankList_Result = 3118;
        public const ushort NET_SEND_TEAM_JOIN = 3201;
        public const ushort NET_RECEIVE_TEAM_JOIN = 3202;
        public const ushort NET_SEND_TEAM_AGREE_MEMBER_JOIN = 3203;
        public const ushort NET_RECEIVE_TEAM_AGREE_MEMBER_JOIN = 3204;
        public const ushort NET_SEND_TEAM_REJECT_MEMBER_JOIN = 3205;
        public const ushort NET_RECEIVE_TEAM_REJECT_MEMBER_JOIN = 3206;
        /// <summary>
        /// The swap-captain pair 3307 and 3308 is listed before 3301, although 3301 to 3306 are
        /// numerically lower. The block from 3301 to 3308 forms four odd and even pairs.
        /// </summary>
        public const ushort NET_SEND_TEAM_SWAP_CAPTAIN = 3307;
        public const ushort NET_RECEIVE_TEAM_SWAP_CAPTAIN = 3308;
        public const ushort NET_SEND_TEAM_DELETE_MEMBER = 3301;
        public const ushort NET_RECEIVE_TEAM_DELETE_MEMBER = 3302;
        public const ushort NET_SEND_TEAM_EXIT = 3303;
        public const ushort NET_RECEIVE_TEAM_EXIT = 3304;
        public const ushort NET_SEND_TEAM_APPOINT_MEMBER = 3305;
        public const ushort NET_RECEIVE_TEAM_APPOINT_MEMBER = 3306;
        /// <summary>
        /// 3495 and 3496 pair normally. The next send name, 3463, is matched by name to 17120
        /// rather than 3464, so a reply value cannot always be worked out by adding one.
        /// </summary>
        public const ushort NET_SEND_GET_RANKLIST_GVG = 3495;
        public const ushort NET_RECEIVE_GET_RANKLIST_GVG = 3496;
        public const ushort NET_SEND_GET_RANKLIST_GVG_INTERNATION = 3463;
        public const ushort NET_RECEIVE_GET_RANKLIST_GVG_INTERNATION = 17120;
        /// <summary>
        /// 3402 to 3418 is another run of even receive-only values. The GVG chat receive, 3412,
        /// sits inside this run, apart from its send at 3483.
        /// </summary>
        public const ushort NET_RECEIVE_GVG_SCORE_CHANGE = 3414;
        public const ushort NET_SEND_GVG_INFO = 3481;
        public const ushort NET_RECEIVE_GVG_INFO = 3482;
        public const ushort NET_SEND_GET_GVG_LIST_INFO = 3485;
        public const ushort NET_RECEIVE_GET_GVG_LIST_INFO = 3486;
        public const ushort NET_SEND_GET_GVG_MEMBER_INFO = 3487;
        public const ushort NET_RECEIVE_GET_GVG_MEMBER_INFO = 3488;
        public const ushort NET_RECEIVE_GVG_TEAMINFO = 3402;
        public const ushort NET_RECEIVE_GVG_PLAYERLEAVE = 3404;
        public const ushort NET_RECEIVE_GVG_INVITE = 3406;
        public const ushort NET_RECEIVE_GVG_ROOMINFO = 3408;
        public const ushort NET_RECEIVE_GVG_BATTLEINFO = 3410;
        public const ushort NET_RECEIVE_GVG_MATCHTIMEOUT = 3416;
        public const ushort NET_RECEIVE_GVG_LEVEL = 3418;
        /// <summary>
        /// 3441 to 3462 runs as eleven unbroken odd and even pairs, from NET_SEND_GVG_CREATETEAM at
        /// 3441 to NET_RECEIVE_GVG_INTERNATIONLISTINFO at 3462. The receive name on the next line
        /// is spelled CTREATETEAM, and references must use that spelling.
        /// </summary>
        public const ushort NET_SEND_GVG_CREATETEAM = 3441;
        public const ushort NET_RECEIVE_GVG_CTREATETEAM = 3442;
        public const ushort NET_SEND_GVG_ENTER_TEAM = 3443;
        public const ushort NET_RECEIVE_GVG_ENTER_TEAM = 3444;
        public const ushort NET_SEND_GVG_LEAVE_TEAM = 3445;
        public const ushort NET_RECEIVE_GVG_LEAVE_TEAM = 3446;
        public const ushort NET_SEND_GVG_KICK_TEAM = 3447;
        public const ushort NET_RECEIVE_GVG_KICK_TEAM = 3448;
        public const ushort NET_SEND_GVG_READY_TEAM = 3449;
        public const ushort NET_RECEIVE_GVG_READY_TEAM = 3450;
        public const ushort NET_SEND_GVG_INVITE_PLAYER = 3451;
        public const ushort NET_RECEIVE_GVG_INVITE_PLAYER = 3452;
        public const ushort NET_SEND_GVG_START_MATCH = 3453;
        public const ushort NET_RECEIVE_GVG_START_MATCH = 3454;
        public const ushort NET_SEND_GVG_NO_MATCH = 3455;
        public const ushort NET_RECEIVE_GVG_NO_MATCH = 3456;
        public const ushort NET_SEND_GVG_INTERNATION_START_MATCH = 3457;
        public const ushort NET_RECEIVE_GVG_INTERNATION_START_MATCH = 3458;
        public const ushort NET_SEND_GVG_SET_INTERNATION = 3459;
        public const ushort NET_RECEIVE_GVG_SET_INTERNATION = 3460;
        public const ushort NET_SEND_GVG_INTERNATIONLISTINFO = 3461;
        public const ushort NET_RECEIVE_GVG_INTERNATIONLISTINFO = 3462;
        /// <summary>
        /// 17101 and 17102 pair normally, and 17104, 17106, 17118 and 17120 are receive-only in the
        /// same 17100 range. These values are well above the 3400 block in which they are listed.
        /// </summary>
        public const ushort NET_SEND_GVG_INTERNATION_NO_MATCH = 17101;
        public const ushort NET_RECEIVE_GVG_INTERNATION_NO_MATCH = 17102;
        public const ushort NET_RECEIVE_GVG_INTERNATION_MACTHLIST = 17104;
        public const ushort NET_RECEIVE_GVG_INTERNATION_ENTERBATTLE = 17106;
        public const ushort NET_RECEIVE_GVG_INTERNATION_RANK = 17118;
        /// <summary>
        /// The send is 3483 and the receive is 3412, which is not send plus one. 3484 is not
        /// defined anywhere in the file.
        /// </summary>
        public const ushort NET_SEND_GVG_CHAT = 3483;
        public const ushort NET_RECEIVE_GVG_CHAT = 3412;
        public const ushort NET_SEND_GVG_RECORD = 3489;
        public const ushort NET_RECEIVE_GVG_RECORD = 3490;
        public const ushort NET_SEND_GVG_TEAMLIST = 3491;
        public const ushort NET_RECEIVE_GVG_TEAMLIST = 3492;
        public const ushort NET_SEND_GVG_REWARD_LIST = 3493;
        public const ushort NET_RECEIVE_GVG_REWARD_LIST = 3494;
        /// <summary>
        /// 3032 and 3034 continue the even receive-only run that begins at 3002, although they are
        /// listed after the GVG constants.
        /// </summary>
        public const ushort NET_RECEIVE_TEAM_HAS_REQ_TEAM_ADD = 3032;
        public const ushort NET_RECEIVE_TEAM_HAS_REQ_TEAM_REMOVE = 3034;
        /// <summary>
        /// The recommend trio spans two ranges: SEND at 3115, SEND_RESULT at 3116 and RECEIVE at
        /// 3014 in the 3000 to 3048 receive run. The search, statement, icon, joinable and
        /// jointerms trios below use the same layout with different numbers.
        /// </summary>
        public const ushort NET_SEND_GUILD_RECOMMEND = 3115;
        public const ushort NET_SEND_GUILD_RECOMMEND_RESULT = 3116;
        public const ushort NET_RECEIVE_GUILD_RECOMMEND = 3014;
        public const ushort NET_SEND_GUILD_SEARCH = 3113;
        public const ushort NET_RECEIVE_GUILD_SEARCH_RESULT = 3114;
        public const ushort NET_RECEIVE_GUILD_SEARCH = 3012;
        public const ushort NET_SEND_GUILD_STATEMENT = 3121;
        public const ushort NET_SEND_GUILD_STATEMENT_RESULT = 3122;
        public const ushort NET_RECEIVE_GUILD_STATEMENT = 3026;
        /// <summary>
        /// 3127 and 3128 form a plain odd and even pair with no extra 3000-range receive value,
        /// unlike the neighbouring guild trios.
        /// </summary>
        public const ushort NET_SEND_GUILD_ICONLOCK = 3127;
        public const ushort NET_RECEIVE_GUILD_ICONLOCK = 3128;
        public const ushort NET_SEND_GUILD_ICON = 3123;
        public const ushort NET_SEND_GUILD_ICON_RESULT = 3124;
        public const ushort NET_RECEIVE_GUILD_ICON = 3020;
        public const ushort NET_SEND_GUILD_JOINABLE = 3125;
        public const ushort NET_SEND_GUILD_JOINABLE_RESULT = 3126;
        public const ushort NET_RECEIVE_GUILD_JOINABLE = 3028;
        /// <summary>
        /// NET_SEND_GUILD_RENAME at 3129 is answered by name at 3130, while
        /// NET_RECEIVE_GUILD_NEWNAME at 3030 falls in the early even run.
        /// </summary>
        public const ushort NET_SEND_GUILD_RENAME = 3129;
        public const ushort NET_RECEIVE_GUILD_RENAME = 3130;
        public const ushort NET_RECEIVE_GUILD_NEWNAME = 3030;
        public const ushort NET_SEND_GUILD_JOINTERMS = 3111;
        public const ushort NET_SEND_GUILD_JOINTERMS_RESULT = 3112;
        public const ushort NET_RECEIVE_GUILD_JOINTERMS = 3010;
        /// <summary>
        /// 3321 and 3322 pair normally and sit just above the 3301 to 3308 team-member block.
        /// </summary>
        public const ushort NET_SEND_GUILD_LOGBOOK = 3321;
        public const ushort NET_RECEIVE_GUILD_LOGBOOK = 3322;
        /// <summary>
        /// These names use an NER_ prefix rather than NET_, so a search or filter on NET_ misses
        /// them. 7701 to 7704 follow the SEND, SEND_RESULT and RECEIVE layout, and 7715 to 7718 are
        /// plain pairs.
        /// </summary>
        public const ushort NER_SEND_GUILD_PROPAGANDA = 7701;
        public const ushort NER_SEND_GUILD_PROPAGANDA_RESULT = 7702;
        public const ushort NER_RECEIVE_GUILD_PROPAGANDA = 7704;
        public const ushort NER_SEND_RAID_PROPAGANDA = 7715;
        public const ushort NER_RECEIVE_RAID_PROPAGANDA = 7716;
        public const ushort NER_SEND_PVP_AND_QUALIFYING_PROPAGANDA = 7717;
        public const ushort NER_RECEIVE_PVP_AND_QUALIFYING_PROPAGANDA = 7718;
        /// <summary>
        /// 5002 to 5022 is an even receive-only run, and its sends start at 5101.
        /// </summary>
        public const ushort NET_RECEIVE_QUALIFYING_TEAM = 5002;
        public const ushort NET_RECEIVE_REMOVE_QUALIFYING_TEAM = 5004;
        public const ushort NET_RECEIVE_MATCH_QUALIFYING_PERSON = 5006;
        public const ushort NET_RECEIVE_READY_MSG_TEAM = 5008;
        public const ushort NET_RECEIVE_NOT_READY_MSG_TEAM = 5010;
        public const ushort NET_RECEIVE_QUALIFYING_CHAT = 5012;
        public const ushort NET_RECEIVE_MATCH_QUALIFYING_TEAM = 5014;
        public const ushort NET_RECEIVE_QUALIFYING_READY_TIME = 5016;
        public const ushort NET_RECEIVE_QUALIFYING_BE_REFUSED_INVITE = 5018;
        public const ushort NET_RECEIVE_QUALIFYING_MATCH_INFO = 5020;
        public const ushort NET_RECEIVE_QUALIFYING_MATCH_TIME_OUT = 5022;
        /// <summary>
        /// 5101 to 5120 forms ten unbroken odd and even pairs, and 5123 and 5124 form one more. The
        /// receive name at 5120 is spelled CALCLE, unlike CANCLE in the send name, so each must be
        /// written as it stands.
        /// </summary>
        public const ushort NET_SEND_QUALIFYING_CREAT_TEAM = 5101;
        public const ushort NET_RECEIVE_QUALIFYING_CREAT_TEAM = 5102;
        public const ushort NET_SEND_QUALIFYING_LEFT_TEAM = 5103;
        public const ushort NET_RECEIVE_QUALIFYING_LEFT_TEAM = 5104;
        public const ushort NET_SEND_QUALIFYING_KICK_TEAM = 5105;
        public const ushort NET_RECEIVE_QUALIFYING_KICK_TEAM = 5106;
        public const ushort NET_SEND_QUALIFYING_READY_TEAM = 5107;
        public const ushort NET_RECEIVE_QUALIFYING_READY_TEAM = 5108;
        public const ushort NET_SEND_QUALIFYING_CANCEL_READY_TEAM = 5109;
        public const ushort NET_RECEIVE_QUALIFYING_CANCEL_READY_TEAM = 5110;
        public const ushort NET_SEND_QUALIFYING_MATCH_TEAM = 5111;
        public const ushort NET_RECEIVE_QUALIFYING_MATCH_TEAM = 5112;
        public const ushort NET_SEND_QUALIFYING_CHAT_TEAM = 5113;
        public const ushort NET_RECEIVE_QUALIFYING_CHAT_TEAM = 5114;
        public const ushort NET_SEND_QUALIFYING_INVITE_TEAM = 5115;
        public const ushort NET_RECEIVE_QUALIFYING_INVITE_TEAM = 5116;
        public const ushort NET_SEND_QUALIFYING_ACCEPTED_INVITE_TEAM = 5117;
        public const ushort NET_RECEIVE_QUALIFYING_ACCEPTED_INVITE_TEAM = 5118;
        public const ushort NET_SEND_QUALIFYING_CANCLE_MATCH = 5119;
        public const ushort NET_RECEIVE_QUALIFYING_CALCLE_MATCH = 5120;
        public const ushort NET_SEND_QUALIFYING_CHANGE_MODE = 5123;
        public const ushort NET_RECEIVE_QUALIFYING_CHANGE_MODE = 5124;
        /// <summary>
        /// 5121 is odd although the name has a NET_RECEIVE_ prefix. It is placed between 5120 and
        /// the change-mode pair at 5123 and 5124.
        /// </summary>
        public const ushort NET_RECEIVE_QUALIFYING_REFUSE_INVITE = 5121;
        /// <summary>
        /// 5220 to 5224 and 5300 to 5312 are even receive-only values. The name at 5310 is spelled
        /// QUALUFING.
        /// </summary>
        public const ushort NET_RECEIVE_QUALIFYING_HEADSHOT = 5222;
        public const ushort NET_RECEIVE_QUALIFYING_RESULT_FINISH = 5224;
        public const ushort NET_RECEIVE_QUALIFYING_GAME_DATA = 5300;
        public const ushort NET_RECEIVE_QUALIFYING_ESCAPE_TIME = 5302;
        public const ushort NET_RECEIVE_QUALIFYING_PLAYER_STATE = 5304;
        public const ushort NET_RECEIVE_OFFLINE_REMIND_ENTER_QUALIFYING_GAME = 5306;
        public const ushort NET_RECEIVE_QUALIFYING_SCORE_DATA = 5308;
        public const ushort NET_RECEIVE_QUALUFING_WEEK_HONOR_DATA = 5310;
        /// <summary>
        /// 5351 and 5352 pair normally, the only values in the 5350s.
        /// </summary>
        public const ushort NET_SEND_OFFLINE_REMIND_SELECT_ENTER = 5351;
        public const ushort NET_RECEIVE_OFFLINE_REMIND_SELECT_ENTER_RESULT = 5352;
        /// <summary>
        /// The honor shop block begins with an even receive-only value, 5400, and then has two odd
        /// and even pairs, 5401 and 5402, then 5403 and 5404.
        /// </summary>
        public const ushort NET_RECEIVE_HONOR_SHOP_DATA = 5400;
        public const ushort NET_SEND_HONOR_SHOP_BUY = 5401;
        public const ushort NET_RECEIVE_HONOR_SHOP_BUY = 5402;
        public const ushort NET_SEND_HONOR_SHOP_REFRESH = 5403;
        public const ushort NET_RECEIVE_HONOR_SHOP_REFRESH = 5404;
        /// <summary>
        /// These six names reuse 5113 to 5118, which are already held by the qualifying chat,
        /// invite and accepted-invite names on earlier lines. Two equal constant values cannot both
        /// appear as case labels in one C# switch statement, and a comparison cannot tell which
        /// name was meant.
        /// </summary>
        public const ushort NET_SEND_QUALIFYING_MSG_CHAT = 5113;
        public const ushort NET_RECEIVE_QUALIFYING_MSG_CHAT = 5114;
        public const ushort NET_SEND_INVITE_QUALIFYING_TEAM = 5115;
        public const ushort NET_RECEIVE_INVITE_QUALIFYING_TEAM = 5116;
        public const ushort NET_SEND_ACCEPT_INVITATION = 5117;
        public const ushort NET_RECEIVE_ACCEPT_INVITATION = 5118;
        /// <summary>
        /// 5220 and 5552 are isolated even values. 5552 is the highest value in the 5000 range.
        /// </summary>
        public const ushort NET_RECEIVE_QUALIFYING_ENTER_FIGHT = 5220;
        public const ushort NET_RECEIVE_QUALIFYING_PLAYER_INFO = 5552;
        /// <summary>
        /// 7001 and 7002 pair normally. The names use a mixed-case Game_SERVER segment, which must
        /// be written exactly as shown.
        /// </summary>
        public const ushort NET_SEND_LAND_TO_Game_SERVER = 7001;
        public const ushort NET_RECEIVE_LAND_FORM_Game_SERVER = 7002;
        /// <summary>
        /// 7019 and 7020 pair by number. Both names are spelled CHACK, and the receive name also
        /// uses the REVEIVE spelling, so a search for RECEIVE will not find it.
        /// </summary>
        public const ushort NET_SEND_CHACK_ACCOUNT_TO_SERVER = 7019;
        public const ushort NET_REVEIVE_CHACK_ACCOUNT_TO_SERVER = 7020;
        /// <summary>
        /// 7021 and 7022 pair normally. The second heartbeat pair is listed receive first (7030)
        /// and send second (7029), but its values still follow the odd-send, even-receive rule.
        /// </summary>
        public const ushort NET_SEND_HEARTBEAT_TO_SERVER = 7021;
        public const ushort NET_RECEIVE_HEARTBEAT_TO_CLIENT = 7022;
        public const ushort NET_RECEIVE_HEARTBEAT_BY_SERVER = 7030;
        public const ushort NET_SEND_HEARTBEAT_CALLBACK_SERVER = 7029;
        /// <summary>
        /// These values from 7006 to 7028 mix pairs (7011 and 7012, 7025 and 7026) with
        /// receive-only evens (7006, 7024, 7028). 7006 is listed after 7024 although it is lower.
        /// </summary>
        public const ushort NET_RECEIVE_PHOTON = 7024;
        public const ushort NET_RECEIVE_OFFLINE_LOCAL = 7006;
        public const ushort NET_SEND_GAMEGUARD = 7025;
        public const ushort NET_RECEIVE_GAMEGUARD = 7026;
        public const ushort NET_SEND_ACTIVATION_CODE = 7011;
        public const ushort NET_RECEIVE_ACTIVATION_CODE = 7012;
        public const ushort NET_RECEIVE_PHOTON_SERVERS = 7028;
        /// <summary>
        /// NET_SEND_CREATE_ROLE is 7117, and NET_RECEIVE_CREATE_ROLE is 7104 rather than 7118. The
        /// name-check pair, 7105 and 7106, does follow the plus-one rule.
        /// </summary>
        public const ushort NET_RECEIVE_IS_HAS_ROLE = 7102;
        public const ushort NET_SEND_CREATE_ROLE = 7117;
        public const ushort NET_RECEIVE_CREATE_ROLE = 7104;
        public const ushort NET_SEND_PLAYER_NAME_IS_OK = 7105;
        public const ushort NET_RECEIVE_PLAYER_NAME_IS_OK = 7106;
        public const ushort NET_RECEIVE_PLAYER_BASIC_INFO = 7004;
        /// <summary>
        /// NET_RECEIVE_PLAYER_DOUBLEDIAMOND, on the next line, is 17108, exactly 10000 above this
        /// 7108. The same 10000 gap appears between 7502 and 17502 further down.
        /// </summary>
        public const ushort NET_RECEIVE_PLAYER_DIAMOND = 7108;
        public const ushort NET_RECEIVE_PLAYER_DOUBLEDIAMOND = 17108;
        public const ushort NET_RECEIVE_PLAYER_GOLD = 7110;
        public const ushort NET_RECEIVE_PLAYER_HONOR = 7114;
        /// <summary>
        /// 7127 and 7128 pair by number even though the receive name drops the UAV_ segment. The
        /// same gap between names recurs elsewhere, so a matching receive value cannot be found by
        /// swapping SEND for RECEIVE in the name.
        /// </summary>
        public const ushort NET_SEND_UAV_MAKE = 7127;
        public const ushort NET_RECEIVE_MAKE = 7128;
        public const ushort NET_SEND_UAV_SYNTHESIS = 7131;
        public const ushort NET_RECEIVE_UAV_SYNTHESIS = 7132;
        /// <summary>
        /// Two send names, 7133 and 7145, share one receive name by suffix:
        /// NET_RECEIVE_UAV_SPECIAL_REFRESH at 7134, which is one above 7133 only. 7146 is not
        /// defined in the file.
        /// </summary>
        public const ushort NET_SEND_UAV_SPECIAL_REFRESH = 7133;
        public const ushort NET_SEND_UAV_SPECIAL_REFRESH_BY_VIDEO = 7145;
        public const ushort NET_RECEIVE_UAV_SPECIAL_REFRESH = 7134;
        public const ushort NET_SEND_UAV_SPECIAL_REPLACE = 7135;
        public const ushort NET_RECEIVE_UAV_SPECIAL_REPLACE = 7136;
        /// <summary>
        /// 14022 is listed among the 7000-range player constants, far from the other 14000-range
        /// names near the end of the file.
        /// </summary>
        public const ushort NET_RECEIVE_ES_COIN = 14022;
        public const ushort NET_RECEIVE_DAILY_SHOP_REFRESH_TIME = 7426;
        public const ushort NET_SEND_GET_PLAYER_START = 7469;
        public const ushort NET_RECEIVE_GET_PLAYER_START = 7470;
        public const ushort NET_SEND_GET_FIGHTDOUBLEREW_REW = 7471;
        public const ushort NET_RECEIVE_GET_FIGHTDOUBLEREW_REW = 7472;
        public const ushort NET_RECEIVE_FIRST_RECHARGE = 7836;
        public const ushort NET_RECEIVE_GET_GUN_REWARD = 7838;
        public const ushort NET_RECEIVE_GET_GUN_REWARD_RESULT = 7840;
        public const ushort NET_RECEIVE_TACTICS_ONOFF = 7846;
        public const ushort NET_RECEIVE_TWITCH = 7850;
        public const ushort NET_RECEIVE_GASHAPON = 7908;
        /// <summary>
        /// 7857 is an odd send with no 7858 in the file. 7854 and 7054 on nearby lines are
        /// unrelated even values that happen to share the last digits.
        /// </summary>
        public const ushort NET_SEND_PLAYERSETTING = 7857;
        public const ushort NET_RECEIVE_SHARE_ONOFF = 7854;
        public const ushort NET_RECEIVE_GMAE_CTEATE_DAYS = 7054;
        /// <summary>
        /// 7055 and 7056 pair normally. The receive names at 7864 and 7866 are spelled PALY and are
        /// receive-only.
        /// </summary>
        public const ushort NET_SEND_UDPPROTOCOL = 7055;
        public const ushort NET_RECEIVE_UDPPROTOCOL = 7056;
        public const ushort NET_RECEIVE_GOOGLEPALY = 7864;
        public const ushort NET_RECEIVE_GOOGLEPALYVIDEO = 7866;
        public const ushort NET_SEND_COUNTRY_FLAG_ID = 7877;
        public const ushort NET_RECEIVE_COUNTRY_FLAG_ID = 7878;
        public const ushort NET_RECEIVE_LUCK_MATERIAL_REFRESH = 7890;
        public const ushort NET_SEND_LUCK_MATERIAL_BUY = 7891;
        public const ushort NET_RECEIVE_LUCK_MATERIAL_BUY = 7892;
        public const ushort NET_RECEIVE_JUNBEI_LUCK_CATALOG = 7894;
        public const ushort NET_RECEIVE_JUNBEI_LUCK_REFRESH = 7896;
        public const ushort NET_SEND_JUNBEI_LUCK_BUY = 7897;
        public const ushort NET_RECEIVE_JUNBEI_LUCK_BUY = 7898;
        /// <summary>
        /// Two of these three shop-list names are spelled LSIT and the third is spelled LIST, and
        /// references must match each spelling. 7900, 7902 and 7904 are even receive-only values.
        /// </summary>
        public const ushort NET_RECEIVE_SHOP_LSIT_CLEAR = 7900;
        public const ushort NET_RECEIVE_SHOP_LSIT_MENU = 7902;
        public const ushort NET_RECEIVE_SHOP_LIST_GOODS = 7904;
        public const ushort NET_RECEIVE_PLAYER_POWER = 7262;
        public const ushort NET_RECEIVE_PLAYER_LEVEL_AND_EXP = 7492;
        public const ushort NET_RECEIVE_PLAYER_PVP_MSG = 7622;
        public const ushort NET_RECEIVE_PLAYER_SINGLE_PVE_MSG = 7624;
        public const ushort NET_RECEIVE_PLAYER_MUTI_PVE_MSG = 7626;
        public const ushort NET_RECEIVE_PLAYER_RANK_MSG = 7628;
        public const ushort NET_RECEIVE_PLAYERINFO_COMPLETE = 7008;
        public const ushort NET_RECEIVE_PLAYER_VIP_LV = 7036;
        public const ushort NET_RECEIVE_PLAYER_MONTH_CARD = 7038;
        /// <summary>
        /// 7039 and 7040 pair normally within the 7036 to 7046 run of receive values.
        /// </summary>
        public const ushort NET_SEND_PLAYER_VIP_ACTIVATION = 7039;
        public const ushort NET_RECEIVE_PLAYER_VIP_ACTIVATION = 7040;
        public const ushort NET_RECEIVE_PLAYER_PACKAGE_UNLOCK = 7046;
        public const ushort NET_RECEIVE_SOMEONE_GUN_DATA = 7202;
        public const ushort NET_RECEIVE_GUN_DELETE = 7204;
        public const ushort NET_RECEIVE_GUN_REFRESH = 7206;
        public const ushort NET_RECEIVE_CARD_BUFF_REFRESH = 7240;
        /// <summary>
        /// Both the send and the receive names here are 9908, the only value in the 9900s. Since
        /// the two names are equal, a switch can list only one of them, and a received 9908 matches
        /// both.
        /// </summary>
        public const ushort NET_SEND_DURABLE_TO_DEDUCT = 9908;
        public const ushort NET_RECEIVE_DURABLE_TO_DEDUCT = 9908;
        public const ushort NET_SEND_DURABLE_REPAIR_BY_GOLD = 7209;
        public const ushort NET_RECEIVE_DURABLE_REPAIR_BY_GOLD = 7210;
        public const ushort NET_SEND_DURABLE_REPAIR_BY_DIAMOND = 7211;
        public const ushort NET_RECEIVE_DURABLE_REPAIR_BY_DIAMOND = 7212;
        public const ushort NET_SEND_WEAPON_LOAD_FIT = 7213;
        public const ushort NET_RECEIVE_WEAPON_LOAD_FIT = 7214;
        public const ushort NET_SEND_UNINSTALL = 7215;
        public const ushort NET_RECEIVE_UNINSTALL = 7216;
        public const ushort NET_SEND_ACCESSORIES = 7521;
        public const ushort NET_RECEIVE_ACCESSORIES = 7522;
        public const ushort NET_SEND_ACCESSORIES_SYNTHETIC = 7525;
        public const ushort NET_RECEIVE_ACCESSORIES_SYNTHETIC = 7526;
        /// <summary>
        /// 7302, 7303 and 7304 do not follow the usual pairing: the receive name comes first at
        /// 7302, the send is 7303, and send plus one is NET_RECEIVE_GUN_GROUP_SUCCESS. The plural
        /// GUNS pair, 8961 and 8962, is a separate pair.
        /// </summary>
        public const ushort NET_RECEIVE_GUN_GROUP_DATA = 7302;
        public const ushort NET_SEND_GUN_GROUP_DATA = 7303;
        public const ushort NET_RECEIVE_GUN_GROUP_SUCCESS = 7304;
        public const ushort NET_SEND_GUNS_GROUP_DATA = 8961;
        public const ushort NET_RECEIVE_GUNS_GROUP_DATA = 8962;
        public const ushort NET_RECEIVE_VIP_EXP = 7306;
        public const ushort NET_RECEIVE_MAIL = 7324;
        /// <summary>
        /// The NET_GET_ prefix and _R suffix break the SEND and RECEIVE naming, but 7325 and 7326
        /// and 8831 and 8832 still pair by number. NET_CLEAR_ALLMAIL at 7328 is even and has no
        /// prefix that marks a direction.
        /// </summary>
        public const ushort NET_GET_MAILREWARD = 7325;
        public const ushort NET_GET_MAILREWARD_R = 7326;
        public const ushort NET_GET_MAILREWARD_ALL = 8831;
        public const ushort NET_GET_MAILREWARD_ALL_R = 8832;
        public const ushort NET_CLEAR_ALLMAIL = 7328;
        /// <summary>
        /// 7329 and 7330 and the NET_GET_MAILREWARD_ALL pair at 8831 and 8832 have similar names
        /// but different values.
        /// </summary>
        public const ushort NET_SEND_GET_ALL_MAIL_REWARD = 7329;
        public const ushort NET_RECEIVE_GET_ALL_MAIL_REWARD = 7330;
        public const ushort NET_SEND_MAIL_READ = 7319;
        public const ushort NET_RECEIVE_MAIL_READ = 7320;
        /// <summary>
        /// 7331 to 7336 form three pairs, and 7338 and 7340 are receive-only. The read pair for
        /// ordinary mail is 7319 and 7320, listed just above.
        /// </summary>
        public const ushort NET_SEND_MAILSERVICE = 7331;
        public const ushort NET_RECEIVE_MAILSERVICE = 7332;
        public const ushort NET_RECEIVE_MAILSERVICE_INFO = 7338;
        public const ushort NET_SEND_MAILSERVICE_READ = 7333;
        public const ushort NET_RECEIVE_MAILSERVICE_READ = 7334;
        public const ushort NET_SEND_MAILSERVICE_LIST = 7335;
        public const ushort NET_RECEIVE_MAILSERVICE_LIST = 7336;
        public const ushort NET_RECEIVE_MAIL_NEW = 7340;
        public const ushort NET_SEND_REPORT = 7481;
        public const ushort NET_RECEIVE_REPORT = 7482;
        /// <summary>
        /// Three paradrop names use the REVEIVE spelling, at 7480, 7474 and 7476. The send and
        /// receive pair, 7477 and 7478, sits between them numerically.
        /// </summary>
        public const ushort NET_REVEIVE_PARADROP_PLAYERNUM = 7480;
        public const ushort NET_REVEIVE_PARADROP_NUM = 7474;
        public const ushort NET_REVEIVE_PARADROP_CLEAN_NUM = 7476;
        public const ushort NET_SEND_PARADROP = 7477;
        public const ushort NET_RECEIVE_PARADROP = 7478;
        /// <summary>
        /// 6002 to 6028 is an even receive-only run, with its sends starting at 6101.
        /// </summary>
        public const ushort NET_RECEIVE_CHANEL_LIST = 6002;
        public const ushort NET_RECEIVE_ROOM_LIST = 6004;
        public const ushort NET_RECEIVE_ROOM_INFO = 6006;
        public const ushort NET_RECEIVE_ADD_USER_BY_ROOM = 6008;
        public const ushort NET_RECEIVE_DEL_USER_BY_ROOM = 6010;
        public const ushort NET_RECEIVE_USER_INFO_CHANGE = 6012;
        public const ushort NET_RECEIVE_INVITE_MSG = 6014;
        public const ushort NET_RECEIVE_ADD_CHAT_MSG = 6016;
        public const ushort NET_RECEIVE_ROOM_INFO_CHANGE = 6018;
        public const ushort NET_RECEIVE_COUNT_DOWN = 6020;
        public const ushort NET_RECEIVE_FIGHT_INFO_RETURN = 6022;
        public const ushort NET_RECEIVE_MATCH_TIME_OUT = 6024;
        public const ushort NET_RECEIVE_MATCH_ROOM_BE_KICKED = 6026;
        public const ushort NET_RECEIVE_ROBOT_LIST = 6028;
        /// <summary>
        /// 6101 to 6148 is mostly unbroken odd and even pairs. 6125 and 6127 are sends with no
        /// receive name, and 6126 and 6128 are not defined. The CH variant at 8921 and 8922 pairs
        /// outside this range.
        /// </summary>
        public const ushort NET_SEND_CREATE_ROOM = 6101;
        public const ushort NET_RECEIVE_CREATE_ROOM = 6102;
        public const ushort NET_SEND_CREATE_ROOM_CH = 8921;
        public const ushort NET_RECEIVE_CREATE_ROOM_CH = 8922;
        public const ushort NET_SEND_JOIN_ROOM = 6103;
        public const ushort NET_RECEIVE_JOIN_ROOM = 6104;
        public const ushort NET_SEND_LEAVE_ROOM = 6105;
        public const ushort NET_RECEIVE_LEAVE_ROOM = 6106;
        public const ushort NET_SEND_KICK_OUT_USER = 6107;
        public const ushort NET_RECEIVE_KICK_OUT_USER = 6108;
        public const ushort NET_SEND_SET_PASSWORD = 6109;
        public const ushort NET_RECEIVE_SET_PASSWORD = 6110;
        public const ushort NET_SEND_SET_GAME_MODE = 6111;
        public const ushort NET_RECEIVE_SET_GAME_MODE = 6112;
        public const ushort NET_SEND_SET_MAP = 6113;
        public const ushort NET_RECEIVE_SET_MAP = 6114;
        public const ushort NET_SEND_SET_READY = 6115;
        public const ushort NET_RECEIVE_SET_READY = 6116;
        public const ushort NET_SEND_SET_CANCEL = 6117;
        public const ushort NET_RECEIVE_SET_CANCEL = 6118;
        public const ushort NET_SEND_STAR_GAME = 6119;
        public const ushort NET_RECEIVE_STAR_GAME = 6120;
        /// <summary>
        /// 6881 and 6882 pair normally, but they are numerically far from the 6119 and 6120
        /// start-game pair they follow.
        /// </summary>
        public const ushort NET_SEND_STAR_GAME_TO = 6881;
        public const ushort NET_RECEIVE_STAR_GAME_TO = 6882;
        public const ushort NET_SEND_INVITE_FRIEND = 6121;
        public const ushort NET_RECEIVE_INVITE_FRIEND = 6122;
        /// <summary>
        /// 8941 and 8942 pair normally and sit in the 8900s with 8921, 8961 and 8971.
        /// </summary>
        public const ushort NET_SEND_INVITE_FRIEND_CN = 8941;
        public const ushort NET_RECEIVE_INVITE_FRIEND_CN = 8942;
        public const ushort NET_SEND_PLAYER_CHAT = 6123;
        public const ushort NET_RECEIVE_PLAYER_CHAT = 6124;
        public const ushort NET_SEND_REFRESH_CHANEL = 6125;
        public const ushort NET_SEND_REFRESH_ROOM = 6127;
        public const ushort NET_SEND_CANCEL_START_GAME = 6129;
        public const ushort NET_RECEIVE_CANCEL_START_GAME = 6130;
        public const ushort NET_SEND_SET_MODEL_MAP = 6131;
        public const ushort NET_RECEIVE_SET_MODEL_MAP = 6132;
        public const ushort NET_SEND_SET_BALANCE = 6133;
        public const ushort NET_RECEIVE_SET_BALANCE = 6134;
        public const ushort NET_SEND_CHANGE_TROOPS = 6135;
        public const ushort NET_RECEIVE_CHANGE_TROOPS = 6136;
        public const ushort NET_SEND_QUICK_JOIN_ROOM = 6137;
        public const ushort NET_RECEIVE_QUICK_JOIN_ROOM = 6138;
        public const ushort NET_SEND_IS_MATCHING_ENTER = 6139;
        public const ushort NET_RECEIVE_IS_MATCHING_ENTER = 6140;
        public const ushort NET_SEND_JUDGE_FIND_PLAYER = 6143;
        public const ushort NET_RECEIVE_JUDGE_FIND_PLAYER = 6144;
        public const ushort NET_SEND_JUDGE_FIND_ROOM = 6145;
        public const ushort NET_RECEIVE_JUDGE_FIND_ROOM = 6146;
        public const ushort NET_SEND_JUDGE_FIND_MODEMAP = 6147;
        public const ushort NET_RECEIVE_JUDGE_FIND_MODEMAP = 6148;
        /// <summary>
        /// 6149 is odd and has no receive name with the same suffix. 6150 belongs to
        /// NET_RECEIVE_FIGHT_REWARD_LIST, further down.
        /// </summary>
        public const ushort NET_SEND_JUDGE_FIND_ESMATCH = 6149;
        public const ushort NET_RECEIVE_ENTER_MATCHING = 6202;
        public const ushort NET_RECEIVE_LEAVE_MATCHING = 6204;
        /// <summary>
        /// 6221 to 6226 form three pairs. The names are spelled MATCHTING, which references must
        /// match.
        /// </summary>
        public const ushort NET_SEND_MATCHTING = 6221;
        public const ushort NET_RECEIVE_MATCHTING = 6222;
        public const ushort NET_SEND_UNMATCHTING = 6223;
        public const ushort NET_RECEIVE_UNMATCHTING = 6224;
        public const ushort NET_SEND_MATCHTING8 = 6225;
        public const ushort NET_RECEIVE_MATCHTING8 = 6226;
        /// <summary>
        /// 7042 is listed before its send, 7043, and send plus one, 7044, carries the _INFO name.
        /// </summary>
        public const ushort NET_RECEIVE_VIP_CLICK_GOLD = 7042;
        public const ushort NET_SEND_VIP_CLICK_GOLD = 7043;
        public const ushort NET_RECEIVE_VIP_CLICK_GOLD_INFO = 7044;
        /// <summary>
        /// 9202 and 9204 are receive-only, and 9251 and 9252 and 9103 and 9104 pair normally. The
        /// 9251 name uses the prefix NET_SEND_APP_ while its receive drops APP_.
        /// </summary>
        public const ushort NET_RECEIVE_SOMEONE_INTO_ROOM = 9202;
        public const ushort NET_RECEIVE_SOMEONE_LEAVE_ROOM = 9204;
        public const ushort NET_SEND_APP_ROOMLIST_DATA = 9251;
        public const ushort NET_RECEIVE_ROOMLIST_DATA = 9252;
        public const ushort NET_SEND_INTO_CHOOSED_ROOM = 9103;
        public const ushort NET_RECEIVE_INTO_CHOOSED_ROOM = 9104;
        public const ushort NET_SEND_PLAYER_CHANGE_NAME = 7013;
        public const ushort NET_RECEIVE_PLAYER_CHANGE_NAME = 7014;
        /// <summary>
        /// 7222 is receive-only, and 7223 to 7228 form three pairs. 7230 follows as a lone even
        /// value.
        /// </summary>
        public const ushort NET_RECEIVE_PROP_DATA = 7222;
        public const ushort NET_SEND_BUY_PROP_DATA = 7223;
        public const ushort NET_RECEIVE_BUY_PROP_DATA = 7224;
        public const ushort NET_SEND_SELL_PROP_DATA = 7225;
        public const ushort NET_RECEIVE_SELL_PROP_DATA = 7226;
        public const ushort NET_SEND_USE_PROP_DATA = 7227;
        public const ushort NET_RECEIVE_USE_PROP_DATA = 7228;
        public const ushort NET_RECEIVE_USE_ITEMEX_DATA = 7230;
        /// <summary>
        /// 7235 to 7238 form two odd and even pairs, placed just after the 7230 value.
        /// </summary>
        public const ushort NET_SEND_UAVSKILL_UNLOCK = 7235;
        public const ushort NET_RECEIVE_UAVSKILL_UNLOCK = 7236;
        public const ushort NET_SEND_UAVSKILL_SETTING = 7237;
        public const ushort NET_RECEIVE_UAVSKILL_SETTING = 7238;
        /// <summary>
        /// 37206 is the highest value in the file and the only one above 32767, so it fits a ushort
        /// but casting it to short gives 37206 minus 65536, which is -28330. It is also exactly
        /// 30000 above NET_RECEIVE_GUN_REFRESH at 7206.
        /// </summary>
        public const ushort NET_RECEIVE_NEW_ITEM_DATA_UPDATE = 37206;
        /// <summary>
        /// 7273 is answered by number at 7274, which is listed three lines later, after the
        /// separate 8881 and 8882 pair. 7272 and 7278 are receive-only.
        /// </summary>
        public const ushort NET_RECEIVE_LANDING_PRIZE = 7272;
        public const ushort NET_SEND_GET_LANDING_PRIZE = 7273;
        public const ushort NET_SEND_GET_CHECK_LANDING_PRIZE = 8881;
        public const ushort NET_RECEIVE_GET_CHECK_LANDING_PRIZE = 8882;
        public const ushort NET_RECEIVE_GET_LANDING_PRIZE = 7274;
        public const ushort NET_RECEIVE_GET_IS_OPEN_LANDING_PRIZE = 7278;
        /// <summary>
        /// The send name is spelled CZLL and the receive CZIL, but 7515 and 7516 still pair by
        /// number.
        /// </summary>
        public const ushort NET_SEND_CHARGE_TASK_CZLL_GET = 7515;
        public const ushort NET_RECEIVE_CHARGE_TASK_CZIL_GET = 7516;
        /// <summary>
        /// 7250, 7806 and 7800 are even receive-only values, listed in neither numeric nor
        /// alphabetical order.
        /// </summary>
        public const ushort NET_RECEIVE_SHOP_GIFT_DATA = 7250;
        public const ushort NET_RECEIVE_SHOP_LIST = 7806;
        public const ushort NET_RECEIVE_CLEAR_SHOP_LIST = 7800;
        public const ushort NET_RECEIVE_WINSTORE_GUN_DATA = 7282;
        /// <summary>
        /// 7283 to 7290 form four odd and even draw pairs, followed by receive-only values at 7292
        /// and 7298.
        /// </summary>
        public const ushort NET_SEND_GOLD_DRAW_TIME = 7283;
        public const ushort NET_RECEIVE_GOLD_DRAW_TIME = 7284;
        public const ushort NET_SEND_GOLD_DRAW_FREE = 7285;
        public const ushort NET_RECEIVE_GOLD_DRAW_FREE = 7286;
        public const ushort NET_SEND_DIAMOND_DRAW_TIME = 7287;
        public const ushort NET_RECEIVE_DIAMOND_DRAW_TIME = 7288;
        public const ushort NET_SEND_DIAMOND_DRAW_FREE = 7289;
        public const ushort NET_RECEIVE_DIAMOND_DRAW_FREE = 7290;
        public const ushort NET_RECEIVE_DRAW_RESULT = 7292;
        public const ushort NET_RECEIVE_DRAW_SMALLBAG = 7298;
        /// <summary>
        /// 7341 to 7352 and 7357 and 7358 pair normally. 7348, 7356, 7370 and 7372 to 7380 are
        /// receive-only values in the same range.
        /// </summary>
        public const ushort NET_SEND_SET_IS_ADD_FRIEND = 7341;
        public const ushort NET_RECEIVE_SET_IS_ADD_FRIEND = 7342;
        public const ushort NET_SEND_ADD_TO_BLACKLIST = 7343;
        public const ushort NET_RECEIVE_ADD_TO_BLACKLIST = 7344;
        public const ushort NET_SEND_DELETED_FROM_BLACKLIST = 7345;
        public const ushort NET_RECEIVE_DELETED_FROM_BLACKLIST = 7346;
        public const ushort NET_SEND_ADD_FRIEND = 7361;
        public const ushort NET_RECEIVE_ADD_FRIEND = 7362;
        public const ushort NET_RECEIVE_SOMEONE_ADD_YOU_TO_FRIEND = 7348;
        /// <summary>
        /// The send name is spelled ADDFRIEN, without the final D of its receive partner, which
        /// must be kept when the name is referenced.
        /// </summary>
        public const ushort NET_SEND_AGREED_SOMEONE_ADDFRIEN = 7349;
        public const ushort NET_RECEIVE_AGREED_SOMEONE_ADDFRIEND = 7350;
        public const ushort NET_SEND_REFUSED_SOMEONE_ADDFRIEND = 7351;
        public const ushort NET_RECEIVE_REFUSED_SOMEONE_ADDFRIEND = 7352;
        public const ushort NET_SEND_DELETED_FRIEND = 7357;
        public const ushort NET_RECEIVE_DELETED_FRIEND = 7358;
        public const ushort NET_RECEIVE_DELETED_BY_OTHER = 7370;
        public const ushort NET_RECEIVE_ADD_FRIEND_BY_OTHER = 7356;
        public const ushort NET_RECEIVE_FRIEND_LIST_INFO = 7372;
        public const ushort NET_RECEIVE_BLACK_LIST_INFO = 7380;
        public const ushort NET_RECEIVE_FRIEND_IS_ONLINE = 7374;
        /// <summary>
        /// The friend-chat sends, 4201 and 4203, are answered by name at 7384 and 7386, in a
        /// different thousand. 4202 and 4204 are not defined.
        /// </summary>
        public const ushort NET_SEND_FRIEND_CHAT = 4201;
        public const ushort NET_RECEIVE_FRIEND_CHAT = 7384;
        public const ushort NET_SEND_DELETED_FRIEND_CHAT = 4203;
        public const ushort NET_RECEIVE_DELETED_FRIEND_CHAT = 7386;
        /// <summary>
        /// 7830, 7832 and 7884 are even receive-only values.
        /// </summary>
        public const ushort NET_RECEIVE_PLAYER_KICK = 7830;
        public const ushort NET_RECEIVE_PLAYER_GAG = 7832;
        public const ushort NET_RECEIVE_CHAT_LEVEL = 7884;
        /// <summary>
        /// All seven LUCKYGUY names, both send and receive, have the value 1, so comparing against
        /// any one of them matches all seven. Only one of them can be a case label in a given
        /// switch statement.
        /// </summary>
        public const ushort NET_RECEIVE_LUCKYGUY_DATA = 1;
        public const ushort NET_SEND_LUCKYGUY_FREE = 1;
        public const ushort NET_RECEIVE_LUCKYGUY_FREE = 1;
        public const ushort NET_SEND_LUCKYGUY_DIAMOND = 1;
        public const ushort NET_RECEIVE_LUCKYGUY_DIAMOND = 1;
        public const ushort NET_SEND_LUCKYGUY_TENTIMES = 1;
        public const ushort NET_RECEIVE_LUCKYGUY_TENTIMES = 1;
        /// <summary>
        /// 7430 and 7294 are receive-only, and 7295 and 7296 pair normally.
        /// </summary>
        public const ushort NET_RECEIVE_GASHAPON_LUCK_DATA = 7430;
        public const ushort NET_RECEIVE_GASHAPON_SELECT_LIST = 7294;
        public const ushort NET_SEND_GASHAPON_SELECT_DATA = 7295;
        public const ushort NET_RECEIVE_GASHAPON_SELECT_DATA = 7296;
        /// <summary>
        /// The RANAGE names run from 7434 to 7448, with pairs at 7435 and 7436, 7441 and 7442, and
        /// 7447 and 7448. The NEW2 pair sits apart at 8971 and 8972.
        /// </summary>
        public const ushort NET_RECEIVE_RANAGE_SERVER_DATA = 7434;
        public const ushort NET_SEND_RANAGE_BY_FIRE = 7435;
        public const ushort NET_RECEIVE_RANAGE_BY_FIRE = 7436;
        public const ushort NET_RECEIVE_RANAGE_SERVER_DATA_NEW = 7440;
        public const ushort NET_SEND_RANAGE_BY_FIRE_NEW = 7441;
        public const ushort NET_RECEIVE_RANAGE_BY_FIRE_NEW = 7442;
        public const ushort NET_RECEIVE_RANAGE_SERVER_LUCK = 7444;
        public const ushort NET_RECEIVE_SLOTMACHINE_INFO = 7446;
        public const ushort NET_SEND_SLOTMACHINE = 7447;
        public const ushort NET_RECEIVE_SLOTMACHINE = 7448;
        public const ushort NET_SEND_RANAGE_BY_FIRE_NEW2 = 8971;
        public const ushort NET_RECEIVE_RANAGE_BY_FIRE_NEW2 = 8972;
        /// <summary>
        /// 7404 is listed before the 7401 and 7402 pair it sits above. The ITEMCO pair, 8801 and
        /// 8802, is in the 8800s.
        /// </summary>
        public const ushort NET_RECEIVE_SHOP_DATA = 7404;
        public const ushort NET_SEND_BUY_GOODS = 7401;
        public const ushort NET_RECEIVE_BUY_GOODS = 7402;
        public const ushort NET_SEND_BUY_ITEMCO = 8801;
        public const ushort NET_RECEIVE_BUY_ITEMCO = 8802;
        /// <summary>
        /// 7413 to 7416 form two pairs. 7418 and 7420 are receive-only, and 7426 appears much
        /// earlier in the file.
        /// </summary>
        public const ushort NET_SEND_EXCHANGE_COIN = 7413;
        public const ushort NET_RECEIVE_EXCHANGE_COIN = 7414;
        public const ushort NET_SEND_ESPORT_COIN = 7415;
        public const ushort NET_RECEIVE_ESPORT_COIN = 7416;
        public const ushort NET_RECEIVE_DAILY_SHOP_CLEAN_UP = 7418;
        public const ushort NET_RECEIVE_DAILY_SHOP_ITEM_COUNT = 7420;
        /// <summary>
        /// 7463 and 7464 pair by number. The double variant, 7467, has no 7468 in the file, and the
        /// first-time variant pairs at 8823 and 8824.
        /// </summary>
        public const ushort NET_RECEIVE_QIANDAO_UPDATE_R = 7462;
        public const ushort NET_SEND_QIANDAO_SET = 7463;
        public const ushort NET_SEND_DOUBLE_QIANDAO_SET = 7467;
        public const ushort NET_RECEIVE_QIANDAO_SET_R = 7464;
        /// <summary>
        /// 7058 is a lone even value. The exchange trio below is 7451, then 7452, then 7454.
        /// </summary>
        public const ushort NET_RECEIVE_FIGHTRESULE_REMAIN = 7058;
        public const ushort NET_SEND_QIANDAO_SET_FIRST = 8823;
        public const ushort NET_RECEIVE_QIANDAO_SET_FIRST_R = 8824;
        public const ushort NET_SEND_EXCHANGE_GET = 7451;
        public const ushort NET_RECEIVE_EXCHANGE_GET = 7452;
        public const ushort NET_RECEIVE_EXCHANGE_IS_OPEN = 7454;
        /// <summary>
        /// 2026 is the only constant in the 2000s apart from 2114. 6150 on the next line is the
        /// value next to the unpaired send at 6149.
        /// </summary>
        public const ushort NET_RECEIVE_FIGHT_REWARD = 2026;
        public const ushort NET_RECEIVE_FIGHT_REWARD_LIST = 6150;
        public const ushort NET_RECEIVE_TASK_DATA = 7502;
        /// <summary>
        /// 任务时间
        /// </summary>
        public const ushort NET_RECEIVE_S_Time = 7514;
        /// <summary>
        /// 17502 is exactly 10000 above NET_RECEIVE_TASK_DATA at 7502. GUIDE_INIT, at 17504, has no
        /// NET_ prefix.
        /// </summary>
        public const ushort NET_RECEIVE_TASK_CHANGE = 17502;
        public const ushort GUIDE_INIT = 17504;
        public const ushort NET_RECEIVE_TASK_DELETED = 7504;
        /// <summary>
        /// 7505 and 7506, 8811 and 8812, 7509 and 7510, and 7511 and 7512 pair normally.
        /// </summary>
        public const ushort NET_SEND_GET_TASK_PRIZE = 7505;
        public const ushort NET_RECEIVE_GET_TASK_PRIZE = 7506;
        public const ushort NET_SEND_GET_TASK_SCORE = 8811;
        public const ushort NET_RECEIVE_GET_TASK_SCORE = 8812;
        public const ushort NET_SEND_GET_TASK_SCORE_PRIZE = 7509;
        public const ushort NET_RECEIVE_GET_TASK_SCORE_PRIZE = 7510;
        public const ushort NET_SEND_REFRESH_MISSION = 7511;
        public const ushort NET_RECEIVE_REFRESH_MISSION = 7512;
        /// <summary>
        /// 7531 to 7561 are odd sends whose even partners are not defined in this file.
        /// </summary>
        public const ushort NET_SEND_DAILY_TASK = 7531;
        public const ushort NET_SEND_KILLBOSS_TASK = 7533;
        public const ushort NET_SEND_WEAPONS_COLLECT = 7535;
        public const ushort NET_SEND_LEVEL_TASK = 7537;
        public const ushort NET_SEND_PVE_CHECKPOINT = 7539;
        public const ushort NET_SEND_LOTTERY = 7541;
        /// <summary>
        /// The share-mission send is 7565, and its receive name is 7508 rather than 7566.
        /// </summary>
        public const ushort NET_SEND_SHARE_MISSION = 7565;
        public const ushort NET_RECEIVE_SHARE_MISSION = 7508;
        public const ushort NET_SEND_KILL_MONSTER_COUNT = 7543;
        public const ushort NET_SEND_HEAD_SHOT_MONSTER_COUNT = 7545;
        public const ushort NET_SEND_DEAD_COUNT = 7547;
        public const ushort NET_SEND_COMPLETE_STAGE = 7549;
        public const ushort NET_SEND_WIN_IN_MODE = 7551;
        public const ushort NET_SEND_KILL_USER_IN_MODE = 7553;
        public const ushort NET_SEND_KILL_HEADER_USER_IN_MODE = 7555;
        public const ushort NET_SEND_C4_INSTALL = 7557;
        public const ushort NET_SEND_C4_DEMOLITION = 7559;
        public const ushort NET_SEND_GAME_WIN = 7561;
        /// <summary>
        /// 7406 is receive-only, and 7407 to 7412 form three pairs.
        /// </summary>
        public const ushort NET_RECEIVE_GET_MYDRAVIVO_DATA = 7406;
        public const ushort NET_SEND_BUY_MYDRAVIVO_GOODS = 7407;
        public const ushort NET_RECEIVE_BUY_MYDRAVIVO_GOODS = 7408;
        public const ushort NET_SEND_REFRESH_MYDRAVIVO_SHOP_BY_FREE = 7409;
        public const ushort NET_RECEIVE_REFRESH_MYDRAVIVO_SHOP_BY_FREE = 7410;
        public const ushort NET_SEND_REFRESH_MYDRAVIVO_SHOP_BY_DIAMOND = 7411;
        public const ushort NET_RECEIVE_REFRESH_MYDRAVIVO_SHOP_BY_DIAMOND = 7412;
        public const ushort NET_RECEIVE_GET_GOOD_ITEM = 7438;
        /// <summary>
        /// The receive name is 998 and the send name is 0, the same value as NONE. These are the
        /// only values below 1000 apart from NONE and the seven LUCKYGUY names.
        /// </summary>
        public const ushort NET_RECEIVE_GET_EQUIP_INTENSIFY_INFO = 998;
        public const ushort NET_SEND_GET_EQUIP_INTENSIFY_INFO = 0;
        /// <summary>
        /// The activity values run from 7740 to 7764 and mix receive-only evens with the pairs 7753
        /// and 7754 and 7763 and 7764.
        /// </summary>
        public const ushort NET_RECEIVE_ADD_ACTIVITY = 7740;
        public const ushort NET_RECEIVE_REMOVE_ACTIVITY = 7742;
        public const ushort NET_RECEIVE_ACTIVITY_SHOW = 7750;
        public const ushort NET_RECEIVE_ACTIVITY_REWARD_DATA = 7752;
        public const ushort NET_SEND_ACTIVITY_DATA = 7753;
        /// <summary>
        /// NET_SEND_GET_GUN_REWARD, at 7839, is placed among the activity constants, but its value
        /// lies between the gun-reward receive names 7838 and 7840, declared much earlier.
        /// </summary>
        public const ushort NET_SEND_GET_GUN_REWARD = 7839;
        public const ushort NET_RECEIVE_ACTIVITY_DATA_RESULT = 7754;
        /// <summary>
        /// 7034 falls outside the 7740 to 7764 activity range it is listed in.
        /// </summary>
        public const ushort NET_RECEIVE_ACTIVITY_RECHARGE = 7034;
        public const ushort NET_RECEIVE_ACTIVITY_REWARD_PROGESS = 7762;
        public const ushort NET_SEND_ACTIVITY_REWARD_GET = 7763;
        public const ushort NET_RECEIVE_ACTIVITY_REWARD_GET_RESULT = 7764;
        /// <summary>
        /// 7602 is receive-only, and 7605 to 7610 and 7641 and 7642 form pairs.
        /// </summary>
        public const ushort NET_RECEIVE_PVE_DATA = 7602;
        public const ushort NET_SEND_PVE_INTO = 7605;
        public const ushort NET_RECEIVE_PVE_INTO = 7606;
        public const ushort NET_SEND_PVE_FINISH = 7607;
        public const ushort NET_RECEIVE_PVE_FINISH = 7608;
        public const ushort NET_SEND_PVE_REWARD = 7609;
        public const ushort NET_RECEIVE_PVE_REWARD = 7610;
        public const ushort NET_SEND_UPDATE_SERVER_VALUE = 7641;
        public const ushort NET_RECEIVE_UPDATE_SERVER_VALUE = 7642;
        /// <summary>
        /// 11001 to 11016 are rank-list pairs. 11005 and 11006 are listed after 11007 and 11008,
        /// and 11003 and 11004 and 11009 to 11014 appear further down.
        /// </summary>
        public const ushort NET_SEND_GET_RANKLIST_DAY = 11001;
        public const ushort NET_RECEIVE_RANKLIST_DAY = 11002;
        public const ushort NET_SEND_GET_RANKLIST_GRID = 11007;
        public const ushort NET_RECEIVE_GET_RANKLIST_GRID = 11008;
        public const ushort NET_SEND_GET_RANKLIST_SPORTS = 11005;
        public const ushort NET_RECEIVE_GET_RANKLIST_SPORTS = 11006;
        public const ushort NET_SEND_GET_RANKLIST_CONSUME = 11015;
        public const ushort NET_RECEIVE_GET_RANKLIST_CONSUME = 11016;
        /// <summary>
        /// 7667 pairs by number with 7668, although the receive name drops the FOR_RANKLIST suffix.
        /// </summary>
        public const ushort NET_SEND_GET_OTHERPLAYER_DATA_FOR_RANKLIST = 7667;
        public const ushort NET_RECEIVE_GET_OTHERPLAYER_DATA = 7668;
        /// <summary>
        /// 7681 to 7684 pair normally. The per-chat send, 7685, has no 7686, and 7688 to 7700 are a
        /// mix of receive-only and paired horn values.
        /// </summary>
        public const ushort NET_SEND_PUBLIC_CHAT = 7681;
        public const ushort NET_RECEIVE_PUBLIC_CHAT = 7682;
        public const ushort NET_SEND_TEAM_CHAT = 7683;
        public const ushort NET_RECEIVE_TEAM_CHAT = 7684;
        public const ushort NET_SEND_PER_CHAT = 7685;
        public const ushort NET_RECEIVE_PUBLIC_CHAT_MESSAGE = 7688;
        public const ushort NET_RECEIVE_TEAM_CHAT_MESSAGE = 7690;
        public const ushort NET_RECEIVE_PER_CHAT_MESSAGE = 7692;
        public const ushort NET_SEND_HORN_CHAT = 7693;
        public const ushort NET_RECEIVE_HORN_CHAT = 7694;
        public const ushort NET_RECEIVE_HORN_CHAT_MESSAGE = 7696;
        public const ushort NET_SEND_HORN_CHAT_DIAMOED = 7697;
        public const ushort NET_RECEIVE_HORN_CHAT_DIAMOED = 7698;
        public const ushort NET_RECEIVE_HORN_CHAT_DIAMOED_MESSAGE = 7700;
        /// <summary>
        /// The chat-server send is 8101 and its receive name is 8202, not send plus one.
        /// </summary>
        public const ushort NET_SEND_CHAT_SERVER = 8101;
        public const ushort NET_RECEIVE_CHAT_SERVER = 8202;
        /// <summary>
        /// The prohibit send, 7881, sits one above its receive-only neighbour at 7880. The kick
        /// pair is listed receive first (7886) and send second (7885).
        /// </summary>
        public const ushort NET_RECEIVE_PROHIBIT_STATE = 7880;
        public const ushort NET_SEND_CHAT_PROHIBIT = 7881;
        public const ushort NET_RECEIVE_KICK_STATE = 7886;
        public const ushort NET_SEND_KICK_PLAYER = 7885;
        /// <summary>
        /// Send 7705 is followed by 7706 (_B) and a separate 7708. 7709 and 7710 follow the same _B
        /// pattern.
        /// </summary>
        public const ushort NET_SEND_CHAT = 7705;
        public const ushort NET_RECEIVE_CHAT_B = 7706;
        public const ushort NET_RECEIVE_CHAT = 7708;
        public const ushort NET_SEND_PRIVATE_CHAT_READ = 7709;
        public const ushort NET_RECEIVE_PRIVATE_CHAT_READ_B = 7710;
        /// <summary>
        /// 7570 is receive-only, and 7571 and 7572 pair normally. 7573 and 7575 are sends with no
        /// even partner, and 7577 and 7578 pair normally.
        /// </summary>
        public const ushort NET_RECEIVE_UNLOCK_MISSION = 7570;
        public const ushort NET_SEND_SINGLE_MISSION_COMPLETE = 7571;
        public const ushort NET_RECEIVE_SINGLE_MISSION_COMPLETE = 7572;
        public const ushort NET_SEND_SINGLE_MISSION_DATA = 7573;
        public const ushort NET_SEND_PVE_COMPLETE = 7575;
        public const ushort NET_SEND_BEST_FALL = 7577;
        public const ushort NET_RECEIVE_BEST_FALL = 7578;
        /// <summary>
        /// This pair reverses the usual parity: the send name is even, 8300, and its receive name
        /// is odd, 8301.
        /// </summary>
        public const ushort NET_SEND_DRAW = 8300;
        public const ushort NET_RECEIVE_SEND_DRAW = 8301;
        /// <summary>
        /// 7121 to 7130 form UAV pairs, except that 7126 is a receive-only item-removal value
        /// between them.
        /// </summary>
        public const ushort NET_SEND_UAV_STRENGTHEN = 7121;
        public const ushort NET_RECEIVE_UAV_STRENGTHEN = 7122;
        public const ushort NET_SEND_UAV_ADVANCED = 7123;
        public const ushort NET_RECEIVE_UAV_ADVANCED = 7124;
        public const ushort NET_SEND_UAV_REMODEL = 7129;
        public const ushort NET_RECEIVE_UAV_REMODEL = 7130;
        public const ushort NET_RECEIVE_ITEM_REMOVE = 7126;
        /// <summary>
        /// 4000 to 4018 form an even receive-only run, with its sends starting at 4101.
        /// </summary>
        public const ushort NET_RECEIVE_FRIEND_SETTING = 4000;
        public const ushort NET_RECEIVE_ADD_FRIEND_LIST = 4002;
        public const ushort NET_REVEIVE_REPOVE_FRIEND_DATA = 4004;
        public const ushort NET_RECEIVE_ADD_BLACK_DATA = 4006;
        public const ushort NET_RECEIVE_REMOVE_BLACK_DATA = 4008;
        public const ushort NET_RECEIVE_FRIEND_APPLY_DATA = 4010;
        public const ushort NET_RECEIVE_REMOVE_FRIEND_APPLY_DATA = 4012;
        public const ushort NET_RECEIVE_FRIEND_IS_ONLINE_DATA = 4014;
        public const ushort NET_RECEIVE_FRIEND_CHAT_DATA = 4016;
        public const ushort NET_RECEIVE_SERVICEFRIEND_REDPOINT = 4018;
        /// <summary>
        /// 4101 to 4118 pair normally. 4123 is answered by name at 4124, and 4131 has no 4132 in
        /// the file. The ADDS variant pairs at 8891 and 8892.
        /// </summary>
        public const ushort NET_SEND_FRIEND_SETTING = 4101;
        public const ushort NET_RECEIVE_FRIEND_SETTING_RETURN = 4102;
        public const ushort NET_SEND_APPLY_ADD_FRIEND_OTHER = 4103;
        public const ushort NET_RECEIVE_APPLY_ADD_FRIEND_OTHER = 4104;
        public const ushort NET_SEND_APPLY_ADDS_FRIEND_OTHER = 8891;
        public const ushort NET_RECEIVE_APPLY_ADDS_FRIEND_OTHER = 8892;
        public const ushort NET_SEND_REFUSED_APPLY_ADD = 4105;
        public const ushort NET_RECEIVE_REFUSED_APPLY_ADD = 4106;
        public const ushort NET_SEND_AGREE_APPLY_ADD = 4107;
        public const ushort NET_RECEIVE_AGREE_APPLY_ADD = 4108;
        public const ushort NET_RECEIVE_OTHER_AGREE_ADD_YOU = 4110;
        public const ushort NET_SEND_DELETE_FRIEND = 4111;
        public const ushort NET_RECEIVE_DELETE_FRIEND = 4112;
        public const ushort NET_RECEIVE_DELETE_FRIEND_BY_OTHER = 4114;
        public const ushort NET_SEND_ADD_OTHER_TO_BLACK = 4115;
        public const ushort NET_RECEIVE_ADD_OTHER_TO_BLACK = 4116;
        public const ushort NET_SEND_DELETE_OTHER_FROM_BLACK = 4117;
        public const ushort NET_RECEIVE_DELETE_OTHER_FROM_BLACK = 4118;
        public const ushort NET_SEND_REFRESH_FRIEND = 4123;
        public const ushort NET_RECEIVE_SEARCH_FRIEND = 4124;
        public const ushort NET_SEND_FOLLOW_FRIEND = 4125;
        public const ushort NET_RECEIVE_FOLLOW_FRIEND = 4126;
        public const ushort NET_RECEIVE_FRIEND_ONLINE = 4128;
        public const ushort NET_SEND_SEARCH_FRIEND = 4131;
        /// <summary>
        /// 10002 to 10008 are receive-only, and 10101 to 10104 form two pairs.
        /// </summary>
        public const ushort NET_RECEIVE_START_KICK_SOMEONE_DATA = 10002;
        public const ushort NET_RECEIVE_PARTICIPATE_KICK_SOMEONE_DATA = 10004;
        public const ushort NET_RECEIVE_SELF_BE_KICK = 10006;
        public const ushort NET_RECEIVE_KEEPOFF_BE_KICK = 10008;
        public const ushort NET_SEND_START_KICK_SOMEONE = 10101;
        public const ushort NET_RECEIVE_START_KICK_SOMEONE = 10102;
        public const ushort NET_SEND_PARTICIPATE_KICK_SOMEONE = 10103;
        public const ushort NET_RECEIVE_PARTICIPATE_KICK_SOMEONE = 10104;
        /// <summary>
        /// The send name is spelled INGO and its receive partner INFO, and they pair by number at
        /// 11003 and 11004.
        /// </summary>
        public const ushort NET_SEND_PLAYER_FIGHT_INGO = 11003;
        public const ushort NET_RECEIVE_PLAYER_FIGHT_INFO = 11004;
        public const ushort NET_SEND_QUALIFYING_RANK_DATA = 11009;
        public const ushort NET_RECEIVE_QUALIFYING_RANK_DATA = 11010;
        public const ushort NET_SEND_PLAYER_QUALIFYING_INFO = 11011;
        public const ushort NET_RECEIVE_PLAYER_QUALIFYING_INFO = 11012;
        /// <summary>
        /// 5312 continues the 5300 receive run but is placed among the 11000 to 12000 team values.
        /// </summary>
        public const ushort NET_RECEIVE_TEAM_QUALIFYING_GAME_DATA = 5312;
        /// <summary>
        /// 12002 to 12012 form an even receive-only run.
        /// </summary>
        public const ushort NET_RECEIVE_QUALIFYINGTEAM_PERSONAL = 12002;
        public const ushort NET_RECEIVE_APPLY_QUALIFYINGTEAM_PLAYER_INFO = 12004;
        public const ushort NET_RECEIVE_INVITE_QUALIFYINGTEAM_PLAYER_INFO = 12006;
        public const ushort NET_RECEIVE_PLAYER_LEAVE_TEAM = 12008;
        public const ushort NET_RECEIVE_REMOVE__JOINLIST = 12010;
        public const ushort NET_RECEIVE_CREATE_QUALIFYINGTEAM = 12102;
        /// <summary>
        /// 32004, 32010 and 32118 are exactly 20000 above 12004, 12010 and 12118. All three are
        /// below 32767, so they also fit a signed 16-bit value.
        /// </summary>
        public const ushort NET_RECEIVE_APPLY_QUALIFYINGTEAM_PLAYER_INFO_C = 32004;
        public const ushort NET_RECEIVE_REMOVE__JOINLIST_C = 32010;
        public const ushort NET_RECEIVE_ACCEPT_JOIN_QUALIFYINGTEAM_C = 32118;
        /// <summary>
        /// 12102 to 12128 are even and are matched to the odd sends from 12101 to 12127 listed
        /// further down.
        /// </summary>
        public const ushort NET_RECEIVE_DISBAND_QUALIFYINGTEAM = 12104;
        public const ushort NET_RECEIVE_JOIN_QUALIFYINGTEAM = 12106;
        public const ushort NET_RECEIVE_QUIT_QUALIFYINGTEAM = 12108;
        public const ushort NET_RECEIVE_KICK_QUALIFYINGTEAM = 12110;
        public const ushort NET_RECEIVE_HONOR_QUALIFYINGTEAM = 12112;
        public const ushort NET_RECEIVE_QUALIFYINGTEAM_NAME = 12114;
        public const ushort NET_RECEIVE_APPLY_JOIN_QUALIFYINGTEAM = 12116;
        public const ushort NET_RECEIVE_ACCEPT_JOIN_QUALIFYINGTEAM = 12118;
        public const ushort NET_RECEIVE_DENY_JOIN_QUALIFYINGTEAM = 12120;
        public const ushort NET_RECEIVE_INVITE_PLAYER_JOIN_TEAM = 12122;
        public const ushort NET_RECEIVE_SEARCH_QUALIFYING_TEAM = 12124;
        public const ushort NET_RECEIVE_RECOMMEND_QUALIFYING_TEAM = 12126;
        public const ushort NET_RECEIVE_TEAM_QUALIFYING_OPEN = 12012;
        /// <summary>
        /// 12200 to 12214 are receive-only, and 12302 to 12318 are matched to the sends from 12301
        /// to 12317.
        /// </summary>
        public const ushort NET_RECEIVE_QTEAM_ROOM_INFO = 12200;
        public const ushort NET_RECEIVE_QTEAM_LEAVE_ROOM_INFO = 12204;
        public const ushort NET_RECEIVE_QTEAM_FIGHT_INFO = 12206;
        public const ushort NET_RECEIVE_QTEAM_INVITE_ROOM_INFO = 12208;
        public const ushort NET_RECEIVE_QTEAM_ROOM_READY = 12210;
        public const ushort NET_RECEIVE_TQ_FIGHT_PEOPLE = 12214;
        public const ushort NET_RECEIVE_QTEAM_CREATE_ROOM = 12302;
        public const ushort NET_RECEIVE_QTEAM_ENTER_ROOM = 12304;
        public const ushort NET_RECEIVE_QTEAM_LEAVE_ROOM = 12306;
        public const ushort NET_RECEIVE_QTEAM_KICK_PLAYER = 12308;
        public const ushort NET_RECEIVE_PLAYER_INVITE_QTEAM = 12310;
        public const ushort NET_RECEIVE_PLAYER_QTEAM_READY = 12312;
        public const ushort NET_RECEIVE_PLAYER_QTEAM_CANCEL_READY = 12314;
        public const ushort NET_RECEIVE_PLAYER_START_QTEAM = 12316;
        public const ushort NET_RECEIVE_QTEAM_SET_MODE = 12318;
        public const ushort NET_RECEIVE_TEAM_QUALIFYING_CHAT = 12212;
        public const ushort NET_RECEIVE_TEAM_QUALIFYING_RANK = 12128;
        public const ushort NET_SEND_CREATE_QUALIFYINGTEAM = 12101;
        public const ushort NET_SEND_DISBAND_QUALIFYINGTEAM = 12103;
        public const ushort NET_SEND_JOIN_QUALIFYINGTEAM = 12105;
        public const ushort NET_SEND_QUIT_QUALIFYINGTEAM = 12107;
        public const ushort NET_SEND_KICK_QUALIFYINGTEAM = 12109;
        public const ushort NET_SEND_HONOR_QUALIFYINGTEAM = 12111;
        public const ushort NET_SEND_QUALIFYINGTEAM_NAME = 12113;
        public const ushort NET_SEND_APPLY_JOIN_QUALIFYINGTEAM = 12115;
        public const ushort NET_SEND_ACCEPT_JOIN_QUALIFYINGTEAM = 12117;
        public const ushort NET_SEND_DENY_JOIN_QUALIFYINGTEAM = 12119;
        public const ushort NET_SEND_INVITE_PLAYER_JOIN_TEAM = 12121;
        public const ushort NET_SEND_SEARCH_QUALIFYING_TEAM = 12123;
        public const ushort NET_SEND_RECOMMEND_QUALIFYING_TEAM = 12125;
        /// <summary>
        /// The team-qualifying chat send is 12319, and its receive name is 12212, not send plus
        /// one.
        /// </summary>
        public const ushort NET_SEND_TEAM_QUALIFYING_CHAT = 12319;
        public const ushort NET_SEND_TEAM_QUALIFYING_RANK = 12127;
        public const ushort NET_SEND_QTEAM_CREATE_ROOM = 12301;
        public const ushort NET_SEND_QTEAM_ENTER_ROOM = 12303;
        public const ushort NET_SEND_QTEAM_LEAVE_ROOM = 12305;
        /// <summary>
        /// 12331 has no 12332 in the file.
        /// </summary>
        public const ushort NET_SEND_QTEAM_CANCEL_Match = 12331;
        public const ushort NET_SEND_QTEAM_KICK_PLAYER = 12307;
        public const ushort NET_SEND_INVITE_PLAYER_QTEAM_TEAM = 12309;
        public const ushort NET_SEND_PLAYER_QTEAM_READY = 12311;
        public const ushort NET_SEND_PLAYER_QTEAM_CANCEL_READY = 12313;
        public const ushort NET_SEND_PLAYER_START_QTEAM = 12315;
        public const ushort NET_SEND_QTEAM_SET_MODE = 12317;
        /// <summary>
        /// 12323 and 12324 pair by number despite the TQ_ prefix on the receive name. 12325 has no
        /// partner.
        /// </summary>
        public const ushort NET_SEND_SEASON_INFO = 12323;
        public const ushort NET_RECEIVE_TQ_SEASON_INFO = 12324;
        public const ushort NET_SEND_GET_ROOM_DATA = 12325;
        /// <summary>
        /// 11013 and 11014 pair normally, completing the 11000-range rank values.
        /// </summary>
        public const ushort NET_SEND_CLEAR_PLAYER_QUALIFYING_TAOPAO = 11013;
        public const ushort NET_RECEIVE_CLEAR_PLAYER_QUALIFYING_TAOPAO = 11014;
        /// <summary>
        /// 2114 is an isolated even value, the highest in the 2000s.
        /// </summary>
        public const ushort NET_RECEIVE_DISCONNECT_BY_PHOTON = 2114;
        public const ushort NET_RECEIVE_JUDGE_LOCK = 7852;
        public const ushort NET_RECEIVE_IS_JUDGE = 7856;
        public const ushort NET_RECEIVE_ATHLETICS_FIGHT_COUNT = 7860;
        public const ushort NET_RECEIVE_GVG_INTERNATIONAL_ONOFF = 7870;
        public const ushort NET_RECEIVE_PLAYER_ABLERECHARGE = 7834;
        public const ushort NET_RECEIVE_IS_PLAYER_ACTIVE_VR = 7842;
        public const ushort NET_SEND_PLAYER_ACTIVE_VR = 7843;
        public const ushort NET_RECEIVE_PLAYER_ACTIVE_VR = 7844;
        /// <summary>
        /// 7048 is receive-only, and 7049 to 7052 form two pairs.
        /// </summary>
        public const ushort NET_RECEIVE_GET_QUESTION_INFO = 7048;
        public const ushort NET_SEND_QUESTION_ANSWER = 7049;
        public const ushort NET_RECEIVE_QUESTION_ANSWER = 7050;
        public const ushort NET_SEND_QUESTION_GET_REWARD = 7051;
        public const ushort NET_RECEIVE_QUESTION_GET_REWARD = 7052;
        /// <summary>
        /// The icon pair is listed receive first (7208) and send second (7207).
        /// </summary>
        public const ushort NET_RECEIVE_BUY_ICON_R = 7208;
        public const ushort NET_SEND_BUY_ICON = 7207;
        /// <summary>
        /// 7060 is receive-only, and 7061 to 7064 form two pairs with _R receive names.
        /// </summary>
        public const ushort NET_RECEIVE_GET_MARKET_INFO = 7060;
        public const ushort NET_SEND_GET_RMB_ITEM = 7061;
        public const ushort NET_RECEIVE_GET_RMB_ITEM_R = 7062;
        public const ushort NET_SEND_BUY_DIAMOND_ITEM = 7063;
        public const ushort NET_RECEIVE_BUY_DIAMOND_ITEM_R = 7064;
        /// <summary>
        /// 14001 to 14014 pair normally, but 14003 and 14004 are listed after 14005 and 14006.
        /// </summary>
        public const ushort NET_SEND_ES_GET_MATCH_INFOS = 14001;
        public const ushort NET_RECEIVE_ES_GET_MATCH_INFOS = 14002;
        public const ushort NET_SEND_ES_GET_MATCH_DETAIL = 14005;
        public const ushort NET_RECEIVE_ES_GET_MATCH_DETAIL = 14006;
        public const ushort NET_SEND_GET_ES_RULE = 14003;
        public const ushort NET_RECEIVE_GET_ES_RULE = 14004;
        /// <summary>
        /// The apply send, 14009, is answered at 14010 two lines later, after the separate TOROOM
        /// pair at 14903 and 14904.
        /// </summary>
        public const ushort NET_SEND_ES_APPLY = 14009;
        public const ushort NET_SEND_ES_APPLY_TOROOM = 14903;
        public const ushort NET_RECEIVE_ES_APPLY_TOROOM = 14904;
        public const ushort NET_RECEIVE_ES_APPLY = 14010;
        public const ushort NET_SEND_ES_WITHDRAW = 14011;
        public const ushort NET_RECEIVE_ES_WITHDRAW = 14012;
        public const ushort NET_SEND_ES_INTO = 14013;
        public const ushort NET_RECEIVE_ES_INTO = 14014;
        public const ushort NET_RECEIVE_ES_MATCH_TIME = 14016;
        public const ushort NET_SEND_ES_START_MATCH = 14023;
        public const ushort NET_RECEIVE_ES_START_MATCH = 14024;
        public const ushort NET_SEND_ES_START_MATCH_GOGAME = 14913;
        public const ushort NET_RECEIVE_ES_START_MATCH_GOGAME = 14914;
        public const ushort NET_SEND_ES_EXIT_MATCH = 14025;
        public const ushort NET_RECEIVE_ES_ROOM_INFO = 14028;
        public const ushort NET_RECEIVE_ES_START_FIGHT = 14030;
        /// <summary>
        /// NET_RECEIVE_ES_END_FIGHT and NET_RECEIVE_ES_REWARD share the value 14034, so a received
        /// 14034 matches both, and a switch statement can list only one of them.
        /// </summary>
        public const ushort NET_RECEIVE_ES_END_FIGHT = 14034;
        public const ushort NET_RECEIVE_ES_REWARD = 14034;
        public const ushort NET_SEND_GET_ES_RANK = 14039;
        public const ushort NET_RECEIVE_GET_ES_RANK = 14040;
        /// <summary>
        /// 7231 and 7232 pair by number but sit in the 14000-range block. The receive name is
        /// spelled REWARD and the send name REWEARD.
        /// </summary>
        public const ushort NET_SEND_ES_CONVERT_REWEARD = 7231;
        public const ushort NET_RECEIVE_ES_CONVERT_REWARD = 7232;
        /// <summary>
        /// 14100 is receive-only, 14101 and 14102 pair, and 14106 is receive-only.
        /// </summary>
        public const ushort NET_RECEIVE_ES_CURRSCORE = 14100;
        public const ushort NET_SEND_ES_BUYSCORE = 14101;
        public const ushort NET_RECEIVE_ES_BUYSCORE = 14102;
        public const ushort NET_RECEIVE_ES_BATTLESCORE_INFO = 14106;
        public const ushort NET_SEND_ES_GET_APPLY_NUM = 14035;
        public const ushort NET_RECEIVE_ES_GET_APPLY_NUM = 14036;
        public const ushort NET_RECEIVE_ES_ANNOUNCEMENT = 14038;
        public const ushort NET_RECEIVE_ES_UNFINISH_MATCH = 14050;
        public const ushort NET_RECEIVE_ES_MATCH_CENCEL = 14052;
        public const ushort NET_SEND_ES_GET_BATTLE_RANK = 14053;
        public const ushort NET_RECEIVE_ES_BATTLE_RANK = 14054;
        public const ushort NET_SEND_ES_WEEDOUT_EXITMATCH = 14055;
        /// <summary>
        /// This send name is even, 14060, with no odd neighbour of the same suffix.
        /// </summary>
        public const ushort NET_SEND_ES_BEGIN_BATTLE = 14060;
        public const ushort NET_RECEIVE_ES_TO_JUDG = 14110;
        /// <summary>
        /// 15001 and 15002 are the only values in the 15000s.
        /// </summary>
        public const ushort NET_SEND_PHOTON_SERVER_SET = 15001;
        public const ushort NET_RECEIVE_PHOTON_SERVER_LIST = 15002;
        public const ushort NET_SEND_ES_NEXT_TIME = 14067;
        public const ushort NET_RECEIVE_ES_NEXT_TIME = 14068;
        public const ushort NET_SEND_ES_GET_TODAY_INCOME = 14403;
        /// <summary>
        /// The receive name is spelled RECEVEIVE, so a search for RECEIVE will not find it. 14403
        /// and 14404 still pair by number.
        /// </summary>
        public const ushort NET_RECEVEIVE_ES_GET_TODAY_INCOME = 14404;
        public const ushort NET_SEND_ES_GET_TODAY_INCOME_LIST = 14401;
        public const ushort NET_RECEIVE_ES_GET_TODAY_INCOME_LIST = 14402;
        /// <summary>
        /// 14161 is matched by name to two even receives, 14162 and 14164. 14069 and 14070 and
        /// 14072 use the same one-send, two-receive layout.
        /// </summary>
        public const ushort NET_SEND_GET_MATCH_LIST = 14161;
        public const ushort NET_RECEIVE_SHORT_TIME_MATCH_LIST = 14162;
        public const ushort NET_RECEIVE_ONESELF_MATCH_LIST = 14164;
        public const ushort NET_SEND_GET_PLAYER_INFO_LIST_BY_MATCH = 14069;
        public const ushort NET_RECEIVE_GET_PLAYER_INFO_LIST_BY_MATCH = 14070;
        public const ushort NET_RECEIVE_ONESELF_INFO_BY_MATCH = 14072;
        public const ushort NET_RECEIVE_ESCHALLENGE_ROOM_INFO = 14300;
        public const ushort NET_SEND_ESCHALLENGE_CREATEROOM = 14311;
        public const ushort NET_RECEIVE_ESCHALLENGE_CREATEROOM = 14312;
        public const ushort NET_RECEIVE_IOS_GAMESERVERLIST = 1036;

        /// <summary>
        /// 7233 and 7234 pair normally, and the plural REBORNS pair is at 6883 and 6884.
        /// </summary>
        public const ushort NET_SEND_RAID_REBORN = 7233;
        public const ushort NET_RECEIVE_RAID_REBORN = 7234;
        public const ushort NET_SEND_RAID_REBORNS = 6883;
        public const ushort NET_RECEIVE_RAID_REBORNS = 6884;

        /// <summary>
        /// 16204 is receive-only and listed before its neighbours. The next send name is spelled
        /// SEED and pairs with 16202.
        /// </summary>
        public const ushort NET_RECEIVE_RAID_TC_GET_PRICES = 16204;
        public const ushort NET_SEED_RAID_OPEN_TC = 16201;
        public const ushort NET_RECEIVE_RAID_OPEN_TC = 16202;
        public const ushort NET_SEND_PVE_SIGLE_TC = 16205;
        public const ushort NET_RECEIVE_PVE_SIGLE_TC = 16206;
        public const ushort NET_SEND_PVE_FREE_MOPUP = 16207;
        public const ushort NET_RECEIVE_PVE_FREE_MOPUP = 16208;
        public const ushort NET_RECEIVE_PVE_FREE_COUNT = 16210;
        /// <summary>
        /// 16001 to 16004 pair normally, and 16006 to 16110 are even receive-only values.
        /// </summary>
        public const ushort NET_SEND_RAID_LIST = 16001;
        public const ushort NET_RECEIVE_RAID_LIST = 16002;
        public const ushort NET_SEND_RAID_LEVEL = 16003;
        public const ushort NET_RECEIVE_RAID_LEVEL = 16004;
        public const ushort NET_RECEIVE_RAID_PASSLEVEL = 16006;
        public const ushort NET_RECEIVE_RAID_TC_RADIO = 16008;
        public const ushort NET_RECEIVE_RAID_TEAM_INFO = 16102;
        public const ushort NET_RECEIVE_RAID_INVITATION = 16104;
        public const ushort NET_RECEIVE_RAID_ROOMINFO = 16106;
        public const ushort NET_RECEIVE_RAID_ENTERFIGHT = 16108;
        public const ushort NET_SEND_RAID_BUY_CHALLENGETIMES = 16211;
        public const ushort NET_RECEIVE_RAID_BUY_CHALLENGETIMES = 16212;
        public const ushort NET_RECEIVE_RAID_KICKING = 16110;
        /// <summary>
        /// 16121 to 16134 form seven unbroken odd and even pairs.
        /// </summary>
        public const ushort NET_SEND_CREATE_RAID_TEAM = 16121;
        public const ushort NET_RECEIVE_CREATE_RAID_TEAM = 16122;
        public const ushort NET_SEND_ENTER_RAID_TEAM = 16123;
        public const ushort NET_RECEIVE_ENTER_RAID_TEAM = 16124;
        public const ushort NET_SEND_LEAVE_RAID_TEAM = 16125;
        public const ushort NET_RECEIVE_LEAVE_RAID_TEAM = 16126;
        public const ushort NET_SEND_INVITATION_TEAM = 16127;
        public const ushort NET_RECEIVE_INVITATION_TEAM = 16128;
        public const ushort NET_SEND_RAID_TEAM_STARTFIGHT = 16129;
        public const ushort NET_RECEIVE_RAID_TEAM_STARTFIGHT = 16130;
        public const ushort NET_SEND_RAID_STARTFIGHT = 16131;    
        public const ushort NET_RECEIVE_RAID_STARTFIGHT = 16132;
        public const ushort NET_SEND_CANCEL_FIGHT = 16133;
        public const ushort NET_RECEIVE_CANCEL_FIGHT = 16134;

        /// <summary>
        /// 16135 to 16141 are odd sends with no even partners. The raid chat pair reverses parity,
        /// with the receive at 16220 and the send at 16221, and 7579 stands apart.
        /// </summary>
        public const ushort NET_SEND_RAID_KICKING = 16135;
        public const ushort NET_SEND_RAID_SELECT_HARD = 16137;
        public const ushort NET_RECEIVE_RAID_CHAT = 16220;
        public const ushort NET_SEND_RAID_CHAT = 16221;
        public const ushort NET_SEND_RAID_OTHER_ENTER = 16139;
        public const ushort NET_SEND_RAID_PLAYER_READYSTATE = 16141;
        public const ushort NET_SEND_RAID_PLAYER_FIGHTING = 7579;

        /// <summary>
        /// 7016, 7714, 7756, 1038, 7802, 7862 and 7674 are receive-only values, listed in no
        /// numeric order.
        /// </summary>
        public const ushort NET_RECEIVE_BATTLE_RESULT_REWARD_ANNOUNCEMENT = 7016;
        public const ushort NET_RECEIVE_MARQUEE_ANNOUNCEMENT = 7714;
        public const ushort NET_RECEIVE_MARQUEE_SERVER = 7756;
        public const ushort NET_RECEIVE_LOGINSERVER = 1038;
        public const ushort NET_RECEIVE_COUNTRY = 7802;
        public const ushort NET_RECEIVE_YN_CZ_STATE = 7862;
        public const ushort NET_RECEIVE_MAX_GOLD_COUNT = 7674;
        /// <summary>
        /// 7581 and 7582 pair normally, and 7906 is receive-only.
        /// </summary>
        public const ushort NET_SEND_SHARE_BY_PLAYER_ID = 7581;
        public const ushort NET_RECEIVE_SHARE_BY_PLAYER_ID = 7582;
        public const ushort NET_RECEIVE_SHARE_IS_OPEN = 7906;
        public const ushort NET_SEND_RANDOM_PLAYERNAME = 7065;//创建角色发随机名字
        public const ushort NET_RECEVIE_RANDOM_PLAYERNAME = 7066;//创建角色收随机名字
        public const ushort NET_RECEIVE_SHARE_IS_SHOW_18_ADD = 7916;
        public const ushort NET_RECEIVE_SERVICE_SWITCH = 7918;

        /// <summary>
        /// 6227 and 6228 continue the 6221 to 6226 matching pairs.
        /// </summary>
        public const ushort NET_SEND_SET_TEAM_BY_ROOM = 6227;
        public const ushort NET_RECEIVE_SET_TEAM_BY_ROOM = 6228;
        /// <summary>
        /// The video pair is listed receive first (7068) and send second (7067).
        /// </summary>
        public const ushort NET_RECEIVE_GET_NEW_VEDIO = 7068;
        public const ushort NET_SEND_GET_NEW_VEDIO = 7067;
        /// <summary>
        /// 6161 to 6164 form two pairs. 7450 is receive-only.
        /// </summary>
        public const ushort NET_SEND_CHANGE_JUDGE = 6161;
        public const ushort NET_RECEIVE_CHANGE_JUDGE = 6162;
        public const ushort NET_SEND_CHANGE_SUCCEEDS_COUNT = 6163;
        public const ushort NET_RECEIVE_CHANGE_SUCCEEDS_COUNT = 6164;
        public const ushort NET_RECEIVE_GASHAPON_NUM = 7450;
        /// <summary>
        /// The send name is spelled JUDGET and the receive JUDET, and they pair by number at 7887
        /// and 7888.
        /// </summary>
        public const ushort NET_SEND_JUDGET_TOBAN_ACCOUNT = 7887;
        public const ushort NET_RECEIVE_JUDET_TOBAN_ACCOUNT = 7888;
        /// <summary>
        /// 7585 and 7586 pair normally, and 7588 is receive-only.
        /// </summary>
        public const ushort NET_SEND_SHARE_ID = 7585;
        public const ushort NET_RECEIVE_SHARE_ID = 7586;
        public const ushort NET_RECEIVE_GET_SHARD_ONESELF_ID = 7588;
        /// <summary>
        /// The send name is 7829, and the nearest receive name, 7828, is one below it rather than
        /// one above.
        /// </summary>
        public const ushort NET_SEND_FILE_TAG = 7829;
        public const ushort NET_RECEIVE_PLAYER_DEBLOCKING = 7828;


        /// <summary>
        /// 7494 and 7500 are receive-only, 7497 and 7498 pair normally, and 7495 has no 7496.
        /// </summary>
        public const ushort NET_RECEIVE_PLAYER_RED_PACKET = 7494;
        public const ushort NET_SEND_KILL_BOT = 7495;
        public const ushort NET_SEND_OPEN_RED_PACKET = 7497;
        public const ushort NET_RECEIVE_OPEN_RED_PACKET = 7498;
        public const ushort NET_RECEIVE_GET_RED_PACKET = 7500;
        /// <summary>
        /// The enum is nested, so outside this class it is written MessageIdentifiers.ConnectState.
        /// Its underlying type is int, not ushort, so a ConnectState value cannot be compared
        /// directly with the constants above without a cast. NULL is 0, so a default ConnectState
        /// is NULL.
        /// </summary>
        public enum ConnectState
        {
            /// <summary>
            /// The member name NULL is allowed because C# keywords are case-sensitive and only
            /// lowercase null is reserved.
            /// </summary>
            NULL = 0,
            CONNECTION_ACCEPTED = 1,
            CONNECTION_FAILED = 2,
            CONNECTION_LOST = 3,
            CONNECTION_RESET = 4,
            ERROR_INFO = 5
        }
    }
}
