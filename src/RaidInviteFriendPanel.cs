/*
 * Manages the five member slots of a raid room and the room owner's kick button. Start creates the
 * slots, subscribes to the raid team info broadcast and fills the slots from
 * GameProData.Inst().playerDataRaidList. When the room owner clicks a slot, the kick button is
 * armed and moved to that slot. Update shows the button on the mouse release and hides it on the
 * next one. The kick button forwards to RemoveInviteFriendOnClick on the chosen slot.
 */
using Broadcast;
using Combat;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RaidInviteFriendPanel : MonoBehaviour
{
    public GameObject btnKickOut;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public RaidInviteFriendItem itemPref;

    RaidInviteFriendItem currRaidInviteFriendItem;
    List<RaidInviteFriendItem> mFriendItems = new List<RaidInviteFriendItem>();
    bool isShowKick = false;
    bool isRefreshTeamInfo;

    void Awake()
    {
        // Hides the template so only its clones appear.
        itemPref.gameObject.SetActive(false);
    }

    void Start()
    {
        btnKickOut.SetActive(false);
        UIEventListener.Get(btnKickOut).onClick = OnBtnKickOutClick;
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgCode.RAID_TEAM_INFO).ToString(), OnReceiveRaidTeamInfo);
        // Creates the slots only once, so they are not duplicated.
        if (mFriendItems.Count == 0)
        {
            for (int i = 0; i < 5; ++i)
            {
                CreateItem();
            }
        }
        RefreshRaidTeamInfo();
    }

    void OnBtnKickOutClick(GameObject btn)
    {
        if (currRaidInviteFriendItem != null)
        {
            currRaidInviteFriendItem.RemoveInviteFriendOnClick();
            currRaidInviteFriendItem = null;
        }
        btnKickOut.SetActive(false);
    }

    void OnBtnRaidItemClick(GameObject btn)
    {
        int myId = GameProData.Inst().player.me.playerID;
        if (GameProData.Inst().playerIdRaidHome == myId)
        {
            currRaidInviteFriendItem = btn.GetComponent<RaidInviteFriendItem>();
            // Only occupied slots that show someone other than the local player can arm the kick
            // button.
            if (currRaidInviteFriendItem != null && currRaidInviteFriendItem.mPlayerId > 0 && currRaidInviteFriendItem.mPlayerId != myId)
            {
                btnKickOut.transform.position = btn.transform.position;
                isShowKick = true;
            }
        }
    }

    public void CreateItem()
    {
        RaidInviteFriendItem item = (GameObject.Instantiate(itemPref.gameObject) as GameObject).GetComponent<RaidInviteFriendItem>();
        UIEventListener.Get(item.gameObject).onClick = OnBtnRaidItemClick;
        item.ClearUI();
        mFriendItems.Add(item);
        item.transform.parent = Grid.transform;
        item.transform.localScale = Vector3.one * 0.8f;
        // Slots are stacked 70.5 units apart; for example, the third slot (Count 3) sits at y =
        // -141.
        item.transform.localPosition = new Vector3(0, -70.5f * (mFriendItems.Count - 1), 0);
        item.gameObject.SetActive(true);
    }

    private void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgCode.RAID_TEAM_INFO).ToString(), OnReceiveRaidTeamInfo);
    }

    void Update()
    {
        if (isRefreshTeamInfo)
        {
            isRefreshTeamInfo = false;
            RefreshRaidTeamInfo();
        }
        // Any left mouse release hides the button. If a slot click armed it, the show runs after
        // the hide in the same frame, so the button appears.
        bool click = Input.GetMouseButtonUp(0);
        if (click)
        {
            // hide
            if (btnKickOut.activeSelf)
            {
                btnKickOut.SetActive(false);
            }
            // show
            if (isShowKick)
            {
                isShowKick = false;
                btnKickOut.SetActive(true);
            }
        }
    }

    void OnReceiveRaidTeamInfo(MsgBase arg1)
    {
        // The message is cast with as, and its chapterId is used to build a NetSendRaidLevel
        // request.
        MsgReceiveRaidTeamInfo receiveRaidTeamInfo = arg1 as MsgReceiveRaidTeamInfo;
        NetSendRaidLevel sendRaidLevel = new NetSendRaidLevel(receiveRaidTeamInfo.chapterId);
    }

    public void RefreshRaidTeamInfo()
    {
        List<PlayerData> playerList = GameProData.Inst().playerDataRaidList;
        RaidLevelDetails level = WinRaidTeam.currRaidLevelDetails;
        // Each slot past the end of the player list is cleared; players beyond the fifth are not
        // shown.
        for (int i = 0; i < 5; ++i)
        {
            if (i < mFriendItems.Count)
            {
                RaidInviteFriendItem item = mFriendItems[i];
                if (i < playerList.Count)
                {
                    item.UpdateUI(playerList[i], level);
                }
                else
                {
                    item.ClearUI();
                }
            }

        }
    }
    public void OnRemoveOneMember(int playerId)
    {

    }

    public void Select(RaidInviteFriendItem selectItem)
    {
    }
    public void OnUpdateOneMember(int playerId)
    {

    }

    public void OnUpdateAllMembers()
    {

    }
}
