/*
 * Shared base for the fight HUDs. Init subscribes the refresh handlers to fight events, and
 * OnDestroy releases exactly the same set. Init also copies uictrl into vrCtrl, so uictrl must be
 * assigned before Init. Every controller button then goes through vrCtrl, and per-frame updates go
 * to uictrl. Panels are hidden by moving them 10000 units to the right rather than disabling them,
 * and restored by moving them back to Vector3.zero. Subclasses fill in the progress and
 * team-player refresh hooks, which are empty here.
 */
using Combat.Enum;
using UnityEngine;
using UIFight.Part;

/// <summary>
/// Base of the per-mode fight HUDs (UIFightModeATH, UIFightModePerson, UIFightModeRaid ...):
/// round progress, team players, the ACE flag and the local result list. The subclass loads
/// uictrl before it calls Init.
/// </summary>
public class UIFightModeBase : VRMonoBehaviour
{
    public FightProgress progress = new FightProgress();
    public PartTeamPlayer teamPlayer = new PartTeamPlayer();
    public GameObject aceFlag;

    [System.NonSerialized]
    public UIFightController uictrl;
    /// <summary>
    /// Control set that gets the gamepad and headset buttons.
    /// </summary>
    [System.NonSerialized]
    public IUIFightVRComponent vrCtrl;
    [System.NonSerialized]
    public UIFightBatlleInfo fightResult;

    public virtual void Init(GameObject ctrlRoot)
    {
        // Each Add here has a matching Release in OnDestroy. A new subscription needs both, or its
        // handler stays registered after the HUD is destroyed.
        EventNotify.Add((ushort)UIFightEvent.REFRESH_FightPlayerData, RefreshFightTeamPlayer);
        EventNotify.Add((ushort)UIFightEvent.REFRESH_RoundData, RefreshFightProgress);
        EventNotify.Add((ushort)UIFightEvent.REFRESH_RoundTime, RefreshFightRoundTime);
        EventNotify.Add<bool>((ushort)UIFightEvent.MSG_Customediting, CustomUIEditing);
        EventNotify.Add<int>((ushort)UIFightEvent.REFRESH_AceFlag, RefreshACEFlag);
        teamPlayer.Init();
        InitFightProgress();
        InitFightTeamPlayer();

        // Copied only once. If uictrl is still null here, every button override below does nothing
        // until vrCtrl is set some other way.
        vrCtrl = uictrl;

        if (progress.croot != null)
        {
            // Clicking the progress panel opens the local result list.
            UIEventListener.Get(progress.croot).onClick = OpenWinFightInfo;
        }
        // The flag starts hidden and shows only when a REFRESH_AceFlag event reports rank 1.
        HideACEFlag();
    }

    void OnDestroy()
    {
        EventNotify.Release((ushort)UIFightEvent.REFRESH_FightPlayerData, RefreshFightTeamPlayer);
        EventNotify.Release((ushort)UIFightEvent.REFRESH_RoundData, RefreshFightProgress);
        EventNotify.Release((ushort)UIFightEvent.REFRESH_RoundTime, RefreshFightRoundTime);
        EventNotify.Release<bool>((ushort)UIFightEvent.MSG_Customediting, CustomUIEditing);
        EventNotify.Release<int>((ushort)UIFightEvent.REFRESH_AceFlag, RefreshACEFlag);
    }

    /// <summary>
    /// Runs only when the owner calls it; Unity does not call OnUpdate itself.
    /// </summary>
    public virtual void OnUpdate()
    {
        if (uictrl != null)
        {
            uictrl.OnUpdate();
        }
    }

    #region progress

    public virtual void InitFightProgress()
    {
        progress.Init();
    }

    public virtual void InitFightTeamPlayer()
    {
    }

    public virtual void RefreshFightProgress()
    {
    }

    public virtual void RefreshFightTeamPlayer()
    {
    }

    /// <summary>
    /// Shows the round time left; a negative time counts as 0.
    /// </summary>
    public virtual void RefreshFightRoundTime()
    {
        RoundData data = PhotonTool.round;
        if (data.roundTime <= 0) data.roundTime = 0;
        progress.SetTime(S2DateTime(data.roundTime));
    }

    /// <summary>
    /// Seconds as "mm:ss", e.g. 75 gives "01:15".
    /// </summary>
    public string S2DateTime(int seconds)
    {
        if (seconds < 0) seconds = 0;
        // Minutes are not capped. D2 pads but never cuts digits, so 3600 gives "60:00" and 6000
        // gives "100:00".
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }

    public void HideACEFlag()
    {
        if (aceFlag != null)
        {
            aceFlag.SetActive(false);
        }
    }

    /// <summary>
    /// The flag shows while the player ranks first.
    /// </summary>
    public void RefreshACEFlag(int rank)
    {
        if (aceFlag != null)
        {
            // Any rank other than 1, including 0 or a negative value, hides the flag.
            aceFlag.SetActive(rank == 1);
        }
    }

    #endregion

    #region windows

    public void OpenWinFightInfo(GameObject go)
    {
        PhotonTool.pvp.OpenFightResultFromLocal();
    }

    /// <summary>
    /// While the layout is edited the HUD is moved off screen instead of being disabled.
    /// </summary>
    public void CustomUIEditing(bool editing)
    {
        // Uses the same offset as OnOpenOtherWin, and false puts the HUD back at its local origin.
        transform.localPosition = editing ? Vector3.right * 10000 : Vector3.zero;
    }

    public virtual IUIFightVRComponent OpenFightGameOver(object[] gameover, bool isWin)
    {
        // The base version only restores the panels and returns no control set.
        OnCloseOtherWin();
        return null;
    }

    public virtual IUIFightVRComponent OpenLocalFightResult()
    {
        // The result window is loaded once and cached. If loading fails, this returns null and
        // tries again on the next call.
        if (fightResult == null)
        {
            GameObject go = UIFightBatlleInfo.Load(gameObject);
            if (go != null)
            {
                fightResult = go.GetComponent<UIFightBatlleInfo>();
                if (fightResult != null)
                    fightResult.Init();
            }
        }
        if (fightResult != null)
        {
            fightResult.gameObject.SetActive(true);
            // The close callback goes through PhotonTool.pvp.OnCloseOtherWin rather than calling
            // this class's OnCloseOtherWin directly.
            fightResult.ShowLocalFightResult(OnCloseFightResult);
        }
        return fightResult;
    }

    private void OnCloseFightResult()
    {
        PhotonTool.pvp.OnCloseOtherWin();
    }

    /// <summary>
    /// Another window opened: the progress and team panels leave the screen.
    /// </summary>
    public virtual void OnOpenOtherWin()
    {
        if (progress.croot != null)
            progress.croot.transform.localPosition = Vector3.right * 10000;
        if (teamPlayer.croot != null)
            teamPlayer.croot.transform.localPosition = Vector3.right * 10000;
    }

    /// <summary>
    /// Undoes OnOpenOtherWin, turns the controls back on and hides the cached result window.
    /// </summary>
    public virtual void OnCloseOtherWin()
    {
        if (progress.croot != null)
            progress.croot.transform.localPosition = Vector3.zero;
        if (teamPlayer.croot != null)
            teamPlayer.croot.transform.localPosition = Vector3.zero;
        if (uictrl != null)
            uictrl.SetActive(true);
        if (fightResult != null)
            fightResult.gameObject.SetActive(false);
    }

    public virtual void OnSelfReborn()
    {
        if (uictrl != null)
        {
            // The controls are activated before OnSelfReborn runs on them.
            uictrl.SetActive(true);
            uictrl.OnSelfReborn();
        }
    }

    public virtual void OnSelfDie()
    {
        if (uictrl != null)
            uictrl.OnSelfDie();
    }

    public virtual void RefreshPosition()
    {
        if (uictrl != null)
            uictrl.ResetPosition();
    }

    #endregion

    #region controls

    public virtual void SetMoveDirectionCallback(MoveDirection dir, float euler, ref Vector3[] touchs)
    {
        // The touch array is passed by ref straight to uictrl.touchMove, which is used without a
        // null check.
        if (uictrl != null)
            uictrl.touchMove.SetMoveDirectionCallback(dir, euler, ref touchs);
    }

    public void Fire(bool press)
    {
        // Calls uictrl directly, so it skips vrCtrl and the press filter in the RTButton override.
        if (uictrl != null)
            uictrl.RTButton(press ? EJoyBtnAct.PressDown : EJoyBtnAct.PressUp);
    }

    public void ReLoading()
    {
        // The reload is only broadcast as AppNotify.FightReload; nothing here calls uictrl.
        EventNotify.Broadcastmsg((ushort)AppNotify.FightReload);
    }

    /// <summary>
    /// Each button below passes straight to vrCtrl, and a press is dropped while vrCtrl is null.
    /// </summary>
    public override void AButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.AButton(actType); }
    public override void BButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.BButton(actType); }
    public override void XButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.XButton(actType); }
    public override void YButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.YButton(actType); }
    public override void LBButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.LBButton(actType); }
    public override void LTButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.LTButton(actType); }
    public override void RBButton(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.RBButton(actType); }
    // Only press-down and press-up reach the controls, as in UIFightModeINF: the click sent with the press-down would
    // let the trigger go at once.
    public override void RTButton(EJoyBtnAct actType) { if (vrCtrl != null && (actType == EJoyBtnAct.PressDown || actType == EJoyBtnAct.PressUp)) vrCtrl.RTButton(actType); }
    public override void CroTopBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.CroTopBtn(actType); }
    public override void CroDownBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.CroDownBtn(actType); }
    public override void CroLeftBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.CroLeftBtn(actType); }
    public override void CroRightBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.CroRightBtn(actType); }
    public override void OKMoJingBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.OKMoJingBtn(actType); }
    public override void CancelMoJingBtn(EJoyBtnAct actType) { if (vrCtrl != null) vrCtrl.CancelMoJingBtn(actType); }

    #endregion
}
