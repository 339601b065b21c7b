/*
 * Holds the object names of fight-related windows as public static strings that any code can
 * reassign; most values equal their field names.
 */
using UnityEngine;

public class FightUIWinName
{
    //win
    public static string winFightReward = "winFightReward";
    public static string winFightInfo = "winFightInfo";
    public static string winFightInfoForInf = "winFightInfoForInf";
    public static string winFightInfoAfterReward = "winFightInfoAfterReward";
    public static string winFightInfoAfterRewardForInf = "winFightInfoAfterRewardForInf";
    /// <summary>
    /// The value carries a "Panel" suffix that the field name lacks, so code comparing window names
    /// sees "winFightReadyPanel".
    /// </summary>
    public static string winFightReady = "winFightReadyPanel";
    public static string winVotingkicking = "winVotingkicking";
    public static string winGuideHelp = "winGuideHelp";
    public static string winGuideTalk = "winGuideTalk";
    public static string winGuideClick = "winGuideClick";
    public static string winBuyGuns = "winBuyGuns";
    public static string winFightSetting = "winFightSetting";
    public static string winChatInput = "winChatInput";

}
