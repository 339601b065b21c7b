/*
 * One tab's ranking list (friend, world or team), drawn through a LoopScrollView borrowed from the
 * parent QualifyingRankPanel. OpenPanel initialises once per opening. It moves the shared scroll
 * view under this panel's ScrollView, sends the server request for its type, and fills _dataList
 * from what the proxies already hold. Later broadcasts call the matching Refresh method. Each
 * Refresh method ignores other types, rebuilds _dataList keyed by player or team id with at most
 * 50 entries, and redraws the items and the parent's own-player row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QualifyingRankListPanel : MonoBehaviour
{
    public QualifyingRankType QualifyingRankType;

    public UIScrollView ScrollView;

    private UIGrid Grid;

    private LoopScrollView LoopScrollView;


    private QualifyingRankPanel _manager;

    /// <summary>
    /// Keyed by player or team id; rows are drawn in the order the dictionary enumerates, and
    /// FindDataIndex counts positions in that same order.
    /// </summary>
    private Dictionary<int, DataBase> _dataList = new Dictionary<int, DataBase>();

    /// <summary>
    /// Guards OpenPanel so that Init and the server request run only once until ClosePanel is
    /// called.
    /// </summary>
    private bool _open;

    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_QUALIFYING_RANK_DATA.ToString(), RefreshFriendRankData);
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRankList.ToString(), RefreshTQRankList);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NewProto.MSG_RANKLIST_UPDATE).ToString(), RefreshAllServerData);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_QUALIFYING_RANK_DATA.ToString(), RefreshFriendRankData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NewProto.MSG_RANKLIST_UPDATE).ToString(), RefreshAllServerData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRankList.ToString(), RefreshTQRankList);
    }

    

    public void Init(QualifyingRankPanel manager)
    {
        // A null manager keeps the previously stored one.
        if (manager != null)
        {
            _manager = manager;
        }
        LoopScrollView = _manager.LoopScrollView;
        Grid = _manager.LoopScrollView.GetComponent<UIGrid>();
        //竖直
        _manager.LoopScrollView.transform.parent = ScrollView.transform;
        _manager.LoopScrollView.m_scrollView = ScrollView;
        _manager.ChangeDragScrollView(this);
        this.LoopScrollView.Init(false);
        this.LoopScrollView.SetDelegate(OnItemChange, null);

        // Each type sends its own request; the reply arrives later through the listeners
        // registered in OnEnable.
        if (QualifyingRankType == QualifyingRankType.FriendRank)
        {
            new NetSendQualifyingRankData();
        }
        else if (QualifyingRankType == QualifyingRankType.WorldRank)
        {
            ProxyRankList.Instance.NetGetRankList(E_RANKTYPE.GRID, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.MODEALL, E_RANKSCORETYPE.SEASON);
            
        }
        else if (QualifyingRankType == QualifyingRankType.TeamQRank)
        {
            new NetSendTeamQualifyingRank();
        }

        //解决进入赛季竞技地面战后，切换至积分排行排版超出屏幕的问题
        if(ScrollView != null && ScrollView.onStoppedMoving != null)
        {
            ScrollView.onStoppedMoving();
        }
        
    }
    private void OnItemChange(GameObject scrollItem)
    {
        // Items are named after their data index, and the entry at that position in _dataList is
        // drawn; for example, an item named "3" shows the fourth entry.
        int index = int.Parse(scrollItem.name);
        int tmpIndex =0;
        foreach (DataBase data in _dataList.Values)
        {
            if (tmpIndex == index)
            {
                scrollItem.GetComponent<QualifyingRankItemBase>().UpdateUI(data);
            }
            tmpIndex++;
        }
    }

    public void OpenPanel(QualifyingRankPanel manager)
    {
        _manager = manager;
        if (_open)
        {
            return;
        }
        Init(_manager);
        // Draws from whatever data is already cached; the replies to the requests sent by Init
        // refresh the list again.
        RefreshData();
        gameObject.SetActive(true);
        _open = true;
    }

    public void ClosePanel()
    {
        _open = false;
        gameObject.SetActive(false);
    }

    private void RefreshData()
    {
        if (QualifyingRankType == QualifyingRankType.FriendRank)
        {
            RefreshFriendRankData();
        }
        else if (QualifyingRankType == QualifyingRankType.TeamQRank)
        {
            RefreshTQRankList();
        }
        else
        { 
            RefreshAllServerData(null);
        }
       
    }

    private void RefreshAllServerData(MsgBase msg)
    {
        // The world list is read from the ProxyRankList cache rather than from the message, so a
        // null msg passed from RefreshData behaves the same way.
        if (QualifyingRankType == QualifyingRankType.FriendRank || QualifyingRankType == QualifyingRankType.TeamQRank) return;
        MsgRankListUpdate _rankListMsg = msg as MsgRankListUpdate;
        string key = ProxyRankList.Instance.GetKey(E_RANKTYPE.GRID, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.MODEALL, E_RANKSCORETYPE.SEASON);
        if (!ProxyRankList.Instance.DicRankList.ContainsKey(key))
        {
            return;
        }
        List<DataRank> dataRanks = ProxyRankList.Instance.DicRankList[key];
        _dataList = new Dictionary<int, DataBase>();
        int index = 0;
        //只显示前50名
        foreach (DataRank ranklist in dataRanks)
        {
            // Only the first 50 entries of the season list are kept; a repeated id overwrites its
            // earlier entry.
            if (index >= 50) break;
            _dataList[ranklist.id] = ranklist;
            index++;
        }
        
        Refresh();
    }

    private void RefreshFriendRankData()
    {
        if (QualifyingRankType != QualifyingRankType.FriendRank) return;
        _dataList = new Dictionary<int, DataBase>();
        if (ProxyQualifying.Instance.MsgQualifyingRankData != null)
        {
            MsgQualifyingRankData data = ProxyQualifying.Instance.MsgQualifyingRankData;
            // Walks AllCount entries but stops at index 50, keeping only friends and the local
            // player.
            for (int i = 0; i < data.AllCount; i++)
            {
                MsgRankData rankData = data.RankDatas[i];
                FriendData friendData = null;
                if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(rankData.UserId))
                {
                    friendData = GameProData.Inst().mFriendManager.mFriendList[rankData.UserId];
                }
                if (i >= 50) break;
                if (friendData != null)
                {
                    _dataList.Add(rankData.UserId, rankData);
                }
                else if (rankData.UserId == GameProData.Inst().player.me.playerID)
                {
                    _dataList.Add(rankData.UserId, rankData);
                }
            }
            Refresh();
        }
    }

    private void RefreshTQRankList()
    {
        if (QualifyingRankType != QualifyingRankType.TeamQRank) return;
        _dataList = new Dictionary<int, DataBase>();
        if (ProxyQualifyingTeam.Instance.RankData != null)
        {
            for (int i = 0; i < ProxyQualifyingTeam.Instance.RankData.AllTeamNum; i++)
            {
                if (i >= 50)
                {
                    break;
                }
                // Several limits apply: the loop stops at 50 and at AllTeamNum, indexes past
                // RankList.Count are skipped, and null entries are skipped as well.
                if (i < ProxyQualifyingTeam.Instance.RankData.RankList.Count)
                {
                    QualifyingTeamRankData rankData = ProxyQualifyingTeam.Instance.RankData.RankList[i];
                    if (rankData != null)
                    {
                        _dataList[rankData.TeamId] = rankData;
                    }
                }
            }
        }
        Refresh();
    }

    private void Refresh()
    {
        // An empty list hides the scroll view; in both cases the parent's own-player row is
        // updated and positions are reset.
        if (_dataList != null && _dataList.Count != 0)
        {
            LoopScrollView.gameObject.SetActive(true);
            LoopScrollView.UpdateListItem(_dataList.Count);
            List<QualifyingRankItemBase> items = LoopScrollView.GetItemList<QualifyingRankItemBase>();
            int curIndex = 0;
            foreach (DataBase data in _dataList.Values)
            {
                // Entries beyond the number of available item objects are not drawn here.
                if (curIndex <= items.Count - 1)
                {
                    items[curIndex].Init(this);
                    items[curIndex].UpdateUI(data);
                }
                curIndex ++;
            }
        }
        else
        {
            LoopScrollView.gameObject.SetActive(false);
        }
        _manager.UpdateMeUI();
        ReadyReposition();
    }

    private void ReadyReposition()
    {
        Grid.enabled = true;
        // Fixed layout positions for the scroll view and the list, with the panel's clip offset
        // reset to zero.
        ScrollView.transform.localPosition = new Vector3(307, -31, 0);
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        LoopScrollView.transform.localPosition = new Vector3(-20, 194, 0);
    }

    /// <summary>
    /// Returns the zero-based position of playerId in _dataList's enumeration, or 1000 when the id
    /// is absent.
    /// </summary>
    public int FindDataIndex(int playerId)
    {
        int index = 0;
        foreach(var pair in _dataList)
        {
            if(pair.Key == playerId)
            {
                return index;
            }
            index++;
        }
        return 1000;
    }
}
