using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Broadcast;

/// <summary>
/// Values that one part of the game sets and another reads (server switches, sign-in, fight
/// results, ad counters, C4 state), and the small helpers for names and input text.
/// </summary>
public partial class GameStaticData
{
    #region 启动
    /// <summary>
    /// Result of the signature check made at start; sent with the game server login.
    /// </summary>
    public static int coreValue;
    /// <summary>
    /// 0 until a server state arrives; 2 to 4 are the operation states, 4 also a dropped link.
    /// </summary>
    public static int curServerState;
    public static string DebugLodStr = string.Empty;
    public static int BindingErrorid;
    #endregion

    #region 服务器开关
    public static bool IsShowCountryIcon;
    public static bool IsShowGuildIcon;
    public static int EnterQualifyingLv;
    public static bool IsRechargeForverCard;
    public static bool IsShowWinSELMELIN;
    public static bool IsShowMontchCardCollTime;
    public static int ShowFirstBtn;
    public static int OpenWeixin;
    public static int OpenAuction;
    public static int OpenMoreGame;
    public static int OpenAdvertise;
    public static int GetCashBtn;
    public static int OpenVideoRefreshBtn;
    public static bool isShowExchangeButton;
    public static int FirstRechargeState;
    /// <summary>
    /// 0 may chat; any other value is muted. Set from the server's gag message.
    /// </summary>
    public static int playGag;
    #endregion

    #region 签到
    public static int YearMonth;
    /// <summary>
    /// One flag per day of the month; null until the daily info arrives.
    /// </summary>
    public static bool[] DailySign;
    public static bool[] DailyVipSign;
    public static int DailyFlag;
    public static int vHasGetLandingPrizeIndex;
    public static int vCurCanGetLandingPrizeIndex;
    #endregion

    #region 广告
    public static int AdvertiseType;
    public static int isShowParadrop;
    public static int currSmallbag;
    public static DateTime saveTime;
    private static Dictionary<int, int[]> adverstiseData = new Dictionary<int, int[]>();
    private static Dictionary<int, int> adverstiseType = new Dictionary<int, int>();

    /// <summary>
    /// The values of one ad id as the server sent them, or null when none came.
    /// </summary>
    public static int[] getAdverstiseData(int adId)
    {
        int[] nums;
        if (adverstiseData.TryGetValue(adId, out nums))
        {
            return nums;
        }
        return null;
    }

    public static void setAdverstiseData(int adId, int[] nums)
    {
        adverstiseData[adId] = nums;
    }

    public static void cleanAdverstiseData()
    {
        adverstiseData.Clear();
    }

    public static void setAdverstiseType(int key, int type)
    {
        adverstiseType[key] = type;
    }

    public static int getAdverstiseType(int key)
    {
        int type;
        if (adverstiseType.TryGetValue(key, out type))
        {
            return type;
        }
        return 0;
    }
    #endregion

    #region 大厅
    public static Dictionary<string, RechargeByPhp> RechargeByPhpList = new Dictionary<string, RechargeByPhp>();
    public static MsgGetShareOneselfID msgByShareOnselfID;
    public static string AddFriendMsgDefult = string.Empty;
    public static string RandomName = string.Empty;
    public static bool QuickOpenInvitePanel;
    public static bool isRoomListRefresh;
    public static bool winStoreDataChangeed;
    public static bool IsRefreshUAVAtt;
    public static int RefreshUAVAttByIdex = -1;
    public static bool IsDataComplete;
    public static NormalReturnMainScenceOpenWin.ReturnWinType ReturnWinType;
    #endregion

    #region 战斗
    public static bool PVPIsWin;
    public static bool IsLocal;
    public static bool isShowWaittingOther;
    public static bool IsOverFightTimeDown;
    /// <summary>
    /// Stays on until the fight-ready panel finds too few items to remember.
    /// </summary>
    public static bool RememberNow = true;
    public static int fightleftTime;
    public static int FightResultRemainNum;
    public static int IntoPveId;
    public static bool ISReport;
    public static int ReportPlayerID;
    public static int BombPointHasBury = -1;
    public static Vector3[] BombPointPoss = new Vector3[3];
    public static Vector3 C4GroundPos;
    public static EC4State _C4State;

    public static GameFightUiSettingType GetCurModeForPVPOrPVE()
    {
        if (PhotonTool.lastRoomData != null && PhotonTool.lastRoomData.gameMode == "Pve")
        {
            return GameFightUiSettingType.FUI_PVE;
        }
        return GameFightUiSettingType.FUI_PVP;
    }

    /// <summary>
    /// The crosshair opens by the weapon's accuracy plus what is added to it, in crosshair units.
    /// </summary>
    public static float GetDefaultCrosshairDistance(int accuracy, int add)
    {
        return accuracy + add;
    }

    /// <summary>
    /// The tables keep recoil in hundredths of a degree.
    /// </summary>
    public static float GetRecoilRotation(int recoil)
    {
        return recoil * 0.01f;
    }

    /// <summary>
    /// A position that came over the network as a Vector3, a float[3] or the text "(x, y, z)".
    /// </summary>
    public static object ParsePos(object pos)
    {
        if (pos is Vector3)
        {
            return pos;
        }
        float[] arr = pos as float[];
        if (arr != null && arr.Length >= 3)
        {
            return new Vector3(arr[0], arr[1], arr[2]);
        }
        string str = pos as string;
        if (str != null)
        {
            string[] parts = str.Trim('(', ')', ' ').Split(',');
            if (parts.Length >= 3)
            {
                return new Vector3(float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture),
                    float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture),
                    float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        return Vector3.zero;
    }
    #endregion

    #region 设置
    public static event Callback<float> onMusicVolumeChanged;
    public static event Callback<float> OnSoundVolumeChanged;
    public static event Callback ondefaultSet;

    public static void SetMusic(float volume)
    {
        if (onMusicVolumeChanged != null)
        {
            onMusicVolumeChanged(volume);
        }
    }

    public static void SetSound(float volume)
    {
        if (OnSoundVolumeChanged != null)
        {
            OnSoundVolumeChanged(volume);
        }
    }

    public static void DefaultSet()
    {
        if (ondefaultSet != null)
        {
            ondefaultSet();
        }
    }

    public static void SetXSensitive(float value)
    {
        SystemSetStaticData.PlayerSetXcontrol = value;
    }

    public static void SetYSensitive(float value)
    {
        SystemSetStaticData.PlayerSetYcontrol = value;
    }
    #endregion

    #region 工具
    /// <summary>
    /// Names come from fixed-length fields padded with '\0'; the name ends at the first one.
    /// </summary>
    public static string GetNormalName(string name)
    {
        if (name == null)
        {
            return string.Empty;
        }
        int end = name.IndexOf('\0');
        return end < 0 ? name : name.Substring(0, end);
    }

    /// <summary>
    /// Drops every '\0' from the text.
    /// </summary>
    public static string StringQuZero(string str)
    {
        if (str == null)
        {
            return string.Empty;
        }
        return str.Replace("\0", string.Empty);
    }

    /// <summary>
    /// Takes the line breaks out of input text.
    /// </summary>
    public static string CheckOnEnter(string str)
    {
        if (str == null)
        {
            return string.Empty;
        }
        return str.Replace("\r", string.Empty).Replace("\n", string.Empty);
    }

    /// <summary>
    /// Cuts the text to limit units, a wide (non-ASCII) character counting two, and gives back
    /// the units the kept text uses.
    /// </summary>
    public static string checkStrLengthLimit(string str, int limit, out int length)
    {
        length = 0;
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }
        int i = 0;
        for (; i < str.Length; i++)
        {
            int w = str[i] < 128 ? 1 : 2;
            if (length + w > limit)
            {
                break;
            }
            length += w;
        }
        return i < str.Length ? str.Substring(0, i) : str;
    }

    /// <summary>
    /// The character check of names and chat text: not empty, no control characters, no '['
    /// or ']' (the labels' colour codes) and no characters outside the basic plane.
    /// </summary>
    public static bool CheckStringIsOk(string str, ref MiNiTipsType type)
    {
        if (string.IsNullOrEmpty(str))
        {
            type = MiNiTipsType.NAME_FAIL_STRING;
            return false;
        }
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (char.IsControl(c) || char.IsSurrogate(c) || c == '[' || c == ']')
            {
                type = MiNiTipsType.NAME_FAIL_STRING;
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Order of two player names for the score lists.
    /// </summary>
    public static int ChackString(string a, string b)
    {
        int r = string.CompareOrdinal(a, b);
        return r < 0 ? -1 : (r > 0 ? 1 : 0);
    }

    /// <summary>
    /// The millions of an item id give its kind, e.g. 2003005 is a melee weapon.
    /// </summary>
    public static WeaponType GetWeaponType(int id)
    {
        return (WeaponType)(id / 1000000);
    }

    /// <summary>
    /// The sprite of a team or guild icon, from the tabard table.
    /// </summary>
    public static string GetTeamIconSprite(int id)
    {
        if (XmlsManager.Inst.GuildIcon != null)
        {
            Tabard tabard = XmlsManager.Inst.GuildIcon.getDataById(id);
            if (tabard != null)
            {
                return tabard.guildpic;
            }
        }
        return string.Empty;
    }

    public static string GetTeamMemberJob(TeamJobType job)
    {
        switch (job)
        {
            case TeamJobType.Captain:
                return LanguageManager.GetText("WINGUILD_CAPTAINJOB");
            case TeamJobType.Vice_Captain:
                return LanguageManager.GetText(LanguageKey.WINGUILD_VICEJOB);
            case TeamJobType.Horner_Man:
                return LanguageManager.GetText(LanguageKey.WINGUILD_ELITEJOB);
            default:
                return LanguageManager.GetText("WINGUILD_MEMBERJOB");
        }
    }
    #endregion
}
