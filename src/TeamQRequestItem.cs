/*
 * Draws one player row for TeamQualifyingRequestList, which uses the same row for three lists:
 * team members, players applying to join, and friends who can be invited. The manager's Type
 * decides which DataBase subtype the row expects and which of four button groups is shown.
 * UpdateUI first switches the button groups, then casts the data and passes that type's fields to
 * ChangeItemData, which fills the name, portrait, military rank, level and flag. The button
 * handlers cast _data back to their list's type and send network requests by constructing NetSend
 * objects.
 */
using UnityEngine;

public class TeamQRequestItem : MonoBehaviour
{
    private TeamQualifyingRequestList _manager;
    private DataBase _data;
    /// <summary>
    /// Id of the player shown in the row, set by ChangeItemData.
    /// </summary>
    private int _playerId;
    public UISprite HeadIcon;       //头像
    public UISprite mTxuCountry;    //国旗
    public UILabel PlayerNameLbl;   //名字
    public UISprite MilitaryRankSprite;//军衔
    public UILabel MilitaryRankLbl;   //军衔
    public UILabel LevelLbl;          //等级
    public UISprite BtnBacSprite;   //按钮背景
    public UILabel BtnLbl;          //按钮上的文字
    public UIButton BtnBoxCollider;
    public GameObject TeamList_Captain;
    public GameObject TeamList_Member;
    public GameObject JoinList_Captain;
    public GameObject InviteList_Captain;

    public void Init(TeamQualifyingRequestList manager)
    {
        _manager = manager;
    }

    void Update()
    {

    }

    void OnDestroy()
    {

    }

    public void UpdateUI(DataBase data, TeamQualifyingRequestList manager)
    {
        _data = data;
        _manager = manager;

        // The button groups are switched before the data check below. A data object of the wrong
        // type therefore returns early with the buttons already set for the list type.
        ChangeOperateView();

        if(_manager.Type == TeamQRequstType.JoinList)
        {
            MsgQualifyingTeamPlayerInfo playerInfo = _data as MsgQualifyingTeamPlayerInfo;
            // A failed cast returns early and leaves the labels showing the row's previous player.
            if (playerInfo == null)
            {
                return;
            }
            // Each list maps its own field names onto the same parameters. In InviteList the
            // friend's rank field is passed as the level.
            ChangeItemData(playerInfo.ApplyPlayerId, playerInfo.ApplyPlayerName, playerInfo.ApplyPlayerLevel, playerInfo.icon, playerInfo.countryID);
        }
        else if (_manager.Type == TeamQRequstType.InviteList)
        {
            DataFriend playerInfo = _data as DataFriend;
            if (playerInfo == null)
            {
                return;
            }
            ChangeItemData(playerInfo.friendId, playerInfo.friendName, playerInfo.rank, playerInfo.icon, playerInfo.countryID);
        }
        else if(_manager.Type == TeamQRequstType.TeamList)
        {
            QualifyTeamMemberData memberData = _data as QualifyTeamMemberData;
            if (memberData == null)
            {
                return;
            }
            ChangeItemData(memberData.PlayerId, memberData.MemberName, memberData.Level, memberData.icon, memberData.countryID);
        }
    }

    private void ChangeItemData(int id,string name,int level,int iconId,int countryID)
    {
        _playerId = id;
        PlayerNameLbl.text = name;

        UITools.SetHeadPortrait(this.HeadIcon, iconId);

        //军衔头像
        Levelup militaryPlayerLevelInfo = XmlsManager.Inst.levelup.GetHonorLvDataByLevel((level > 0 ? level : 1));
        MilitaryRankLbl.text = militaryPlayerLevelInfo.name;
        MilitaryRankSprite.spriteName = militaryPlayerLevelInfo.icon;
        UIAtlas atlas = UITools.UpdateAtlas(militaryPlayerLevelInfo.icon);
        MilitaryRankSprite.atlas = atlas;
        // MakePixelPerfect runs after the atlas is set, so the sprite takes the size of the new
        // icon.
        MilitaryRankSprite.MakePixelPerfect();

        LevelLbl.text = UITools.GetLevelStr(level);

        // The flag sprite is optional, and rows without one skip the country icon.
        if (mTxuCountry != null)
        {
            UITools.SetCountryTxu(mTxuCountry, countryID);
        }
    }

    private void ChangeOperateView()
    {
        // In TeamList a leader sees the captain buttons on other members' rows and the member
        // buttons on their own row, while non-leaders always see the member buttons. JoinList and
        // InviteList each show their own captain group. Exactly one of the four groups is active
        // for these three types.
        if (_manager.Type == TeamQRequstType.TeamList)
        {
            if (ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
            {
                // Compares the row data's GetId() with the local player's id to find the leader's
                // own row.
                if (_data.GetId() == GameProData.Inst().player.me.playerID)
                {
                    TeamList_Captain.SetActive(false);
                    TeamList_Member.SetActive(true);
                    JoinList_Captain.SetActive(false);
                    InviteList_Captain.SetActive(false);
                }
                else
                {
                    TeamList_Captain.SetActive(true);
                    TeamList_Member.SetActive(false);
                    JoinList_Captain.SetActive(false);
                    InviteList_Captain.SetActive(false);
                }
            }
            else
            {
                TeamList_Captain.SetActive(false);
                TeamList_Member.SetActive(true);
                JoinList_Captain.SetActive(false);
                InviteList_Captain.SetActive(false);
            }
        }
        else if (_manager.Type == TeamQRequstType.JoinList)
        {
            TeamList_Captain.SetActive(false);
            TeamList_Member.SetActive(false);
            JoinList_Captain.SetActive(true);
            InviteList_Captain.SetActive(false);
        }
        else if (_manager.Type == TeamQRequstType.InviteList)
        {
            TeamList_Captain.SetActive(false);
            TeamList_Member.SetActive(false);
            JoinList_Captain.SetActive(false);
            InviteList_Captain.SetActive(true);
        }
    }

    public void SelectPlayerDetail()
    {
        QualifyTeamMemberData peopleInfo = _data as QualifyTeamMemberData;
        // The info window is opened first, and the request for that player's data is sent right
        // after it.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo, null);
        new NetSendGetOtherPlayerDataForRankList(peopleInfo.PlayerId);
    }

    public void Invoke_KickOut()
    {
        QualifyTeamMemberData peopleInfo = _data as QualifyTeamMemberData;

        // The kick request is sent only when the local player leads the team. Otherwise the button
        // does nothing and shows no message.
        if (ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
        {
            new NetSendQualifyingTeamkick(peopleInfo.PlayerId);
        }
    }

    public void Invoke_InviteBtn()
    {
        DataFriend friendData = _data as DataFriend;
        // The confirmation tip is queued as soon as the request is sent, without waiting for any
        // reply. On the next refresh, UpdateInviteList drops friends for whom HaveInvited is true.
        NetSendInvitePlayerJoinTeam _ = new NetSendInvitePlayerJoinTeam(friendData.friendId);
        InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_HAS_INVITE));
    }

    public void Invoke_OkJoin()
    {
        MsgQualifyingTeamPlayerInfo playerInfo = _data as MsgQualifyingTeamPlayerInfo;
        // Accept and deny are both keyed by the applicant's player id.
        NetSendAcceptQualifyingTeamJoin _ = new NetSendAcceptQualifyingTeamJoin(playerInfo.ApplyPlayerId);
    }

    public void Invoke_Refuse()
    {
        MsgQualifyingTeamPlayerInfo playerInfo = _data as MsgQualifyingTeamPlayerInfo;
        NetSendDenyQualifyingTeamJoin _ = new NetSendDenyQualifyingTeamJoin(playerInfo.ApplyPlayerId);
    }
}
