/*
 * Drives the guild manager panel: Init wires every switch button to one click handler and
 * initialises three child panels, and OpenPanel caches the player's guild data and opens the
 * second switch button's tab. The click handler uses the clicked object's name to choose which
 * child panel to show, and hides the other two. The other public methods check the local player's
 * JobId from ProxyGuild before acting and show a localised tip when the check fails. Exit and
 * delete first ask for confirmation in a dialog, whose callback builds a NetSend request.
 */
using System;
using Broadcast;
using Object = UnityEngine.Object;
using UnityEngine;

//公会经理面板

public class TeamManagePanel : TeamOperateBase
{
    public CheckJoinPanel CheckJoinPanel;
    public WinGuildSetting GuildSetting;
    public WinGuildTips GuildTips;
    public UIButton[] SwitchBtns;
    public WinGuildTransferPresident GuildTransferPresident;

    /// <summary>
    /// Cached in OpenPanel and handed to GuildSetting when its tab is chosen; it stays null until
    /// OpenPanel has run.
    /// </summary>
    private GuildData _myGuildData;

    private void OnDestroy()
    {
    }

    public override void Init()
    {
        base.Init();
        // All switch buttons share OnClickSwitchBtn, which tells them apart by GameObject name, so
        // each button's name must match one of the names tested there.
        for (int i = 0; i < SwitchBtns.Length; i++)
        {
            UIEventListener.Get(SwitchBtns[i].gameObject).onClick = OnClickSwitchBtn;
        }

        // CheckJoinPanel is given this panel as its owner; the other two children take no
        // argument.
        CheckJoinPanel.Init(this);
        GuildSetting.Init();
        GuildTips.Init();
    }

    public override void OpenPanel()
    {
        base.OpenPanel();

        // The object is constructed and not kept, so any request it makes happens inside its
        // constructor.
        new NetSendGuildLog();

        // _myGuildData must be set before the switch call below, because choosing the GuildSetting
        // tab passes it on.
        _myGuildData = ProxyGuild.Instance.MyGuildData;
        // Index 1 is the default tab, so SwitchBtns needs at least two entries.
        OnClickSwitchBtn(SwitchBtns[1].gameObject);
        // Calling the handler directly does not change the toggle, so the toggle is set here to
        // match the tab opened in code.
        SwitchBtns[1].GetComponent<UIToggle>().Set(true);
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
    }

    /// <summary>
    /// A name that matches none of the three cases leaves every child panel as it was.
    /// </summary>
    private void OnClickSwitchBtn(GameObject obj)
    {
        string sName = obj.name;
        if (sName.Equals("CheckJoin"))
        {
            CheckJoinPanel.OpenPanel();
            GuildSetting.ClosePanel();
            GuildTips.ClosePanel();
        }
        else if (sName.Equals("GuildSetting"))
        {
            GuildSetting.OpenPanel(_myGuildData);
            // CheckJoinPanel is hidden by deactivating its object rather than through a ClosePanel
            // call, unlike the other two.
            CheckJoinPanel.gameObject.SetActive(false);
            GuildTips.ClosePanel();
        }
        else if (sName.Equals("GuildTips"))
        {
            GuildTips.OpenPanel();
            CheckJoinPanel.gameObject.SetActive(false);
            GuildSetting.ClosePanel();
        }
    }

    public void ReqTeamNoticeData(string notice)
    {
        // The guild id from ProxyGuild is sent as the team id together with the new notice text.
        var sendAction = new NetSendTeamUpdateNotice(new ReqTeamUpdateNotice
        {
            TeamId = ProxyGuild.Instance.MyGuildData.GuildId,
            Notice = notice
        }
        );
    }

    public void SwapTeam()
    {
        // Only a member whose JobId is 900 may go on; anyone else gets the TIPS1 text.
        if (ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID).JobId != 900)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS1) }, null, null);
            return;
        }
        // flag stays true unless some team member has JobId 800. Example: members with JobIds 900,
        // 600 and 0 leave it true, so TIPS2 is shown and the transfer panel stays closed.
        var flag = true;
        foreach (var mData in ProxyGuild.Instance.MyTeamMemberDatas)
        {
            if (mData.JobId == 800)
            {
                flag = false;
                break;
            }
        }

        if (flag)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS2) }, null, null);
            return;
        }

        // The transfer panel is optional and is opened only when one is assigned.
        if (GuildTransferPresident != null)
        {
            GuildTransferPresident.OpenPanel();
        }
    }

    public void ModifyNotice()
    {
        // A member not found ends the call silently; a member with a JobId other than 800 or 900
        // gets the permission tip.
        var member = ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID);
        if (member == null)
        {
            return;
        }

        if (member.JobId != 800 && member.JobId != 900)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_MODIFY_NOTICE_FAILED_QUAN_XIAN) }, null, null);
            return;
        }
    }

    public void TeamLog()
    {
    }

    public void CheckInfo()
    {
        // Only JobIds 800 and 900 pass; the member lookup runs once for each comparison.
        if (ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID).JobId != 800 && ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID).JobId != 900)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS3) }, null, null);
            return;
        }
    }

    public void ExitTeam()
    {
        string _str = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS4);
        // The player's id travels in the dialog parameters alongside the text, and the callback
        // casts its parameter back to int.
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { _str, GameProData.Inst().player.me.playerID }, ExitTeamCallBack, null);
    }

    private void ExitTeamCallBack(object param)
    {
        // The unbox needs a boxed int; a parameter of any other type throws InvalidCastException.
        int _id = (int)param;

        var sendAction = new NetSendTeamExit(new ReqTeamExit
        {
            UserId = _id
        }
        );
    }

    public void DeleteTeam()
    {
        string _str = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS5);
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { _str, GameProData.Inst().player.me.playerID }, DeleteTeamCallback, null);
    }

    private void DeleteTeamCallback(object param)
    {
        int _id = (int)param;
        // The team id comes from the cached guild data in ProxyGuild, not from the param value.
        var sendAction = new NetSendDeleteTeam(new ReqTeamDeleteTeam
        {
            TeamId = ProxyGuild.Instance.MyGuildData.GuildId
        }
        );
    }
}
