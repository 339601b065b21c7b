/*
 * One checkbox row in the team invite list. UpdateUI picks the player fields by the list's tab
 * type, then binds and refreshes the invite state. Update runs the shared invite-state logic every
 * frame. Clicking toggles a check mark and adds or removes the row's data in the list panel's
 * RequestList, which OkBtn later reads.
 */
using UnityEngine;

public class InviteTeamMBattleItem : InviteBaseBattleItem
{
    bool isChecked;

    private InviteTeamBattleListPanel _listManager;

    public override void Init(InviteBaseBattleListPanel manager)
    {
        _listManager = manager as InviteTeamBattleListPanel;
        // The button label is hidden, so the row shows only the checkbox sprite.
        UITools.SetActiveFalse(BtnLbl.transform);
        //走共用方法
        if (_inviteState == null)
        {
            // The invite state is fetched for the row's player and its callback bound to this item;
            // UpdateUI fetches it again for the current player, and OnDestroy unbinds it so no dead item is called.
            _inviteState = ProxyQualifying.Instance.GetInviteToBattleState(_playerId);
            _inviteState.ChangeStateCallback = UpdateInviteBtnDisplay;
        }
    }
    void Update()
    {
        InviteStateLogic();
    }
    void OnDestroy()
    {
        if (_inviteState != null)
        {
            _inviteState.ChangeStateCallback = null;
        }
    }

    public override void UpdateUI(DataBase data, InviteBaseBattleListPanel manager)
    {
        _data = data;
        _listManager = manager as InviteTeamBattleListPanel;
        // If the data does not match the type the tab expects, the method returns before binding
        // the invite state or redrawing the button.
        if (_listManager.TabType == InviteFriendType.Friend)
        {
            DataFriend tempData = _data as DataFriend;
            if (tempData == null)
            {
                return;
            }
            ChangeItemData(tempData.friendId, tempData.friendName, tempData.rank, tempData.icon);
        }
        else if (_listManager.TabType == InviteFriendType.TeamMember)
        {
            MsgTeamMemberData tempData2 = _data as MsgTeamMemberData;
            if (tempData2 == null)
            {
                return;
            }
            ChangeItemData(tempData2.UserId, tempData2.NickName, tempData2.Level, tempData2.icon);
        }
        else if (_listManager.TabType == InviteFriendType.FightTeammate)
        {
            QualifyTeamMemberData tempData3 = _data as QualifyTeamMemberData;
            if (tempData3 == null)
            {
                return;
            }
            ChangeItemData(tempData3.PlayerId, tempData3.MemberName, tempData3.Level, tempData3.icon);
        }
        BindInviteState();
        UpdateInviteBtnDisplay();
    }

    public override void Invoke_Invite()
    {
        // isChecked belongs to the item object, and UpdateUI does not change it when the row is
        // given new data.
        isChecked = !isChecked;
        if (isChecked)
        {
            BtnBacSprite.spriteName = "comm_1_checkbox_n_001_1";
            //请求列表里添加
            _listManager.RequestList.Add(_data);
        }
        else
        {
            BtnBacSprite.spriteName = "comm_1_checkbox_n_001_0";
            //请求列表里去除
            _listManager.RequestList.Remove(_data);
        }
    }
}
