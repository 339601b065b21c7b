/*
 * Pops up a menu of actions on a guild or team member, opened and closed through broadcast
 * messages. OpenPanel stores who is acting on whom, Refresh decides which actions fit their jobs
 * and fills the fixed item slots, and the panel is then placed at the given position, flipping
 * upward if it would run too low. Choosing an action runs it and always shrinks the panel away
 * again. The actions create network requests, open other windows or ask for confirmation before
 * expelling.
 */
using System;
using CSUI.Core;
using System.Collections.Generic;
using Broadcast;
using UnityEngine;

public class WinGuildOperatePanel : MonoBehaviour
{
    public UIGrid Grid;
    /// <summary>
    /// Fixed pool of slots; actions beyond its length are not shown.
    /// </summary>
    public WinGuildOperateItem[] _ItemList;
    public UISprite Bg;
    public UIButton CloseMask;

    int _PlayerId;
    TeamJobType _PlayerJob;

    int _MemberId;
    TeamJobType _MemberJob;
    int _ViewType = 0;//0 公会 1 队伍
    float _ViewHeight = 0;//面板高度

    void Start()
    {
        if (CloseMask != null)
        {
            UIEventListener.Get(this.CloseMask.gameObject).onClick = OnClickClose;
        }
    }

    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<object[]>(WinTeamMsg.OpenOperatePanel.ToString(), OpenPanel);
        BroadcastMsg.Instance.AddListener(WinTeamMsg.CloseOperatePanel.ToString(), ClosePanel);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<object[]>(WinTeamMsg.OpenOperatePanel.ToString(),OpenPanel);
        BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.CloseOperatePanel.ToString(), ClosePanel);
    }

    void OpenPanel(object[] objs)
    {
        if (objs.Length >= 6)
        {
            // Must run before the height check, because Refresh sets _ViewHeight.
            OpenPanel((int)objs[0], (int)objs[1], (TeamJobType)((int)objs[2]), (int)objs[3], (TeamJobType)((int)objs[4]));
            Vector3 vec = (Vector3)objs[5];
            this.gameObject.transform.position = vec;
            // With five actions the height is 305: at local y 100 the bottom sits at -205 and the
            // panel opens downward; at y -150 it would reach -455, so the background pivots at its
            // bottom and the grid is lifted by the height.
            if ((this.gameObject.transform.localPosition.y - this._ViewHeight) < -305)
            {
                vec = this.gameObject.transform.localPosition;
                this.gameObject.transform.localPosition = vec;
                Bg.pivot = UIWidget.Pivot.Bottom;
                this.Grid.transform.localPosition = new Vector3(0, -37, 0)+new Vector3(0, _ViewHeight,0);
            }
            else
            {
                Bg.pivot = UIWidget.Pivot.Top;
                this.Grid.transform.localPosition = new Vector3(0, -37, 0);
            }
        }
    }

    void OpenPanel(int viewType, int playerId, TeamJobType playerJob, int memberId, TeamJobType memberJob)
    {
        this._ViewType = viewType;
        this._PlayerId = playerId;
        this._PlayerJob = playerJob;
        this._MemberId = memberId;
        this._MemberJob = memberJob;
        Refresh();
        TweenScale.Begin(Bg.gameObject, 0.2f, Vector3.one);
    }

    public void ClosePanel()
    {
        TweenScale.Begin(Bg.gameObject, 0.2f, new Vector3(1,0,1));
    }

    void OnClickClose(GameObject obj)
    {
        ClosePanel();
    }

    void Refresh()
    {
        // Three actions are always offered; appoint and expel are added only in view type 0, when
        // the player is captain or vice captain and their job value is greater than the member's.
        List<OperateType> operateList = new List<OperateType>();
        operateList.Add(OperateType.OtherPlayerMessage);
        operateList.Add(OperateType.AddFriend);
        operateList.Add(OperateType.Whisper);
        if (_ViewType == 0)
        {
            if (this._PlayerJob == TeamJobType.Captain || this._PlayerJob == TeamJobType.Vice_Captain)
            {
                if (this._PlayerJob > this._MemberJob)
                {
                    operateList.Add(OperateType.AppointJob);
                    operateList.Add(OperateType.Fire);
                }
            }
        }

        for (int i = 0; i < _ItemList.Length; i++)
        {
            if (i < operateList.Count)
            {
                _ItemList[i].gameObject.SetActive(true);
                _ItemList[i].Init(operateList[i], OperateClick);
                _ItemList[i].SetUseAble(true);
                if (operateList[i] == OperateType.AddFriend)
                {
                    // Adding is greyed out when the member is already a friend.
                    if (GameProData.Inst().FriendListManager.CheckIsInFriendList(this._MemberId))
                    {
                        _ItemList[i].SetUseAble(false);
                    }
                }
            }
            else
            {
                _ItemList[i].gameObject.SetActive(false);
            }
        }

        // Each action takes 58 units plus 15 of padding: three actions give 189.
        this.Bg.height = 15 + 58 * operateList.Count;
        this._ViewHeight = Bg.height;
    }

    void OperateClick(OperateType type)
    {
        switch (type)
        {
            case OperateType.OtherPlayerMessage: OpenPlayerInfo(); break;
            case OperateType.AddFriend: AddFriend(); break;
            case OperateType.Whisper: SiLiao(); break;
            case OperateType.AppointJob: GiveJob(); break;
            case OperateType.Fire: Fire(); break;
            default:
                break;
        }
        // Runs after every choice, including ones that open another panel.
        ClosePanel();
    }

    void OpenPlayerInfo()
    {
        UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
        // The request is built from the member id and not kept.
        NetSendGetOtherPlayerDataForRankList req = new NetSendGetOtherPlayerDataForRankList(this._MemberId);
    }

    public void AddFriend()
    {
        NeSendApplyAddFriendOther apply = new NeSendApplyAddFriendOther(this._MemberId.ToString(), string.Empty, string.Empty, true);
    }

    public void SiLiao()
    {
        // A member who is not a friend is added to the strangers list, built from their guild
        // member data, before the one-to-one chat opens.
        if (!GameProData.Inst().mFriendManager.CheckIsInFriendList(this._MemberId))
        {
            //陌生人列表
            MsgTeamMemberData member = ProxyGuild.Instance.GetGuildMemberData(this._MemberId);
            FriendData tFd = new FriendData();
            tFd.friendId = member.UserId;
            tFd.name = member.NickName;
            tFd.vipLevel = member.VipLevel;
            tFd.level = member.Level;
            tFd.icon = member.icon;
            GameProData.Inst().mFriendManager.AddStrange(tFd);
        }
        GameRunningData.Instance.OpenChatWin(NewChat.part.ChatType.Chat_Single, this._MemberId);
    }

    public void GiveJob()
    {
        // 显示职务任命面板
        BroadcastMsg.Instance.Broadcast(WinTeamMsg.OpenTeamJobAppointPanel.ToString(), this._MemberId, this._MemberJob);
    }

    public void Fire()
    {
        // The member's id is passed with the confirmation text so the callback receives it.
        string userName = GameStaticData.StringQuZero(ProxyGuild.Instance.GetGuildMemberData(this._MemberId).NickName);
        string str = string.Format(LanguageManager.GetText("WINGUILDOPERATE_EXPEL"), userName);
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { str, this._MemberId }, FireCallback, null);
    }

    public void FireCallback(object param)
    {
        // Casts param to int, so anything else throws; that id becomes the member to delete.
        int i = (int)param;
        NetSendTeamDeleteMember req = new NetSendTeamDeleteMember(new ReqTeamDeleteMember() { MemberId = i });
    }

    public enum OperateType
    {
        OtherPlayerMessage = 0,
        AddFriend,
        Whisper,
        AppointJob,
        Fire
    }
}
