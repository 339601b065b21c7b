/*
 * Hosts the team member, team info and notice sub-panels for the player's own team and keeps them
 * in step with broadcasts. The notice becomes editable only for a Captain or Leader, and this is
 * rechecked on Init, on each open and whenever the local player's member data changes. Opening
 * fills the panels only when the player has a team and Init has run.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;


public class MyTeamPanel : TeamOperateBase
{
    public TeamMemberPanel TeamMemberPanel;
    public TeamInfoPanel TeamInfoPanel;
    public NoticePanel NoticePanel;

    private GuildData _guildData;
    /// <summary>
    /// After OpenPanel this refers to the proxy's own member list, not a copy, since a List
    /// assignment copies only the reference.
    /// </summary>
    private List<MsgTeamMemberData> _membersData = new List<MsgTeamMemberData>();
    private List<MsgTeamMemberData> ShowData = new List<MsgTeamMemberData>();


    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyMemberData.ToString(), UpdateData);
        Broadcast.BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.UpdateMyTeamInfo.ToString(), OnUpdateMyTeamInfo);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyMemberData.ToString(), UpdateData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.UpdateMyTeamInfo.ToString(), OnUpdateMyTeamInfo);
    }

    #region 初始化
    public override void Init()
    {
        base.Init();
        TeamMemberPanel.Init();
        TeamInfoPanel.Init();

        bool isCaptain = false;
        MsgTeamMemberData data = ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID);
        if (null != data)
        {
            // Both Captain and Leader may edit the notice.
            if (data.JobId == (int)TeamJobType.Captain || data.JobId == (int)TeamJobType.Leader)
            {
                isCaptain = true;
            }
        }
        NoticePanel.Init(isCaptain);
    }
    #endregion


    #region 打开、关闭
    public override void OpenPanel()
    {
        base.OpenPanel();
        _guildData = ProxyGuild.Instance.MyGuildData;
        // A GuildId of 0 means no team; together with _Inited this skips filling the sub-panels
        // before Init or without a team.
        if (_guildData.GuildId != 0 && _Inited)
        {
            Refresh();

            // 设置数据
            _curIndex = 0;
            _membersData = ProxyGuild.Instance.MyTeamMemberDatas;
            SetShowData();
            TeamMemberPanel.ResetItemClickState();
            TeamMemberPanel.UpdateDatas();

            bool isCaptain = false;
            MsgTeamMemberData data = ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID);
            if (null != data && (data.JobId == (int)TeamJobType.Captain || data.JobId == (int)TeamJobType.Leader))
            {
                isCaptain = true;
            }
            NoticePanel.Init(isCaptain);
        }
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        // Tells other listeners to close their operate panels before the member panel closes.
        Broadcast.BroadcastMsg.Instance.Broadcast(WinTeamMsg.CloseOperatePanel.ToString());
        TeamMemberPanel.ClosePanel();
    }
    #endregion


    #region  接收消息
    /// <summary>
    /// 刷新面板
    /// </summary>
    void Refresh()
    {
        // Reuses the broadcast handler, so opening and a pushed update fill the info panel the
        // same way.
        OnUpdateMyTeamInfo(ProxyGuild.Instance.MyGuildData);

        if (null != ProxyGuild.Instance.MyTeamNotice)
        {
            OnUpdateNotice(ProxyGuild.Instance.MyTeamNotice.ToString());
        }
    }

    void OnUpdateMyTeamInfo(GuildData gData)
    {
        _guildData = gData;
        if (_guildData.GuildId != 0)
        {
            TeamInfoPanel.UpdateData(_guildData);
        }
    }

    void UpdateData(MsgTeamMemberData memberData)
    {
        // Member updates for other players are ignored; only a change to the local player's role
        // re-decides whether the notice is editable.
        if (memberData.UserId == GameProData.Inst().player.me.playerID)
        {
            bool isCaptain = false;
            if (memberData.JobId == (int)TeamJobType.Captain || memberData.JobId == (int)TeamJobType.Leader)
            {
                isCaptain = true;
            }
            NoticePanel.Init(isCaptain);
        }
    }

    /// <summary>
    /// 刷新公告
    /// </summary>
    /// <param name="str">公告</param>
    void OnUpdateNotice(string str)
    {
        NoticePanel.UpdateData(str);
    }
    #endregion
}
