/*
 * Runs the pop-up window that lists every pending invite the player has received. RefreshUI
 * collects displayable invites from the battle, qualifying, team, raid and GVG stores into _datas,
 * returns all current rows to a pool, builds one FriendInviteItem per entry in collection order
 * and repositions the grid. It runs on Start, after Invoke_Clear, and whenever ALERT_PANEL1 or
 * ALERT_PANEL2 is raised while the window is enabled, which is how a row's accept action refreshes
 * the list.
 */
using System;
using System.Collections.Generic;
using CSUI.Core;
using Combat.Data;
using UnityEngine;
using Combat.Enum;

public class FriendInviteManager : UIBaseWindow
{
    /// <summary>
    /// Replaced by a new list on each UpdateData call; row order follows it.
    /// </summary>
    public List<DataBase> _datas;
    private Dictionary<int, FriendInviteItem> _items = new Dictionary<int, FriendInviteItem>();
    /// <summary>
    /// Inactive rows kept for reuse; CreateItem takes from the end and RecycleItems adds to it.
    /// </summary>
    private List<FriendInviteItem> _pools = new List<FriendInviteItem>();
    public FriendInviteItem _itemPref;
    public UIGrid Grid;
    public UIScrollView ScrollView;
 
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinFriendInviteBattle;
        this.windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;

        base.InitWindowOnAwake();
        
    }

    public override void ShowWindow()
    {
        // Window settings are applied again on every show, before the base class displays it.
        InitWindowOnAwake();
        base.ShowWindow();
        
    }



    private void Start()
    {
        // The prefab instance in the scene only serves as a template to clone, so it is hidden
        // before the first build.
        _itemPref.gameObject.SetActive(false);
        Init();
    }

    // 监听消息
    void OnEnable()
    {
        // Subscribed only while enabled, so a hidden window does not rebuild on invite
        // notifications; OnDisable releases the same pairs.
        ReceiveNotify.Add((ushort)ADD_MSG_TYPE.ALERT_PANEL1, OnReceiveFriendInvite);
        ReceiveNotify.Add((ushort)ADD_MSG_TYPE.ALERT_PANEL2, OnReceiveFriendInvite);
        
    }

    void OnDisable()
    {
        ReceiveNotify.Release((ushort)ADD_MSG_TYPE.ALERT_PANEL1, OnReceiveFriendInvite);
        ReceiveNotify.Release((ushort)ADD_MSG_TYPE.ALERT_PANEL2, OnReceiveFriendInvite);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQGetTeam.ToString(), OnReceiveFriendInvite);
    }
   

    // 初始化
    private void Init()
    {
        
        RefreshUI(true);
    }


    // 收到消息
    // ALERT_PANEL1, // 玩家邀请推送
    // ALERT_PANEL2, // 玩家邀请刷新
    private void OnReceiveFriendInvite()
    {
        
        RefreshUI(false);
    }

    // 创建item
    private void CreateItem(DataBase data)
    {
        FriendInviteItem item = null;
        // The most recently pooled row is reused before the prefab is cloned. Each row is placed
        // 98 units below the previous one, e.g. the third row at y = -196, and Grid.Reposition
        // lays them out again afterwards.
        if (_pools != null && _pools.Count > 0)
        {
            item = _pools[_pools.Count - 1];
            _pools.RemoveAt(_pools.Count - 1);
            
        }
        else
        {
            item = ((GameObject)Instantiate(_itemPref.gameObject)).GetComponent<FriendInviteItem>();
        }
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localPosition = new Vector3(0, _items.Count * -98, 0);
        item.gameObject.SetActive(true);
        item.Init(this);
        item.UpdateUI(data);

        // Keyed by insertion order, so invites of different kinds that share an id each keep
        // their own row in the map and are all recycled.
        _items[_items.Count] = item;
    }

    private void RecycleItems()
    {
        foreach (var item in _items.Values)
        {
            // The Contains check keeps a row from entering the pool twice, which would let
            // CreateItem hand one row to two entries.
            if (!_pools.Contains(item))
            {
                _pools.Add(item);
                item.gameObject.SetActive(false);
            }
        }
        _items.Clear();
    }

    public void Invoke_Close()
    {
        CloseUI();
    }


    // 关闭界面
    public void CloseUI()
    {
        UIManager.GetInstance().HideWindow(windowID);
    }

    // 全部拒绝
    public void Invoke_Clear()
    {
        // Each shown row refuses its own invite first, while it still holds its data; the stores
        // are then emptied and the list rebuilt with the scroll reset.
        foreach (var item in _items.Values)
        {
            item.RefuseInvite();
        }
        GameProData.Inst().inviteDataList.Clear();

        // 拒绝所有排位赛数据
        ProxyQualifying.Instance.ClearMsgGetQualifyingInviteDatas();

        // 拒绝所有组队1v1死亡赛邀请
        ProxyQualifyingTeam.Instance.ClearTeamQRoomInviteList();

        // 拒绝所有组队1v1死亡赛选手邀请
        ProxyQualifyingTeam.Instance.ClearTeamQBeInviteList();

        // 清除所有远征组队邀请
        ProxyPlayer.Instance.ClearRaidBeInviteList();

        // 清除所有GVG组队邀请
        ProxyPlayer.Instance.ClearGvGBeInviteList();


        RefreshUI(true);
    }


    
    private void RefreshUI(bool resetPosition)
    {

        UpdateData();
        RecycleItems();

        foreach (var data in _datas)
        {
            CreateItem(data);
        }

        ResetPosition(resetPosition);
    }

    // 更新数据
    public void UpdateData()
    {
        // 这行代码一定要,否则没意义
        _datas = new List<DataBase>();

        // 接受战斗邀请
        foreach (var item in GameProData.Inst().inviteDataList)
        {
            // The inviter is looked up among friends first and guild members second; an inviter
            // found in neither, offline, or with a nonzero qualifying state is left out.
            FriendData data = null;
            if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(item.inviteId))
            {
                data = GameProData.Inst().mFriendManager.mFriendList[item.inviteId];
            }
            if (data == null)
                data = ProxyGuild.Instance.GetDataByGuildMemberId(item.inviteId);
            
            if (data != null)
            {
                bool isAddItem = true;
                if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(data.friendId))
                {
                    MsgQualifyingPlayerState state = ProxyQualifying.Instance.MsgQualifyingPlayerStates[data.friendId];
                    if (state.StateId != 0)
                    {
                        isAddItem = false;
                    }
                }
                if (data.isOnline == 1 && isAddItem)
                {
                    _datas.Add(item);
                }
            }

        }

        // 1v1死亡赛邀请
        foreach (var item in ProxyQualifying.Instance.MsgGetQualifyingInviteDatas)
        {
            FriendData data = null;
            if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(item.Value.QualifyMemberData.PlayerId))
            {
                data = GameProData.Inst().mFriendManager.mFriendList[item.Value.QualifyMemberData.PlayerId];
            }
            // A friend sender is shown when online and a guild sender when ShowState returns true;
            // a sender found in neither is dropped.
            bool isAddItem = true;
            if (data != null)
            {
                if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(data.friendId))
                {
                    MsgQualifyingPlayerState state = ProxyQualifying.Instance.MsgQualifyingPlayerStates[data.friendId];
                    if (state.StateId != 0)
                    {
                        isAddItem = false;
                    }
                }
                if (data.isOnline == 1)
                {
                    _datas.Add(item.Value);
                }
            }
            else
            {
                MsgTeamMemberData guildMemberData = ProxyGuild.Instance.GetGuildMemberData(item.Value.QualifyMemberData.PlayerId);
                if (guildMemberData != null)
                {
                    if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(guildMemberData.GetId()))
                    {
                        MsgQualifyingPlayerState state = ProxyQualifying.Instance.MsgQualifyingPlayerStates[guildMemberData.GetId()];
                        if (state.StateId != 0)
                        {
                            isAddItem = false;
                        }
                    }
                    if (guildMemberData.ShowState())
                    {
                        _datas.Add(item.Value);
                    }
                }
                else
                {

                }

                
            }

        }

        // 1v1死亡赛组队邀请
        foreach (var item in ProxyQualifyingTeam.Instance.RoomInviteDataList.Values)
        {
            // Team, raid and GVG invites are shown without any online or state filter.
            _datas.Add(item);
        }

        // 1v1死亡赛组队被邀请
        foreach (var item in ProxyQualifyingTeam.Instance.TeamBeInviteList.Values)
        {
            _datas.Add(item);
        }

        // 远征
        foreach (var item in ProxyPlayer.Instance.RaidBeInviteList.Values)
        {
            _datas.Add(item);
        }

        // GVG
        foreach (var item in ProxyPlayer.Instance.GvGBeInviteList.Values)
        {
            _datas.Add(item);
        }
        
        
        
    }

    /// <summary>
    /// Grid.Reposition runs every time; the scroll view is reset only when asked, so notification
    /// refreshes keep the current scroll position.
    /// </summary>
    private void ResetPosition(bool resetPosition)
    {
        Grid.Reposition();
        if (resetPosition)
        {
            ScrollView.ResetPosition();
        }
    }
    

}
