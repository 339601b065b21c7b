/*
 * One row of the teammate list. UpdateUI takes a room member or null and treats a PlayerId of 0 as
 * an empty slot. SetState then works out the row state, and the row shows the widgets for that
 * state, the owner style, the ready flags and a highlight on the local player's own row. The row's
 * buttons invite into an empty slot or, for the room owner, kick the row's member. The owning
 * QualifyingInviteTeammatePanel supplies SelfItemData, which decides whether the remove button is
 * offered.
 */
using CSUI.Core;
using UnityEngine;

public class QualifyingInviteTeamMItem : QualifyingInviteBaseItem
{
//--------------------
    #region Field ui

    public UISprite LockIcon;

    #endregion


//-------------------
    #region Field

    protected QTeamRoomMemberData _data;
    /// <summary>
    /// Set in Init by casting the manager; it is null if the manager is not a
    /// QualifyingInviteTeammatePanel, and UpdateStateDisplay reads it for occupied rows.
    /// </summary>
    private QualifyingInviteTeammatePanel _panel; 

    #endregion

    public QTeamRoomMemberData Data
    {
        get { return _data; }
    }

//----------------------
    #region function

    /// <summary>
    /// 初始化 
    /// </summary>
    /// <param name="manager"></param>
    public override void Init(QualifyingInvitePanelBase manager)
    {
        base.Init(manager);
        _panel = manager as QualifyingInviteTeammatePanel;
    }

    /// <summary>
    /// 选中
    /// </summary>
    public override void Invoke_Select()
    {
        if (_data == null)
        {
            return;
        }
    }

    /// <summary>
    /// 邀请队友
    /// </summary>
    public void Invoke_InviteMember()
    {
        // Only rows in the CanInviteItem state open the invite window; occupied, locked and
        // no-permission rows ignore the click.
        if (_stateType == QualifyingFriendItemStateType.CanInviteItem)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinInviteTeam);
        }
    }

    /// <summary>
    /// 移除当前成员
    /// </summary>
    public void Invoke_RemoveMember()
    {
        if (_data != null)
        {
            // Only the room owner may kick; the kick request carries this row's PlayerId and no
            // reference to it is kept.
            if (ProxyQualifyingTeam.Instance.IsRoomer(GameProData.Inst().player.me.playerID))
            {
                NetSendQTeamKickPlayer kickMemberMsg = new NetSendQTeamKickPlayer(_data.PlayerId);
            }
            else
            {
                // 没有权限.
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
            }
        }
    }

    protected override void UpdateHeadIconDisplay()
    {
        if (_data != null)
        {
            UITools.SetHeadPortrait(HeadIconSprite, _data.icon);
        }
    }
    #endregion

//---------------------------
    #region  UI control
    /// <summary>
    /// 更新队友界面的UI
    /// </summary>
    /// <param name="data"></param>
    public void UpdateUI(QTeamRoomMemberData data)
    {
        _data = data;

        // A PlayerId of 0 is treated as an empty slot, so such data is dropped and the row is
        // drawn as empty.
        if (data != null && data.PlayerId == 0)
        {
            _data = null;
        }

        // SetState must run before the display updates below, because they read _stateType and
        // _roomState.
        SetState();

        if (_data != null)
        {
            // 服务器保存名字信息
            NameSprite.text = _data.PlayerName;
        }

        UpdateHeadIconDisplay();

        if (_data != null)
        {
            TxuCountry.gameObject.SetActive(true);
            UITools.SetCountryTxu(TxuCountry, _data.countryID);
        }
        else
        {
            TxuCountry.gameObject.SetActive(false);
        }

        if (_data != null)
        {
            UITools.SetLevel(MilitaryRankSprite, null, null, _data.level);
        }

        UpdateStateDisplay();
        UpdatePrepareStateDisplay();

        // SelectBac highlights only the row holding the local player.
        if (_data != null && _data.PlayerId == GameProData.Inst().player.me.playerID)
        {
            SelectBac.gameObject.SetActive(true);
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Sets _stateType after the base runs. System-only rows, and any row while the player has no
    /// team, are UselessItem. An empty slot is CanInviteItem when there is no room, the room is
    /// empty or the player is in it, and NoJob otherwise. An occupied slot is HasFriendItem. For
    /// example, in a team whose room has members but not the player, empty slots become NoJob.
    /// </summary>
    protected override void SetState()
    {
        base.SetState();

        if (_onlySystem)
        {
            _stateType = QualifyingFriendItemStateType.UselessItem;
            return;
        }
        else
        {
            if (ProxyQualifyingTeam.Instance.TeamData == null)
            {
                _stateType = QualifyingFriendItemStateType.UselessItem;
            }
            else if (_data == null || _data.PlayerId == 0)
            {
                if (ProxyQualifyingTeam.Instance.RoomData == null ||
                    ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Count == 0 ||
                    ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID) != null)
                {
                    _stateType = QualifyingFriendItemStateType.CanInviteItem;
                }
                else
                {
                    _stateType = QualifyingFriendItemStateType.NoJob;
                }
            }
            else
            {
                _stateType = QualifyingFriendItemStateType.HasFriendItem;
            }
        }

        if (_data != null)
        {
            // _roomState is refreshed only for occupied rows; an empty row keeps whatever value it
            // already had or the base gave it.
            _roomState = (PlayerMemberRoomState)_data.state;
        }
    }

    protected override void UpdateStateDisplay()
    {
        base.UpdateStateDisplay();

        UISprite wordSprite = UnSelectBac.GetComponent<UISprite>();
        // A row whose member is the room owner gets the owner background and its member widgets
        // whatever its state; every other row uses the plain background and the state branches
        // below.
        if (_data != null && _data.Roomer != 0)
        {
            MasterFlag.gameObject.SetActive(true);
            MilitaryRankSprite.gameObject.SetActive(true);
            NameSprite.gameObject.SetActive(true);
            HeadIconSprite.gameObject.SetActive(true);
            LockIcon.gameObject.SetActive(false);
            wordSprite.spriteName = "comm_1_board_list_self_S";
        }
        else
        {
            wordSprite.spriteName = "comm_1_board_list_S";
            if (_stateType == QualifyingFriendItemStateType.UselessItem)
            {
                InviteFriendBtn.gameObject.SetActive(false);
                InviteFriendLbl.gameObject.SetActive(false);
                HeadIconSprite.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(true);
            }
            else if (_stateType == QualifyingFriendItemStateType.NoJob)
            {
                InviteFriendBtn.gameObject.SetActive(false);
                InviteFriendLbl.gameObject.SetActive(false);
                HeadIconSprite.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(false);
            }
            else if (_stateType == QualifyingFriendItemStateType.HasFriendItem)
            {
                // The remove button is offered only when the local player's own room data marks
                // them as owner, so SelfItemData must be current before the rows refresh.
                if (_panel.SelfItemData != null && _panel.SelfItemData.Roomer != 0)
                {
                    RemoveInviteFriendBtn.gameObject.SetActive(true);
                }
                MilitaryRankSprite.gameObject.SetActive(true);
                NameSprite.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(true);
                LockIcon.gameObject.SetActive(false);
            }
            else if (_stateType == QualifyingFriendItemStateType.CanInviteItem)
            {
                InviteFriendBtn.gameObject.SetActive(true);
                InviteFriendLbl.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(false);
            }
            else if (_stateType == QualifyingFriendItemStateType.SystemMatchItem)
            {
                SystemAutoMatchLbl.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(false);
                LockIcon.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only turns flags on, chosen from _roomState. Fighting shows the fighting flag and Preparing
    /// the ready flag. UnReady shows the ready flag for the room owner but the not-ready flag for
    /// others. Empty rows get no flag here.
    /// </summary>
    protected override void UpdatePrepareStateDisplay()
    {
        base.UpdatePrepareStateDisplay();
        if (_data != null && _data.PlayerId != 0)
        {
            if (_roomState == PlayerMemberRoomState.Fighting)
            {
                FightingFlag.gameObject.SetActive(true);
            }
            else if (_roomState == PlayerMemberRoomState.UnReady)
            {
                if (_data.Roomer != 0)
                {
                    HasReadyFlag.gameObject.SetActive(true);
                }
                else
                {
                    UnReadyFlag.gameObject.SetActive(true);
                }
            }
            else if (_roomState == PlayerMemberRoomState.Preparing)
            {
                HasReadyFlag.gameObject.SetActive(true);
            }
        }
    }
    #endregion
}
