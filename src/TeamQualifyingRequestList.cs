/*
 * Panel for one TeamQRequstType list: team members, join applicants, or invitable friends.
 * UpdateData rebuilds a dictionary of entries for that Type, taken from ProxyQualifyingTeam or
 * from the friend list. Init borrows the LoopScrollView owned by WinTeamQManager, moves it under
 * this panel's ScrollView, points each pooled item's drag at that scroll view, and registers
 * OnItemChange. RefreshData fills the visible rows or shows the manager's NoTipsLbl, then resets
 * the scroll. While the panel is enabled, a broadcast matching its Type triggers a refresh. A
 * row's position follows the order of the dictionary's values.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamQualifyingRequestList : MonoBehaviour
{
    public UIScrollView ScrollView;

    public TeamQRequstType Type;

    private UIGrid Grid;
    private LoopScrollView LoopScrollView;
    private WinTeamQManager _manager;
    private bool _open;
    /// <summary>
    /// Keyed by player or friend id, so repeated ids collapse into one row. UpdateData replaces the
    /// whole dictionary on each call.
    /// </summary>
    private Dictionary<int, DataBase> _dataList = new Dictionary<int, DataBase>();

    public void Init(WinTeamQManager manager)
    {
        // Init(null), as OpenPanel calls it, keeps the manager set by an earlier Init.
        if (manager != null)
        {
            _manager = manager;
        }

        UpdateData();

        this.LoopScrollView = _manager.LoopScrollView;
        Grid = _manager.LoopScrollView.GetComponent<UIGrid>();
        // The loop view is shared through the manager. Moving it here takes it away from any other
        // panel, so the last panel to call Init holds it.
        _manager.LoopScrollView.transform.parent = ScrollView.transform;
        _manager.LoopScrollView.m_scrollView = ScrollView;
        _manager.LoopScrollView.gameObject.SetActive(true);

        List<TeamQRequestItem> itemList = _manager.LoopScrollView.GetItemList<TeamQRequestItem>();

        foreach (TeamQRequestItem item in itemList)
        {
            if (item != null)
            {
                item.GetComponent<UIDragScrollView>().scrollView = ScrollView;
            }
        }

        // The loop view is initialised before the delegate is set. RefreshData at the end loads
        // the data again and places the scroll at the top.
        this.LoopScrollView.Init(false);
        this.LoopScrollView.SetDelegate(OnItemChange);
        RefreshData(true);
    }

    void OnEnable()
    {
        if (this.Type == TeamQRequstType.TeamList)
        {
            Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQGetTeam.ToString(), this.OnChangeTeamMember);
        }
        else if (this.Type == TeamQRequstType.JoinList)
        {
            Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateJoinList.ToString(), this.OnChangeTeamMember);
        }
        else  if (this.Type == TeamQRequstType.InviteList)
        {
            Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateInviteList.ToString(), this.OnChangeTeamMember);
        }
    }

    void OnDisable()
    {
        if (this.Type == TeamQRequstType.TeamList)
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQGetTeam.ToString(), this.OnChangeTeamMember);
        }
        else if (this.Type == TeamQRequstType.JoinList)
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateJoinList.ToString(), this.OnChangeTeamMember);
        }
        else if (this.Type == TeamQRequstType.InviteList)
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateInviteList.ToString(), this.OnChangeTeamMember);
        }
    }


    private void OnChangeTeamMember()
    {
        RefreshData(false);
    }
    private void OnRemoveTeamMember()
    {
        RefreshData(false);
    }
    private void OnChangeFriendData()
    {
        RefreshData(false);
    }

    private void OnItemChange(GameObject scrollItem)
    {
        // The item's object name holds its data index. The loop walks the dictionary values to
        // that position, so an item named "2" gets the third entry. A name that is not an integer
        // makes int.Parse throw, and an index past the end updates nothing.
        int index = int.Parse(scrollItem.name);
        int i = 0;
        foreach (DataBase data in _dataList.Values)
        {
            if (i == index)
            {
                scrollItem.GetComponent<TeamQRequestItem>().UpdateUI(data, this);
            }
            i++;
        }
    }

    public void OpenPanel()
    {
        if (_open)
        {
            return;
        }

        Init(null);
        // Init has already called RefreshData(true), so opening the panel refreshes the data
        // twice.
        RefreshData(true);

        this.gameObject.SetActive(true);
        _open = true;
    }

    public void ClosePanel()
    {
        _open = false;
        this.gameObject.SetActive(false);
    }

    private void RefreshData(bool resetPosition)
    {
        UpdateData();

        if (_dataList != null && _dataList.Count != 0)
        {
            this.LoopScrollView.gameObject.SetActive(true);
            // Only as many rows as the loop view returns are filled here. Rows further down are
            // filled through OnItemChange.
            this.LoopScrollView.UpdateListItem(_dataList.Count);
            List<TeamQRequestItem> list = this.LoopScrollView.GetItemList<TeamQRequestItem>();

            int i = 0;
            foreach (DataBase data in _dataList.Values)
            {
                if (i <= list.Count - 1)
                {
                    list[i].Init(this);
                    list[i].UpdateUI(data, this);
                }
                i++;
            }

            _manager.NoTipsLbl.gameObject.SetActive(false);
        }
        else
        {
            this.LoopScrollView.gameObject.SetActive(false);
            // TeamList sets no empty text, so the label keeps whatever text it had before.
            if (this.Type == TeamQRequstType.InviteList)
            {
                _manager.NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_10");
            }
            else if (this.Type == TeamQRequstType.JoinList)
            {
                _manager.NoTipsLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_11");
            }
            _manager.NoTipsLbl.gameObject.SetActive(true);
        }

        ReadyReposition(resetPosition);
    }

    private void ReadyReposition(bool resetPosition)
    {
        Grid.enabled = true;

        // The scroll view is moved back to the origin and its clip offset cleared on every
        // refresh. resetPosition adds a call to ResetPosition.
        ScrollView.transform.localPosition = new Vector3(0, 0, 0);
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        if (resetPosition)
        {
            ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            ScrollView.ResetPosition();
        }

        // Turning the scroll view's object off and on runs its disable and enable handlers after
        // the reposition.
        ScrollView.gameObject.SetActive(false);
        ScrollView.gameObject.SetActive(true);
    }

    public void Reposition()
    {
    }

    public void UpdateData()
    {
        _dataList = new Dictionary<int, DataBase>();
        if (this.Type == TeamQRequstType.InviteList)
        {
            UpdateInviteList();
        }
        else if (this.Type == TeamQRequstType.JoinList)
        {
            UpdateJoinList();
        }
        else if (this.Type == TeamQRequstType.TeamList)
        {
            UpdateTeamList();
        }
    }

    private void UpdateInviteList()
    {
        foreach (KeyValuePair<int, DataFriend> item in GameProData.Inst().FriendListManager.friendList)
        {
            // A friend is listed only if all of these hold: fightTeamId is 0, rank is 10 or more,
            // ShowState() is true, and the proxy has no invite recorded for that friend.
            if (item.Value.fightTeamId == 0 && item.Value.rank >= 10 && item.Value.ShowState() && !ProxyQualifyingTeam.Instance.HaveInvited(item.Value.friendId))
            {
                _dataList.Add(item.Key, item.Value);
            }
        }
    }

    private void UpdateJoinList()
    {
        foreach (MsgQualifyingTeamPlayerInfo playerInfo in ProxyQualifyingTeam.Instance.MsgJoinList)
        {
            // The indexer overwrites an existing entry, so a repeated applicant id keeps the last
            // message.
            _dataList[playerInfo.ApplyPlayerId] = playerInfo;
        }
    }

    private void UpdateTeamList()
    {
        foreach (QualifyTeamMemberData member in ProxyQualifyingTeam.Instance.TeamData.PersonDatas)
        {
            _dataList[member.PlayerId] = member;
        }
    }
}
