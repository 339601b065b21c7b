/*
 * Holds the fixed list of team qualifying rows and keeps them in step with ProxyQualifying's team
 * member data. Init creates MaxGroupNumber rows once, caches the local player's own record, clears
 * the selection and fills every row. After that, while the panel is enabled, broadcasts for one
 * member's update, one member's removal or a full refresh redraw only the affected rows. Rows are
 * placed by each member's OrderId. The cached own record decides whether rows show invite and
 * remove buttons, so it is refreshed before rows redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

public class QualifyingInviteFriendPanel : QualifyingInvitePanelBase
{
    private MsgAddMatchQualifyingData _selfItemData;
    private List<QualifyingInviteFriendItem> _items = new List<QualifyingInviteFriendItem>();
    private QualifyingInviteFriendItem _selectItem;

    public MsgAddMatchQualifyingData SelfItemData
    {
        get { return _selfItemData; }
    }

    protected override void Awake()
    {
        // The template is hidden so that only its clones appear in the grid.
        _itemPref.gameObject.SetActive(false);

        Transform tran = this.transform.Find("Root/LeftPanel/SwapServerRoot/SelfServerBtn/Label");
        if (tran != null)
            tran.GetComponent<UILabel>().text = "DOUBLE PLAYER";
    }

    protected override void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<int>(WinQualifyingRoomMsg.RemoveQualifyingRoomOneMember.ToString(), OnRemoveOneMember);
        BroadcastMsg.Instance.AddListener<int>(WinQualifyingRoomMsg.UpdateQualifyingRoomOneMember.ToString(), OnUpdateOneMember);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), OnUpdateAllMembers);
    }

    protected override void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(WinQualifyingRoomMsg.RemoveQualifyingRoomOneMember.ToString(), OnRemoveOneMember);
        BroadcastMsg.Instance.ReleaseListener<int>(WinQualifyingRoomMsg.UpdateQualifyingRoomOneMember.ToString(), OnUpdateOneMember);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), OnUpdateAllMembers);
    }

    public override void Init(QualifyingLeftPanel manager)
    {
        base.Init(manager);

        // Rows are created only once; a later Init reuses them.
        if (_items == null || _items.Count == 0)
        {
            for (int i = 0; i < MaxGroupNumber; i++)
            {
                // Base Init has already set MaxInviteNumber to 2, so with MaxGroupNumber 5, rows 0
                // and 1 can invite and rows 2 to 4 are created as system-match slots.
                CreateItem();
            }
        }
        _selfItemData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        // Unselects every row; _selectItem keeps its previous value.
        Select(null);

        UpdateUI();
    }

    public override void OnRemoveOneMember(int playerId)
    {
        // Refreshes the own record when the local player is the one removed.
        if (playerId == GameProData.Inst().player.me.playerID)
        {
            _selfItemData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        }

        foreach (var item in _items)
        {
            // Only rows currently showing that player are cleared.
            if (item.Data != null && item.Data.QualifyMemberData.PlayerId == playerId)
            {
                item.UpdateUI(null);
            }
        }
    }

    public void Select(QualifyingInviteFriendItem selectItem)
    {
        foreach (var item in _items)
        {
            if (selectItem == null)
            {
                item.UnSelect();
            }
            else if (selectItem == item)
            {
                item.Select();
                // The selection is remembered only when the item is one of this panel's rows.
                _selectItem = item;
            }
            else
            {
                item.UnSelect();
            }
        }
    }

    public override void OnUpdateOneMember(int playerId)
    {
        MsgAddMatchQualifyingData findData = ProxyQualifying.Instance.FindQualifyTeamMemberData(playerId);
        // A player with no team record is ignored.
        if (findData == null) return;

        if (playerId == GameProData.Inst().player.me.playerID)
        {
            _selfItemData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);

        }
        // The OrderId picks the row; for example, with 5 rows an OrderId of 5 is ignored.
        if (_items.Count - 1 >= findData.QualifyMemberData.OrderId)
            _items[findData.QualifyMemberData.OrderId].UpdateUI(findData);
    }

    public override void OnUpdateAllMembers()
    {
        // Refreshed before the rows redraw, because each row reads SelfItemData to decide its
        // buttons.
        _selfItemData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);

        for (int i = 0; i < _items.Count; i++)
        {
            // Row i shows the member whose OrderId is i; a null result empties the row.
            MsgAddMatchQualifyingData findData = ProxyQualifying.Instance.FindQualifyTemMemberDataByOrderId(i);
            _items[i].UpdateUI(findData);
        }
    }

    protected override void CreateItem()
    {
        QualifyingInviteFriendItem info = ((GameObject)GameObject.Instantiate(_itemPref.gameObject)).GetComponent<QualifyingInviteFriendItem>();
        // The count is read before Add, so it equals the new row's index.
        if (_items.Count < MaxInviteNumber)
        {
            info.SetOnSystemFlag(false);
        }
        else
        {
            info.SetOnSystemFlag(true);
        }

        _items.Add(info);
        info.Init(this);
        info.transform.parent = Grid.transform;
        info.transform.localScale = new Vector3(1, 1, 1);
        // Rows are stacked 70.5 units apart downward; the third row sits at y = -141.
        info.transform.localPosition = new Vector3(0, -70.5f * (_items.Count - 1), 0);
        info.gameObject.SetActive(true);
    }

    public override void OpenPanel()
    {
        base.OpenPanel();
    }

    /// <summary>
    /// Returns -1 when the item is not one of this panel's rows.
    /// </summary>
    public int FindItemIndex(QualifyingInviteFriendItem item)
    {
        return _items.IndexOf(item);
    }
}
