/*
 * Holds string keys for room-wide values such as player counts, round data, team scores and C4
 * state, along with icon sprite names and two lookups that turn a room mode code into a localized
 * mode name or a mode icon sprite name. Both lookups match codes exactly and case-sensitively, and
 * any unmatched code, null included, falls to the default branch. The two switches do not cover
 * the same codes, so adding a mode means updating each of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class NormalConstRoom {

    public static string maxPlayerCount  = "maxPlayerCount"; //房间总逻辑人数

    public static string GameMode        = "GameMode";     //游戏模式

    public static string MapName         = "MapName";      //地图名称

    public static string RoomName        = "RoomName";     //所在主机的名称

    public static string RoomId          = "RoomId";       //所在主机的唯一标识ID

    public static string CurRound        = "CurRound";     //当前回合数

    public static string RoundDuration   = "RoundDuration"; //回合持续时长

    public static string TeamACount      = "TeamACount";    //A团队总人数

    public static string CurTeamADeadCount = "CurTeamADeadCount";  //A团队当前回合内死亡人数

    /// <summary>
    /// The A and B win-count keys differ in capitalization ("TeamAWinCount" here, "teamBWinCount"
    /// below), so each must be read through its own field.
    /// </summary>
    public static string teamAWinCount = "TeamAWinCount";          //A团队获取胜利数

    public static string TeamATotalKillCount = "TeamATotalKillCount";  //A团队总的杀敌数

    public static string TeamBCount = "TeamBCount";                    //B团队总人数

    public static string TeamBTotalKillCount = "TeamBTotalKillCount";  //B团队总的杀敌数

    public static string WeaponThrowState = "WeaponThrowState";       //投掷物状态

    public static string CurTeamBDeadCount = "CurTeamBDeadCount";   //B团队当前回合内死亡人数

    public static string teamBWinCount = "teamBWinCount";           //B团队获取胜利数

    public static string IsFirstKill = "IsFirstKill";               //该房间是否有第一滴血


    public static string GrenadeIcon = "icon_grenade"; //房间列表投弹物Icon名称

    public static string GunIcon = "icon_gun"; //房间列表枪械Icon名称

    public static string KnifeIcon = "icon_knife"; //房间列表刀Icon名称

    public static string OpenIcon = "icon_open"; //房间列表没有武器的Icon名称

    public static string RifleIcon = "icon_rifle"; //房间列表步枪Icon名称

    /// <summary>
    /// This key and those down to IsGoingFinish use lowercase or snake_case forms, unlike the keys
    /// above.
    /// </summary>
    public static string RoomState       = "room_state";   //房间状态，是正在游戏还是在等待玩家 

    public static string Password        = "password";     //房间密码

    public static string IsPvp = "is_pvp"; //是否为pvp模式

    public static string IsGoingFinish = "isGoingToFinished"; //是否即将结束

    public static string C4CarryID = "C4CarryID"; //c4携带者ID

    public static string C4InstallAreaID = "C4InstallAreaID"; //C4安装地点ID

    public static string C4Position = "C4Position"; //C4投放位置

    #region 根据模式获取模式名称和图标名称

    private static Dictionary<string, int> nb;

    private static Dictionary<string, int> nc;

    /// <summary>
    /// Both "Inf" and "Vinf" give the same infection text, "Bighead" is looked up by a plain string
    /// rather than a LanguageKey member, and anything unmatched, including "Tr", gets the team-mode
    /// text.
    /// </summary>
    public static string GetModeName(string roomMode)
    {
        switch (roomMode)
        {
            case "Gunking":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_GUN_KING_MODE);

            case "Gun":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_GUN_MODE);

            case "Trb":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_DETONATE_MODE);

            case "Gtrb":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_DETONATE_GUIDE_MODE);

            case "Ath":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_ATHLETICS_MODE);

            case "Bighead":
                return LanguageManager.GetText("NORMAL_CONST_BIGHEAD_MODE");

            case "Sa":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_SABER_MODE);

            case "Sn":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_SNIPE_MODE);

            case "Gr":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_GRENADE_MODE);

            case "Pis":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_PISTOL_MODE);

            case "Mpe":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_ENCIRCLE_MODE);

            case "Mpa":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_ANNIVERSARY_MODE);

            case "Story":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_BOSS_MODE);

            case "Inf":
            case "Vinf":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_INFECTIONL_MODE);

            case "Wl":
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_WEIGHT_MODE);

            default:
                return LanguageManager.GetText(LanguageKey.NORMAL_CONST_TEAM_MODE);
        }
    }

    /// <summary>
    /// Appends a two-letter suffix to a shared prefix, so "Trb" and "Gtrb" both give
    /// "comm_1_icon_battleMode_bp". Codes that GetModeName handles but this switch does not, such
    /// as "Gunking", "Story" or "Vinf", get the "qb" default.
    /// </summary>
    public static string GetModeIcon(string roomMode)
    {
        string roomModeIcon = "comm_1_icon_battleMode_";
        switch (roomMode)
        {
            case "Gun":
                return roomModeIcon + "td";

            case "Tr":
                return roomModeIcon + "td";

            case "Trb":
                return roomModeIcon + "bp";

            case "Gtrb":
                return roomModeIcon + "bp";

            case "Ath":
                return roomModeIcon + "pw";

            case "Sa":
                return roomModeIcon + "dz";

            case "Sn":
                return roomModeIcon + "jj";

            case "Gr":
                return roomModeIcon + "sl";

            case "Pis":
                return roomModeIcon + "sq";

            case "Inf":
                return roomModeIcon + "sh";

            case "Wl":
                return roomModeIcon + "sz";

            default:
                return roomModeIcon + "qb";
        }
    }

	#endregion 根据模式获取模式名称和图标名称
}
