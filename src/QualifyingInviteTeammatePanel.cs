/*
 * Builds and refreshes the list of teammate rows in the qualifying room. Init sets the invite
 * limit, creates the rows once from the hidden prefab, records the local player's own room data
 * and redraws. After that, room-data, team-created and team-dismissed broadcasts redraw every row,
 * while the single-member hooks update or clear one row. Each refresh updates _selfItemData before
 * touching the rows, since rows read it to decide whether to offer the remove button.
 */
using UnityEngine;
using System.Collections.Generic;

public class QualifyingInviteTeammatePanel : QualifyingInvitePanelBase
{
//------------------
    #region Field

    protected QTeamRoomMemberData _selfItemData;
    private QualifyingInviteTeamMItem _selectItem;
    private List<QualifyingInviteTeamMItem> _items = new List<QualifyingInviteTeamMItem>();
  
    #endregion


    public QTeamRoomMemberData SelfItemData
    {
        get { return _selfItemData; }
    }

//----------------
    #region MonoBehaviour

    protected override void Awake()
    {
        // The prefab is only a template for Instantiate; hiding it keeps it out of the list, and
        // CreateItem activates each clone.
        _itemPref.gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateAllMembers);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), OnUpdateAllMembers);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), OnUpdateAllMembers);
    }

    protected override void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateAllMembers);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), OnUpdateAllMembers);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), OnUpdateAllMembers);
    }

    #endregion


    #region function
    public override void Init(QualifyingLeftPanel manager)
    {
        base.Init(manager);

        // Must be set before CreateItem runs, since it decides which rows are normal and which are
        // system-only.
        MaxInviteNumber = 5;

        // Rows are created only on the first Init; later calls reuse them.
        if (_items == null || _items.Count == 0)
        {
            for (int i = 0; i < MaxGroupNumber; i++)
            {
                CreateItem();
            }
        }

        _selfItemData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);

        // Select(null) unselects every row; _selectItem keeps its previous value.
        Select(null);
        UpdateUI();
    }

    /// <summary>
    /// 移除队伍中的其中一个队员 
    /// </summary>
    /// <param name="playerId"></param>
    public override void OnRemoveOneMember(int playerId)
    {
        // Refreshed first, so rows that read SelfItemData see the player's data after the removal.
        if (playerId == GameProData.Inst().player.me.playerID)
        {
            _selfItemData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
        }

        foreach (var item in _items)
        {
            // Every row showing the removed player is cleared, not just the first.
            if (item.Data != null && item.Data.PlayerId == playerId)
            {
                item.UpdateUI(null);
            }
        }
    }

    /// <summary>
    /// 更新队伍中的其中一个队员
    /// </summary>
    /// <param name="playerId"></param>
    public override void  OnUpdateOneMember(int playerId)
    {
        QTeamRoomMemberData data = ProxyQualifyingTeam.Instance.FindRoomMemData(playerId);
        if (data == null)
        {
            return;
        }

        if (playerId == GameProData.Inst().player.me.playerID)
        {
            _selfItemData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
        }

        // Rows are indexed by the member's order field: with 6 rows, order 5 updates the last row
        // and order 6 or higher is ignored.
        if (_items.Count - 1 >= data.order)
        {
            _items[data.order].UpdateUI(data);
        }
    }

    /// <summary>
    /// 选择队员 
    /// </summary>
    /// <param name="item"></param>
    public void Select(QualifyingInviteTeamMItem selectItem)
    {
        foreach (var item in _items)
        {
            if (selectItem == null)
            {
                item.UnSelect();
            }
            else
            {
                if (selectItem == item)
                {
                    item.Select();
                    _selectItem = item;
                }
                else
                {
                    item.UnSelect();
                }
            }
        }
    }

    // 队伍中数据变化更新相应队员的UI
    public override void OnUpdateAllMembers()
    {
        _selfItemData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);

        // Members fill rows in the order MemberDatas.Values enumerates, not by their order field,
        // and every row after the last member is cleared; with no room data, all rows are cleared.
        if (ProxyQualifyingTeam.Instance.RoomData != null)
        {
            int i = 0;
            foreach (var item in ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Values)
            {
                _items[i].UpdateUI(item);
                i++;
            }
            for (; i < _items.Count; i++)
            {
                _items[i].UpdateUI(null);
            }
        }
        else
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].UpdateUI(null);
            }
        }
    }

    /// <summary>创建一个队员</summary>
    protected override void CreateItem()
    {
        QualifyingInviteTeamMItem item = ((GameObject)Object.Instantiate(_itemPref.gameObject)).GetComponent<QualifyingInviteTeamMItem>();

        // Rows are numbered as they are created: with MaxInviteNumber at 5, the first five rows
        // are normal and any later row is flagged with SetOnSystemFlag(true).
        if (_items.Count < MaxInviteNumber)
        {
            item.SetOnSystemFlag(false);
        }
        else
        {
            item.SetOnSystemFlag(true);
        }

        _items.Add(item);
        item.Init(this);
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        // Rows are stacked downwards 70.5 units apart by creation index, so the third row sits at
        // y = -141.
        item.transform.localPosition = new Vector3(0f, -70.5f * (_items.Count - 1), 0f);
        item.gameObject.SetActive(true);
    }
    #endregion

    public override void OpenPanel()
    {
        base.OpenPanel();
    }
}
