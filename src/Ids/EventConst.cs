/// <summary>
/// Ids and constants read through EventConst.*.
/// </summary>
public class EventConst
{
    /// <summary>
    /// Literal ids are 28900 plus position, e.g. UpdateItemCount, the second member, is 28901; the
    /// other members take UIFightEvent, EventDefineing or EventID values.
    /// </summary>
    public const int InDangerChanged = (int)UIFightEvent.RaidInDanger;
    public const int UpdateItemCount = 28901;
    public const int ShowItemUsedEff = 28902;
    public const int ShowFightMode = (int)UIFightEvent.RaidInitUIByMode;
    public const int RaidTotalEndRebornWithAuto = 28904;
    public const int PlayerHitedBySkill = 28905;
    public const int MonDieByOwnerMethod = 28906;
    public const int GameOverMoveTimeEnd = 28907;
    public const int RaidRevieSummonCave = 28908;
    public const int UpdateCaveCount = (int)UIFightEvent.RaidRefreshCaveCountTip;
    public const int WinEffPlayEnd = 28910;
    public const int ShowRaidTips = (int)UIFightEvent.RaidShowSimpleTip;
    public const int OnChangeLifePop = 28912;
    public const int OnPopUpForTip = 28913;
    /// <summary>
    /// EventID re-exports many of these, among them BossIniting, BossInit, SeverReport, RaidFailed
    /// and EvItemCount, so renumbering a member here changes those ids as well.
    /// </summary>
    public const int LoadRaidBossHpUI = 28914;
    public const int LoadEnermyCoreHpUI = 28915;
    public const int ShowPauseImage = 28916;
    public const int OnCloseMapXmasWish = 28917;
    public const int FightGameOver = 28918;
    public const int ShowRaidLostTui = 28919;
    public const int OnClearPreview = 28920;
    /// <summary>
    /// 26102, the same number as ENotifyEvent.OwnerDie.
    /// </summary>
    public const int PlayDeadSound = EventDefineing.SelfDie;
    public const int OpenViewerTarget = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy;
    /// <summary>
    /// Equals 35557 through EventID.UpdateBossStats.
    /// </summary>
    public const int OnReborn = EventID.UpdateBossStats;
    public const int OnPlayerLeaveRoom_UpdateUI = 28924;
}
