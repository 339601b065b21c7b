/*
 * Shared behavior for qualifying bottom panels. It holds the owning window, switches between
 * single and team qualifying, and toggles the pre-fight window. While enabled, it listens for HUD
 * open and close broadcasts and refreshes the gun panel state when the FightBefore HUD changes.
 * Switching modes sets the global match mode and WinQualifying.Type, sends the server readiness
 * messages and broadcasts so that room views refresh.
 */
using System;
using UnityEngine;
using Broadcast;
using CSUI.Core;

public class QualifyingBottomPanelBase : MonoBehaviour
{
    /// <summary>
    /// Set by Init; the button handlers dereference it, so Init must run before any of them.
    /// </summary>
    protected WinQualifying _manager;
    public GameObject GunPanelBtnStateObj;

    public virtual void Init(WinQualifying manager)
    {
        _manager = manager;
    }

    protected virtual void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.OPEN_HUD.ToString(), OnOpenHud);
        BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.CLOSE_HUD.ToString(), OnCloseHud);
    }

    protected virtual void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.OPEN_HUD.ToString(), OnOpenHud);
        BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.CLOSE_HUD.ToString(), OnCloseHud);
    }

    public void Invoke_SingleQualifyingBtn()
    {
        _manager.SinglePanel.SetActive(true);
        _manager.TeamPanel.SetActive(false);
        GameProData.Inst().FightMatchMode = FightMatchMode.QualifyingMode;
        WinQualifying.Type = GameQualifyingType.Single;
        //退出多人对战
        if (ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID) != null)
        {
            // Sends the ready cancellation only if the player has an entry in the team room's
            // member data.
            new NetSendPlayerQTeamCancelReady();
        }
        // Broadcast after the panels and Type change, so listeners read the single-mode state.
        BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString());
    }

    public void Invoke_SwapWponPopPanel()
    {
        // When the WinWarehousePop window is not open, FightBefore is shown under
        // WinQulifyingRoot; otherwise FightBefore is hidden.
        UIBaseWindow win = UIManager.GetInstance().GetGameWindow(HudType.WinWarehousePop);
        if (win == null)
        {
            UIManager.GetInstance().ShowWindow(HudType.FightBefore, HudType.WinQulifyingRoot);
        }
        else
        {
            UIManager.GetInstance().HideWindow(HudType.FightBefore);
        }
    }

    public void Invoke_TeamQualifyingBtn()
    {
        // The own entry's state is reset only when the player is already in the team data.
        MsgAddMatchQualifyingData selfMember = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        if (selfMember != null)
        {
            selfMember.QualifyMemberData.State = 0;
        }
        // The member update is broadcast even when the player has no entry, so the row still
        // refreshes.
        BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.UpdateQualifyingRoomOneMember.ToString(), GameProData.Inst().player.me.playerID);

        _manager.SinglePanel.SetActive(false);
        _manager.TeamPanel.SetActive(true);
        GameProData.Inst().FightMatchMode = FightMatchMode.TeamQualifyingMode;
        WinQualifying.Type = GameQualifyingType.Team;

        new NetSendGetTeamQRoomData();

        // Looked up again after the reset; the not-ready message is sent only when the player is
        // in the team data.
        if (ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID) != null)
        {
            new NetSendNotReadyQualifyingTeam();
        }

        // A PlayerTeamId of 0 or below sets the team background texture and records the same
        // texture name in the root window's data.
        if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0 )
        {
            UIManager.GetInstance().SetUITxuBG("Txus/UITexs/modes_QuaTeam");
            WinQualifyingRoot.Inst.windowData.TxbgName = "Txus/UITexs/modes_QuaTeam";
        }
    }

    protected void OnCloseHud(HudType hudType)
    {
        // Only FightBefore changes matter; other HUDs are ignored.
        if (hudType == HudType.FightBefore)
        {
            UpdateGunPanelStateDisplay();
        }
    }

    protected void OnOpenHud(HudType hudType)
    {
        if (hudType == HudType.FightBefore)
        {
            UpdateGunPanelStateDisplay();
        }
    }

    protected void UpdateGunPanelStateDisplay()
    {
    }
}
