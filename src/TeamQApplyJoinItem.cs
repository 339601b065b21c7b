/*
 * Draws one team row in the team search window and lets the player apply to join that team.
 * WinSearchFightTeam calls Init and then UpdateUI with a QualifyTeamData, which fills the team's
 * name, icon, rank and member count. Each row keeps its own InviteFriendState, and
 * UpdateInviteState draws the button from that state: Free gives an enabled apply button and
 * HasInvite gives a disabled waiting button. Invoke_Join sends the join request and moves the
 * state to HasInvite. UpdateState is called from outside the row to put the button into another
 * disabled look.
 */
using UnityEngine;

public class TeamQApplyJoinItem : MonoBehaviour
{
    private WinSearchFightTeam _manager;
    private DataBase _data;
    /// <summary>
    /// Team id last drawn into this row. UpdateUI compares it with the incoming team to tell when a
    /// pooled row has been reused for a different team.
    /// </summary>
    private int _teamId;
    protected InviteFriendState _inviteState;

    //显示组件
    public UILabel PlayerNameLbl;   //队名
    public UILabel TeamNum;         //队员个数
    public UISprite HeadIcon;       //头像
    public UISprite BtnBacSprite;   //邀请按钮背景
    public UILabel BtnLbl;          //邀请按钮上的文字
    public UISprite RankIcon;       //段位图标
    public UILabel RankLbl;         //段为文字
    public UIButton BtnBoxCollider;


    public DataBase Data { get { return _data; } }

    public void Init(WinSearchFightTeam manager)
    {
        _manager = manager;
        _inviteState = new InviteFriendState();
        // Registers UpdateInviteState as the state's change callback, so the button can follow
        // ChangeState calls.
        _inviteState.ChangeStateCallback = new Callback(UpdateInviteState);
    }
    public void UpdateUI(DataBase data, WinSearchFightTeam manager)
    {
        _data = data;
        _manager = manager;
        // The row works only with QualifyTeamData. The incoming team id is read here, before
        // ChangeItemData overwrites _teamId.
        QualifyTeamData teamData = Data as QualifyTeamData;
        // A row reused for another team starts again from the free state before the button is
        // redrawn from the invite state that this row holds.
        if (_inviteState != null && teamData.TeamId != _teamId)
        {
            _inviteState.ChangeState(InviteToBattleState.Free);
        }
        // The button is redrawn on every update, even when the state did not change.
        UpdateInviteState();
        // This has to run after the team id comparison above, because it replaces _teamId with the
        // new team's id.
        ChangeItemData(teamData);
    }

    private void ChangeItemData(QualifyTeamData dataQ)
    {
        _teamId = dataQ.TeamId;
        PlayerNameLbl.text = dataQ.TeamName;

        HeadIcon.spriteName = "icon_5_team_" + dataQ.TeamIcon;
        HeadIcon.atlas = UITools.UpdateAtlas(HeadIcon.spriteName);

        //段位
        string icon = XmlsManager.Inst.teamdan.getDataPic(dataQ.Score);
        this.RankIcon.spriteName = icon;
        this.RankIcon.atlas = UITools.UpdateAtlas(icon);
        this.RankLbl.text = XmlsManager.Inst.teamdan.getDataTitle(dataQ.Score);

        //队员个数
        if (dataQ.MemberCount < dataQ.MaxMemberCount)
        {
            TeamNum.color = Color.white;
            TeamNum.text = "[00aeff]" + dataQ.MemberCount + "/[-]" + dataQ.MaxMemberCount;
        }
        else
        {
            TeamNum.text = dataQ.MemberCount + "/" + dataQ.MaxMemberCount;
        }
    }

    public void Invoke_Join()
    {
        // Any state other than Free shows a message and sends nothing, so a row can have only one
        // pending application.
        if (_inviteState == null || _inviteState.State != InviteToBattleState.Free)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_JOIN_RESULT_EXIST));
            return;
        }

        QualifyTeamData teamData = Data as QualifyTeamData;
        // Building the object issues the request. The instance itself is not kept.
        NetSendApplyQualifyingTeamJoin _ = new NetSendApplyQualifyingTeamJoin(teamData.TeamId);

        _inviteState.ChangeState(InviteToBattleState.HasInvite);
    }

    /// <summary>
    ///  设置参加状态
    /// </summary>
    public void UpdateState()
    {
        // This changes only the widgets and leaves _inviteState as it is, so a later
        // UpdateInviteState with the state Free or HasInvite redraws the button from that state.
        this.BtnBoxCollider.enabled = false;
        this.BtnBacSprite.color = new Color(0, 0, 0, 1.0f);
        BtnLbl.text = LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_USER_FLOW);
    }

    /// <summary>
    /// 根据邀请状态改变按钮状态
    /// </summary>
    public void UpdateInviteState()
    {
        if (_inviteState == null)
        {
            return;
        }
        // Any state other than Free and HasInvite leaves the button exactly as it was.
        if (_inviteState.State == InviteToBattleState.Free)
        {
            this.BtnBoxCollider.enabled = true;
            this.BtnBacSprite.color = new Color(1, 1, 1, 1.0f);
            BtnLbl.text = LanguageManager.GetText(LanguageKey.APPLY_TO_JOIN);
        }
        else if (_inviteState.State == InviteToBattleState.HasInvite)
        {
            this.BtnBoxCollider.enabled = false;
            this.BtnBacSprite.color = new Color(0, 0, 0, 1.0f);
            BtnLbl.text = LanguageManager.GetText(LanguageKey.WAITING_FOR_THE_APPROVAL_OF_THE);
        }
    }
}
