/*
 * Lists friends or team members who can be invited to a qualifying battle, depending on the
 * panel's tab type. UpdateData rebuilds _dataList from the friend list or from the player's team
 * roster. It keeps only entries whose ShowState holds and whose qualifying state is Free; players
 * with no state entry count as Free. RefreshData then sizes the loop scroll view and fills its
 * items, or shows a tab-specific empty tip. While enabled, the panel listens for three notify ids
 * and one broadcast, and the broadcast only turns some invitation results into tips.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteFriendBattleListPanel : InviteBaseBattleListPanel
{
    public override void Init(WinInviteBaseBattle manager)
    {
        base.Init(manager);
    }

    protected override void OnEnable()
    {
        //添加网络消息监听
        ReceiveNotify.Add(7102, OnChangeFriendData);
        ReceiveNotify.Add(7100, OnChangeTeamMember);
        ReceiveNotify.Add(7101, OnRemoveTeamMember);
        //王者对战班师回朝，军团邀请协议
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)16128).ToString(), NetReceiveInvitationTeam);
    }

    /// <summary>
    /// Maps an invitation reply to a localized tip: results 8, 9 and 10 each queue their own
    /// message, and any other result is ignored. The reply is cast with as, so it must arrive as a
    /// MsgInvitationTeam.
    /// </summary>
    void NetReceiveInvitationTeam(MsgBase arg1)
    {
        MsgInvitationTeam tempNet = arg1 as MsgInvitationTeam;
        if (tempNet.result == 8)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_INV_NO_ON_LINE"));
            return;
        }
        if (tempNet.result == 9)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_INV_NO_ON_OPEN"));
            return;

        }
        if (tempNet.result == 10)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_INV_NO_TIMES"));

        }

    }

    protected override void OnDisable()
    {
        //注销网络消息监听
        ReceiveNotify.Release((ushort)7102, OnChangeFriendData);
        ReceiveNotify.Release((ushort)7100, OnChangeTeamMember);
        ReceiveNotify.Release((ushort)7101, OnRemoveTeamMember);
        //王者对战班师回朝，军团邀请协议
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)16128).ToString(), NetReceiveInvitationTeam);
    }

    protected override void RefreshData(bool resetPosition)
    {
        UpdateData();
        // A null or empty list takes the else branch, which hides the scroll view and shows the
        // empty-tip label instead.
        if (_dataList != null && _dataList.Count != 0)
        {
            LoopScrollView.gameObject.SetActive(true);
            // The item count is sized to all entries, but the loop below fills only the entries
            // that pass its filter.
            LoopScrollView.UpdateListItem(_dataList.Count);

            List<InviteFriendBattleItem> itemList = LoopScrollView.GetItemList<InviteFriendBattleItem>();

            // index counts only entries that pass the filter, so skipped entries leave no gap.
            // With three entries where the second is busy, items 0 and 1 get the first and third.
            int index = 0;
            foreach (DataBase data in _dataList.Values)
            {
                bool onlineCondition = true;
                // Any known state other than Free hides the entry here; a null state dictionary or
                // a missing id leaves the entry shown.
                if (ProxyQualifying.Instance.MsgQualifyingPlayerStates != null)
                {
                    if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(data.GetId()))
                    {
                        MsgQualifyingPlayerState tempMsgQualifyingPlayerState = ProxyQualifying.Instance.MsgQualifyingPlayerStates[data.GetId()];
                        if (tempMsgQualifyingPlayerState.StateId != (int)QualifyingPlayerStateType.Free)
                        {
                            onlineCondition = false;
                        }
                    }
                }

                if (data.ShowState() && onlineCondition)
                {
                    // Entries beyond the item list's length still advance index but are not drawn.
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
            // The Friend tab gets one empty message, and every other tab type gets the second one.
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
        // A new dictionary on every call, keyed by player id; Dictionary.Add throws if the source
        // holds the same id twice. Tab types other than Friend and TeamMember leave it empty.
        _dataList = new Dictionary<int, DataBase>();
        if (TabType == InviteFriendType.Friend)
        {
            foreach (KeyValuePair<int, FriendData> temp in GameProData.Inst().mFriendManager.mFriendList)
            {
                // Players without a state entry default to Free and are kept if ShowState also
                // holds.
                QualifyingPlayerStateType tempStateType = QualifyingPlayerStateType.Free;
                if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(temp.Value.friendId))
                {
                    tempStateType = (QualifyingPlayerStateType)ProxyQualifying.Instance.MsgQualifyingPlayerStates[temp.Value.friendId].StateId;
                }

                if (temp.Value.ShowState() && tempStateType == QualifyingPlayerStateType.Free)
                {
                    _dataList.Add(temp.Key, temp.Value);
                }
            }
        }
        else if (TabType == InviteFriendType.TeamMember)
        {
            // The local player's id is skipped, so the list never shows the local player.
            int myId = GameProData.Inst().player.me.playerID;
            foreach (MsgTeamMemberData temp in ProxyGuild.Instance.MyTeamMemberDatas)
            {
                if (temp.UserId == myId)
                    continue;

                QualifyingPlayerStateType tempStateType = QualifyingPlayerStateType.Free;
                if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(temp.GetId()))
                {
                    tempStateType = (QualifyingPlayerStateType)ProxyQualifying.Instance.MsgQualifyingPlayerStates[temp.GetId()].StateId;
                }

                if (temp.ShowState() && tempStateType == QualifyingPlayerStateType.Free)
                {
                    _dataList.Add(temp.UserId, temp);
                }
            }
        }
    }
}
