/*
 * Popup window holding a single team invite list. ShowWindow reruns InitWindowOnAwake on every
 * show. As a result, the list is re-initialised, its selection is cleared and a fresh player-state
 * request is sent before the panel opens.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class WinInviteTeamBattle : WinInviteBaseBattle
{
    public InviteTeamBattleListPanel List;

    public override void InitWindowOnAwake()
    {
        this.windowID = HudType.WinInviteTeam;
        this.windowData.windowType = CSUI.Core.UIWindowType.PopUp;

        base.InitWindowOnAwake();
        this.windowData.TxbgName = string.Empty;

        Init();
    }

    public override void ShowWindow()
    {
        InitWindowOnAwake();
        base.ShowWindow();
    }

    void Init()
    {
        List.Init(this);
        ShowMemberList();
    }

    #region 团队成员
    /// <summary>
    /// 显示军团成员列表
    /// </summary>
    public void ShowMemberList()
    {
        List.OpenPanel();
    }
    #endregion


}
