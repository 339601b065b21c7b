/*
 * Lists team members in a LoopScrollView backed by ten pooled TeamMemberItem rows. Init creates
 * the rows and sorts ProxyGuild.Instance.MyTeamMemberDatas into _MemberData by Job, then by ALive.
 * It hooks OnItemChange so the loop view can rebind a row by its name, which holds an index into
 * _MemberData. Sort clicks, member broadcasts and searches all rebuild _MemberData and call
 * Refresh. Operate broadcasts from rows become a six-element parameter array for the operate
 * panel, and ClickItem marks the clicked row selected and every other row unselected.
 */
using Object = UnityEngine.Object;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Broadcast;

public class TeamMemberPanel : MonoBehaviour
{
    public TeamMemberItem TeamMemberItemPref;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public LoopScrollView LoopScrollView;
    public WinGuildSortPanel SortPanel;
    public WinGuildOperatePanel WinOperatePanel;
    public UIButton BtnBatchManage;
    public UIInput SearchInput;
    public UIButton SearchBtn;

    /// <summary>
    /// The last chosen sort type; it holds the enum's zero value until OnSortClick sets it.
    /// </summary>
    private ProxyGuild.GuildMemberSortType _SortType;
    /// <summary>
    /// Passed to SortMemberByType as its third argument. It flips when the same type is clicked
    /// again and resets to false when the type changes.
    /// </summary>
    private bool _DoubleClick = false;
    /// <summary>
    /// Fixed pool of rows that the loop view reuses; its size is set by CreateItems.
    /// </summary>
    private List<TeamMemberItem> _TeamMemberItems = new List<TeamMemberItem>();
    /// <summary>
    /// The list the rows show, either sorted member data or search results.
    /// </summary>
    private List<MsgTeamMemberData> _MemberData = new List<MsgTeamMemberData>();

    void Start()
    {
        UIEventListener.Get(BtnBatchManage.gameObject).onClick = OnClickBatchManage;
        UIEventListener.Get(SearchBtn.gameObject).onClick = OnClickBtnSearch;
    }

    private void OnEnable()
    {
        BroadcastMsg.Instance.AddListener<Transform, int, int>(WinTeamMsg.OpenSelectBtnTeamPanel.ToString(), OnClickOperate);
        // GuildAddMember and UpdateMyTeamMembers both re-sort with the current type; the list
        // carried by the second message is ignored and the data is re-read from ProxyGuild.
        BroadcastMsg.Instance.AddListener(WinTeamMsg.GuildAddMember.ToString(), UpdateDatas);
        BroadcastMsg.Instance.AddListener<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), UpdateDatas);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<Transform, int, int>(WinTeamMsg.OpenSelectBtnTeamPanel.ToString(), OnClickOperate);
        BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.GuildAddMember.ToString(), UpdateDatas);
        BroadcastMsg.Instance.ReleaseListener<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), UpdateDatas);
    }

    public void Init()
    {
        SortPanel.Init(OnSortClick);
        // CreateItems must run before sorting, because SortByType ends in Refresh, which walks the
        // row pool.
        CreateItems();
        List<ProxyGuild.GuildMemberSortType> types = new List<ProxyGuild.GuildMemberSortType>();
        // Job and then ALive are applied in order, each sort taking the previous result.
        types.Add(ProxyGuild.GuildMemberSortType.Job);
        types.Add(ProxyGuild.GuildMemberSortType.ALive);
        SortByType(types);

        LoopScrollView.Init(true);
        LoopScrollView.SetDelegate(OnItemChange, null);
        Refresh();
    }

    private void CreateItems()
    {
        // The prefab is active only while the clones are made and is hidden again afterwards.
        TeamMemberItemPref.gameObject.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            Transform _item = GTool.CreateCloneItem(Grid.transform, TeamMemberItemPref.transform);
            // UIDragScrollView on each row lets a drag that starts on a row scroll the view.
            _item.gameObject.AddComponent<UIDragScrollView>();
            var _teamMemberItem = _item.gameObject.GetComponent<TeamMemberItem>();
            _TeamMemberItems.Add(_teamMemberItem);
        }
        TeamMemberItemPref.gameObject.SetActive(false);
    }

    public void UpdateDatas()
    {
        List<ProxyGuild.GuildMemberSortType> types = new List<ProxyGuild.GuildMemberSortType>();
        types.Add(_SortType);
        SortByType(types);
    }

    public void UpdateDatas(List<MsgTeamMemberData> datas)
    {
        UpdateDatas();
    }

    private void Refresh()
    {
        // The loop view gets the data count. Each active row is then renamed to its pool index,
        // which OnItemChange later parses, and is bound to the entry at that index if one exists.
        // Rows past the data count keep their previous binding.
        LoopScrollView.UpdateListItem(_MemberData.Count);
        for (int i = 0; i < _TeamMemberItems.Count; i++)
        {
            if (_TeamMemberItems[i].gameObject.activeSelf)
            {
                int tmpIndex = i;
                _TeamMemberItems[i].name = i.ToString();
                if (tmpIndex < _MemberData.Count)
                {
                    _TeamMemberItems[i].UpdateData(_MemberData[tmpIndex], this);
                }
            }
        }

        // The grid is repositioned and the scroll view reset on every refresh, so sorting or
        // searching returns the view to its start.
        Grid.repositionNow = true;
        ScrollView.ResetPosition();
    }

    public void ResetItemClickState()
    {
        foreach (var item in _TeamMemberItems)
        {
            item.UpdateSelectState(false);
        }
    }

    public void ClickItem(TeamMemberItem teamMemberItem)
    {
        foreach (var item in _TeamMemberItems)
        {
            if (item == teamMemberItem)
            {
                item.UpdateSelectState(true);
            }
            else
            {
                item.UpdateSelectState(false);
            }
        }
    }

    public void ClosePanel()
    {

    }

    private void OnItemChange(GameObject go)
    {
        // int.Parse throws if a row name is not numeric, so rows must keep the index names set in
        // Refresh.
        int _ix = int.Parse(go.name);
        if (_ix >= _MemberData.Count)
        {//切换界面时越界过的情况处理
            return;
        }
        TeamMemberItem item = go.GetComponent<TeamMemberItem>();
        item.UpdateData(_MemberData[_ix], this);
    }

    private void OnClickOperate(Transform tra, int memberId, int menberJobId)
    {
        // Nothing opens for the player's own row. Example array: {0, myId, myJob, memberId,
        // memberJobId, button position}.
        int _id = GameProData.Inst().player.me.playerID;
        if (_id != memberId)
        {
            // The player's own job comes from ProxyGuild so the operate panel can tell which
            // actions apply.
            TeamJobType _myJob = (TeamJobType)ProxyGuild.Instance.GetGuildMemberData(_id).JobId;
            object[] _objs = new object[6];
            _objs[0] = 0;
            _objs[1] = _id;
            _objs[2] = _myJob;
            _objs[3] = memberId;
            _objs[4] = menberJobId;
            _objs[5] = tra.position;
            BroadcastMsg.Instance.Broadcast(WinTeamMsg.OpenOperatePanel.ToString(), _objs);
        }
    }

    private void OnSortClick(ProxyGuild.GuildMemberSortType sortType)
    {
        // Example: clicking Job three times gives _DoubleClick true, then false, then true;
        // switching to another type resets it to false.
        if (_SortType == sortType)
        {
            _DoubleClick = !_DoubleClick;
        }
        else
        {
            _DoubleClick = false;
        }
        _SortType = sortType;
        List<ProxyGuild.GuildMemberSortType> types = new List<ProxyGuild.GuildMemberSortType>();
        types.Add(_SortType);
        SortByType(types);
    }

    private void SortByType(List<ProxyGuild.GuildMemberSortType> type)
    {
        // An empty type list leaves _MemberData and the view unchanged. Otherwise each type sorts
        // the previous result, and only the final result is copied into _MemberData.
        if (type.Count > 0)
        {
            _MemberData.Clear();
            // Sorting starts from ProxyGuild's member list each time, so earlier search filtering
            // is dropped.
            List<MsgTeamMemberData> _copyMemDatas = ProxyGuild.Instance.MyTeamMemberDatas;
            for (int j = 0; j < type.Count; j++)
            {
                _copyMemDatas = ProxyGuild.SortMemberByType(_copyMemDatas, type[j], _DoubleClick);
                if (j + 1 == type.Count)
                {
                    _MemberData.AddRange(_copyMemDatas);
                }
            }
            Refresh();
        }
    }

    private void OnClickBatchManage(GameObject obj)
    {

    }

    public void OnSearchValueChange()
    {
        if (SearchInput != null)
        {
            // Clearing the search box restores the full list under the current sort; non-empty
            // text waits for the search button.
            if (SearchInput.value == null || SearchInput.value.Length == 0)
            {
                List<ProxyGuild.GuildMemberSortType> types = new List<ProxyGuild.GuildMemberSortType>();
                types.Add(_SortType);
                SortByType(types);
            }
        }
    }

    private void OnClickBtnSearch(GameObject obj)
    {
        List<MsgTeamMemberData> result = new List<MsgTeamMemberData>();
        string championship = SearchInput.value;

        // Empty input returns without touching the list. The match is a case-sensitive substring
        // test on NickName, and results keep ProxyGuild's order rather than the current sort.
        if (championship != null && championship.Length > 0)
        {
            for (int i = 0; i < ProxyGuild.Instance.MyTeamMemberDatas.Count; i++)
            {
                if (ProxyGuild.Instance.MyTeamMemberDatas[i].NickName.Contains(championship))
                {
                    result.Add(ProxyGuild.Instance.MyTeamMemberDatas[i]);
                }
            }
        }
        else
        {
            return;
        }
        _MemberData.Clear();
        _MemberData.AddRange(result);
        Refresh();
    }

}
