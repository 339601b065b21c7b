/*
 * One row of the team qualifying list, built from a member record. UpdateUI takes the record,
 * treating a PlayerId of 0 as empty. SetState then classifies the row as system-match, invitable
 * or occupied, and the display methods show the name, head, country, rank, master and readiness
 * widgets accordingly. Invite and remove buttons appear only when the local player's own record,
 * held by the owning panel, is not a plain member. Invoke_InviteFriend opens the friend invitation
 * window, and Invoke_RemoveFriend sends a kick request for the row's player.
 */
using UnityEngine;
using CSUI.Core;

public class QualifyingInviteFriendItem : QualifyingInviteBaseItem
{
    /// <summary>
    /// The cast yields null unless the manager is a QualifyingInviteFriendPanel, and
    /// UpdateStateDisplay dereferences it for every non-master row.
    /// </summary>
    private QualifyingInviteFriendPanel _panel;

    protected MsgAddMatchQualifyingData _data;

    public MsgAddMatchQualifyingData Data
    {
        get { return _data; }
    }

    public override void Init(QualifyingInvitePanelBase manager)
    {
        base.Init(manager);
        _panel = manager as QualifyingInviteFriendPanel;
    }

    protected override void UpdateHeadIconDisplay()
    {
        if (_data != null)
        {
            UITools.SetHeadPortrait(HeadIconSprite, _data.QualifyMemberData.icon);
        }
    }

    public void UpdateUI(MsgAddMatchQualifyingData data)
    {
        // Passing null clears the row.
        _data = data;

        if (data != null && data.QualifyMemberData.PlayerId == 0)//如果playerId=0那么就是空的了
        {
            _data = null;
        }

        // Must run before the display methods, which read _stateType and _roomState.
        SetState();

        if (_data != null)
        {
            // Empty rows keep their old name text; UpdateStateDisplay hides the label instead.
            NameSprite.text = _data.QualifyMemberData.PlayerName;
        }

        UpdateHeadIconDisplay();

        if (_data != null)
        {
            TxuCountry.gameObject.SetActive(true);
            UITools.SetCountryTxu(TxuCountry, _data.QualifyMemberData.coutryID);
        }
        else
        {
            TxuCountry.gameObject.SetActive(false);
        }
        if (_data != null)
        {
            UITools.SetLevel(MilitaryRankSprite,null,null, _data.QualifyMemberData.playerLV);
        }

        UpdateStateDisplay();

        UpdatePrepareStateDisplay();

        // Highlights the local player's own row; it runs after the display methods so they do not
        // override it.
        if (_data != null && _data.QualifyMemberData.PlayerId == GameProData.Inst().player.me.playerID)
        {
            SelectBac.gameObject.SetActive(true);
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
        }
    }

    protected override void SetState()
    {
        base.SetState();

        // A system slot stays a system match whatever data it receives.
        if (_onlySystem)
        {
            _stateType = QualifyingFriendItemStateType.SystemMatchItem;
            return;
        }

        if (_data == null || _data.QualifyMemberData.PlayerId == 0)
        {
            _stateType = QualifyingFriendItemStateType.CanInviteItem;
        }
        else
        {
            _stateType = QualifyingFriendItemStateType.HasFriendItem;
        }

        // For an empty row, _roomState keeps its previous value; UpdatePrepareStateDisplay ignores
        // it because it checks _data first.
        if (_data != null)
        {
            _roomState = (PlayerMemberRoomState)_data.QualifyMemberData.State;
        }
    }

    protected override void UpdateStateDisplay()
    {
        base.UpdateStateDisplay();

        UISprite bgSprite = this.UnSelectBac.GetComponent<UISprite>();

        // Any Master value other than MemberItem marks the team leader row, which gets the master
        // flag and the self background sprite.
        if (_data != null && _data.QualifyMemberData.Master != (int)QualifyingMemberIdentityType.MemberItem)
        {
            MasterFlag.gameObject.SetActive(true);
            MilitaryRankSprite.gameObject.SetActive(true);
            NameSprite.gameObject.SetActive(true);
            HeadIconSprite.gameObject.SetActive(true);

            bgSprite.spriteName = "comm_1_board_list_self_S";
        }
        else
        {
            bgSprite.spriteName = "comm_1_board_list_S";
            if (_stateType == QualifyingFriendItemStateType.HasFriendItem)
            {
                // The kick button appears on occupied rows only when the local player is not a
                // plain member.
                if (_panel.SelfItemData != null && _panel.SelfItemData.QualifyMemberData.Master != (int)QualifyingMemberIdentityType.MemberItem)
                {
                    RemoveInviteFriendBtn.gameObject.SetActive(true);
                }

                MilitaryRankSprite.gameObject.SetActive(true);
                NameSprite.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(true);
            }
            else if (_stateType == QualifyingFriendItemStateType.CanInviteItem) //可以拉好友的时候
            {
                // Likewise, the invite button appears only when the local player is not a plain
                // member; the invite text shows regardless.
                if (_panel.SelfItemData != null && _panel.SelfItemData.QualifyMemberData.Master != (int)QualifyingMemberIdentityType.MemberItem)
                {
                    InviteFriendBtn.gameObject.SetActive(true);
                }
                InviteFriendLbl.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(false);
            }
            else if (_stateType == QualifyingFriendItemStateType.SystemMatchItem)
            {
                SystemAutoMatchLbl.gameObject.SetActive(true);
                HeadIconSprite.gameObject.SetActive(false);
            }
        }
    }

    protected override void UpdatePrepareStateDisplay()
    {
        base.UpdatePrepareStateDisplay();

        if (_data != null && _data.QualifyMemberData.PlayerId != 0)
        {
            // Fighting shows the fighting flag. A state of 0 shows the leader as ready and a
            // member as not ready. Preparing shows ready.
            if (_roomState == PlayerMemberRoomState.Fighting)
            {
                FightingFlag.gameObject.SetActive(true);
            }
            else if (_roomState == 0)
            {
                if (_data.QualifyMemberData.Master != (int)QualifyingMemberIdentityType.MemberItem)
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

    public override void Invoke_Select()
    {
        if (_data == null)
        {
            return;
        }
    }

    public override void Invoke_InviteFriend()
    {
        // The static invite type is set before the window opens, so the window shows in ranking
        // mode.
        WinInviteFriendBattle.mInviteFriendType = InviteFriendModeType.Ranking;
        UIManager.GetInstance().ShowWindow(HudType.WinInviteFriend);
    }

    public override void Invoke_RemoveFriend()
    {
        if (_data != null)
        {
            // Empty rows send nothing.
            new NetSendKickQualifyingTeam(_data.QualifyMemberData.PlayerId);
        }
    }
}
