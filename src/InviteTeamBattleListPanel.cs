/*
 * Lists fight-team teammates who can be invited and collects the ones the user ticks for a batch
 * invite. Init resets RequestList and sends a request with the ids of all filled team slots. When
 * the TQUdataStatList broadcast arrives, Show rebuilds the list from the team data and each
 * member's TeamQMState, keeping Free or SingleRoom members. Item rows add and remove their data in
 * RequestList. OkBtn then sends one invite per entry, first asking for a room when none exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteTeamBattleListPanel : InviteBaseBattleListPanel
{
    /// <summary>
    /// Holds the rows ticked in InviteTeamMBattleItem; Init replaces it with an empty list, which
    /// drops any earlier selections.
    /// </summary>
    public List<DataBase> RequestList;

    public override void Init(WinInviteBaseBattle manager)
    {
        base.Init(manager);
        RequestList = new List<DataBase>();

        int temp1 = ProxyQualifyingTeam.Instance.TeamData.PersonDatas.Count;
        List<int> tempMemberIds = new List<int>();
        for (int j = 0; j < temp1; j++)
        {
            QualifyTeamMemberData temp2 = ProxyQualifyingTeam.Instance.TeamData.PersonDatas[j];
            // Null slots and slots with player id 0 are left out of the state request.
            if (temp2 == null || temp2.PlayerId == 0)
                continue;

            tempMemberIds.Add(temp2.PlayerId);
        }

        // The count and the array come from the same list, so they match. With no filled slots,
        // the request is sent with 0 and an empty array.
        new NetSendQTeamGetPlayerStart(tempMemberIds.Count, tempMemberIds.ToArray());
    }

    protected override void OnEnable()
    {
        // Show is bound only while the panel is enabled, and it refreshes only when team data
        // exists.
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUdataStatList.ToString(), Show);
    }

    protected override void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUdataStatList.ToString(), Show);
    }

    void Show()
    {
        if (ProxyQualifyingTeam.Instance.TeamData != null)
        {
            RefreshData(false);
        }
    }

    protected override void RefreshData(bool resetPosition)
    {
        UpdateData();
        if (_dataList != null && _dataList.Count != 0)
        {
            LoopScrollView.gameObject.SetActive(true);
            LoopScrollView.UpdateListItem(_dataList.Count);

            List<InviteTeamMBattleItem> itemList = LoopScrollView.GetItemList<InviteTeamMBattleItem>();
            int index = 0;
            foreach (DataBase data in _dataList.Values)
            {
                bool onlineCondition = true;
                if (ProxyQualifyingTeam.Instance.TeamMStatList != null)
                {
                    if (ProxyQualifyingTeam.Instance.TeamMStatList.ContainsKey(data.GetId()))
                    {
                        TeamQMState tempTeamQMState = ProxyQualifyingTeam.Instance.TeamMStatList[data.GetId()];
                        // Free and SingleRoom both count as available; any other known state hides
                        // the row, and an id with no state stays shown.
                        if (tempTeamQMState != TeamQMState.Free && tempTeamQMState != TeamQMState.SingleRoom)
                        {
                            onlineCondition = false;
                        }
                    }

                }

                if (onlineCondition)
                {
                    if (index <= itemList.Count - 1)
                    {
                        itemList[index].Init(this);
                        itemList[index].UpdateUI(data, this);
                    }
                    ++index;
                }
            }
            _manager.NoTipsLbl.gameObject.SetActive(false);
        }
        else
        {
            LoopScrollView.gameObject.SetActive(false);
            if (TabType == InviteFriendType.Friend)
            {
                _manager.NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_INVITE_FRIEND_1");
            }
            else
            {
                _manager.NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_INVITE_FRIEND_2");
            }
            _manager.NoTipsLbl.gameObject.SetActive(true);
        }
        ReadyReposition(resetPosition);

    }

    public override void UpdateData()
    {

        _dataList = new Dictionary<int, DataBase>();
        if (ProxyQualifyingTeam.Instance.TeamData == null)
        {
            return;
        }

        // Only the FightTeammate tab fills the list; other tab types end with an empty list and
        // the empty tip.
        if (TabType == InviteFriendType.FightTeammate)
        {
            foreach (QualifyTeamMemberData temp in ProxyQualifyingTeam.Instance.TeamData.PersonDatas)
            {
                if (temp.PlayerId == GameProData.Inst().player.me.playerID)
                {
                    continue;
                }
                TeamQMState tempStateType = TeamQMState.Free;
                // Members without a state entry default to Free.
                if (ProxyQualifyingTeam.Instance.TeamMStatList.ContainsKey(temp.PlayerId))
                {
                    tempStateType = ProxyQualifyingTeam.Instance.TeamMStatList[temp.PlayerId];
                }

                if (tempStateType == TeamQMState.Free || tempStateType == TeamQMState.SingleRoom)
                {
                    _dataList.Add(temp.PlayerId, temp);
                }
            }
        }
    }


    public void OkBtn()
    {
        if (RequestList.Count == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_PLEASE_SELECT_ONE_MEMBER));
            return;
        }

        // With no room, or a room with no members, a room-creation request goes out before the
        // invites.
        if (ProxyQualifyingTeam.Instance.RoomData == null || ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Count == 0)
        {
            new NetSendQTeamCreateRoom(604);
        }
        for (int i = 0; i < RequestList.Count; i++)
        {
            DataBase temp = RequestList[i];
            // Rows are cast to QualifyTeamMemberData, the type that UpdateData puts in the list
            // for this panel.
            QualifyTeamMemberData tempMsgQualifyTeamMemberData = temp as QualifyTeamMemberData; 
            new NetSendInvitePlayerQTeamTeam(tempMsgQualifyTeamMemberData.PlayerId);
        }
        // Queued right after the requests are sent, without waiting for any reply.
        InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_HAS_INVITE));
    }
}
