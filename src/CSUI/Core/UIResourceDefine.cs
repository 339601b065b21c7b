/*
 * Maps each HudType to the name of the prefab that backs it, and holds a folder prefix in
 * UIPrefabPath. It also defines three plain data holders. WindowData is a serializable per-window
 * setup record with a window name, a background texture path, a start-window flag and three mode
 * enums. BackWindowSequenceData pairs a window to hide with a list of HudTypes. ShowWindowData is
 * an options bag with two force flags, an untyped payload and a context object. None of these
 * types holds behaviour; everything here is static lookup data or fields that other code fills in
 * and reads.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CSUI.Core
{
    /// <summary>
    /// Static lookup table only; it has no instance state, so the class is used only through its
    /// static fields.
    /// </summary>
    public class UIResourceDefine
    {
        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated HudType key throws
        /// when the class is first initialized, and the table becomes unusable. Prefab names do not
        /// always equal the enum name: WinMainMenu maps to "UIMainMenu", WinLadder to
        /// "WinLaddering", winVip to "WinVIP" and WinFriendInviteQua to "invitefriendPanel". A name
        /// must therefore be looked up here rather than built from the enum's ToString. A HudType
        /// with no pair here has no prefab name at all. The field is public and not readonly, so
        /// other code can replace or change the table at runtime.
        /// </summary>
        public static Dictionary<HudType, string> windowPrefabPath = new Dictionary<HudType, string>
        { { HudType.Hud_TopBar,"UITopBar" },
        { HudType.WinESExchange,"WinESExchange" },
        { HudType.winFriend, "winFriend" },
        { HudType.OtherPlayerInfo, "OtherPlayerInfo" },
        {HudType.WinESports,"winESports" },
        {HudType.WinESConvertItem,"WinESConvertItem" },
        {HudType.WinESResultHasReward,"WinESResultHasReward"},
        {HudType.WinESResultNoReward,"WinESResultNoReward"},
        {HudType.WinESReport,"WinESReport"},
        {HudType.WinESRule,"WinESRule"},
        {HudType.WinESMatch,"WinESMatch"},
        { HudType.WinQulifyingRoot,"WinQualifying"},
        {HudType.winMail,"winMail"},
        {HudType.WinMainMenu,"UIMainMenu"},
        {HudType.winActivityNew,"winActivityNew"},
        {HudType.WinGuild,"WinGuild"},
        {HudType.WinGuildExplain,"WinGuildExplain" },
        {HudType.winTaskPanel,"winTaskPanel"},
        {HudType.winAchieve,"winAchieve"},
        {HudType.WinSetting,"WinSetting" },
        {HudType.winPerInfo,"winPerInfo"},
        {HudType.winVip,"WinVIP"},
        {HudType.winRankList,"winRankList" },
		{ HudType.ExchangeDPanel,"ExchangeDPanel" },
        { HudType.winRecharge,"winRecharge" },
        { HudType.NewWinShop,"UIShop" },
        { HudType.NewWinWarehouse,"UIWareHouse" },
        { HudType.WinRaidTeam, "WinRaidTeam" },
        { HudType.WinRaidRoomMembersChat, "WinRaidRoomMembersChat" },
        { HudType.WinInviteFriend, "WinInviteFriend" },
        { HudType.WinMatchPve, "WinMatchPve" },
        {HudType.winCreateRoomRaid,"winCreateRoomRaid" },
        {HudType.winFightUIManage,"winFightUIManage" },
		{ HudType.WinNewChat, "WinNewChat" },
        {HudType.WinLuckRangePanel,"WinLuckRangePanel" },
        {HudType.WinGashapon,"WinGashapon" },
        { HudType.WinLadder,"WinLaddering"},
        { HudType.WinLadderInfo,"WinLadderInfo" },
        { HudType.WinLadderTeam,"WinLadderTeam" },
        { HudType.WinSlotMachine,"WinSlotMachine" },
        { HudType.WinSELMELIN, "WinSELMELIN" },
        { HudType.WinGVG,"WinGVG" },
        { HudType.winWaitRoomGvG,"winWaitRoomGvG" },
        { HudType.winGuideTalk,"winGuideTalk" },
        { HudType.winGuideTalkByPlot,"winGuideTalkByPlot" },
        { HudType.winGuideStepInfo,"winGuideStepInfo" },
        { HudType.winGBSelectModel, "winGBSelectModel"},
        { HudType.winGuideTask, "winGuideTask" },
        { HudType.WinGuideTurnTo, "WinGuideTurnTo" },
         {HudType.WinGuideByFightEnd, "WinGuideByFightEnd" },
         {HudType.WinGuideSetting, "WinGuideSetting" },
         {HudType.WinGuideAutoMask, "WinGuideAutoMask" },
        { HudType.winGuideAimPoint, "winGuideAimPoint" },
        { HudType.winGuideFire, "winGuideFire" },
        { HudType.winGuideMove, "winGuideMove" },
        { HudType.winGuideMoveByFire, "winGuideMoveByFire" },
        { HudType.winGuideMoveLookAt, "winGuideMoveLookAt" },
        { HudType.winGuideHelp, "winGuideHelp" },
		 { HudType.WinGuideUAVMask, "WinGuideUAVMask" },
        { HudType.WinGuideRaidMask, "WinGuideRaidMask" },
        { HudType.winWaitRoom_v1 ,"winWaitRoom_v1"},
        { HudType.winCreateRoom_v1 ,"winCreateRoom_v1"},
        { HudType.WinMatch, "WinMatch" },
        { HudType.WinSingleMission, "WinSingleMission" },
        { HudType.WinUAV, "WinUAV" },
        { HudType.WinHeadPortrait, "WinHeadPortrait" },
        { HudType.winFlag, "winFlag" },
        { HudType.winLanguage, "winLanguage" },
        {HudType.WinBlackMarket,"WinBlackMarket" },
        {HudType.FightBefore,"fightBefore" },
        {HudType.WinFriendInviteQua,"invitefriendPanel" },
        {HudType.WinFriendInviteBattle,"WinFriendInviteBattle" },
        {HudType.WinCreateQualifyingTeam,"WinCreateQualifyingTeam"},
        {HudType.WinTeamQManager,"WinTeamQManager" },
        {HudType.WinRulesPanel,"WinRulesPanel" },
        {HudType.UIContrastPanel, "UIContrastPanel" },
        {HudType.WinInviteTeam,"WinInviteTeam" },
        {HudType.WinSearchFightTeam, "WinSearchFightTeam" },
        {HudType.winBuyESScore, "winBuyESScore" },
        {HudType.WinESRangking,"WinESRangking" },
        {HudType.WinShopHonor,"UIHonorShop" },
        {HudType.WinRaidTC,"WinRaidTC" },
        {HudType.winFightReadyPanel,"winFightReadyPanel" },
        {HudType.WinGuideMask,"WinGuideMask" },
        {HudType.WinQualifyingMatchingPanel,"WinQualifyingMatchingPanel" },
        {HudType.WinJudgeSearch,"WinJudgeSearch" },
        {HudType.WinActivityPicsPop,"WinActivityPicsPop" },
        {HudType.WinQualifyingMatchVSPanel,"WinQualifyingMatchVSPanel" },
        {HudType.WinESTopTip,"WinESTopTip" },
        {HudType.WinTeamQMatchPanel,"WinTeamQMatchPanel" },
        {HudType.WinTQualifyingMatchVSPanel,"WinTQualifyingMatchVSPanel" },
        {HudType.winActivationcode,"winActivationcode" },
        {HudType.WinSettingVR,"WinSettingVR" },
        {HudType.winCashCoupon,"winCashCoupon" },
        {HudType.WinFirstRecharge,"WinFirstRecharge" },
        {HudType.WinEvaluation,"WinEvaluation" },
        };
        /// <summary>
        /// Ends with a slash, so joining it with a name from windowPrefabPath by plain
        /// concatenation gives, for example, "Hud/UITopBar". It is a mutable static field, so
        /// changing it affects every later path built from it.
        /// </summary>
        public static string UIPrefabPath = "Hud/";
    }
    /// <summary>
    /// Marked serializable so Unity can store its public fields, for example as inspector-editable
    /// data on a component or asset.
    /// </summary>
    [System.Serializable]
    public class WindowData
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading it before assignment gives ""
        /// instead of a null reference.
        /// </summary>
        public string HudName = string.Empty;
        /// <summary>
        /// Default background texture path; any WindowData that does not override it uses this same
        /// path.
        /// </summary>
        public string TxbgName = "Txus/UITexs/pic_backgroundPic";
        public bool isStartWindow = false;
        /// <summary>
        /// The three mode enums below are not initialized here, so each one starts at its enum's
        /// zero value.
        /// </summary>
        public UIWindowType windowType;
        public UIWindowShowMode showMode;
        public UIWindowColliderMode colliderMode;
    }
    /// <summary>
    /// Pairs the window to hide with the HudTypes to show when stepping back. Both fields start as
    /// null; the list must be created before anything is added to it.
    /// </summary>
    public class BackWindowSequenceData
    {
        public UIBaseWindow hideTargetWindow;
        public List<HudType> backShowTargets;
    }
    /// <summary>
    /// Options for a show request. Both flags default to false, and data is an untyped object that
    /// the receiver must cast to whatever type it expects. contextData starts as null unless the
    /// caller sets it.
    /// </summary>
    public class ShowWindowData
    {
        public bool forceResetWindow = false;
        public bool forceClearBackSeqData = false;
        public object data=null;
        public BaseWindowContextData contextData;
    }
}
