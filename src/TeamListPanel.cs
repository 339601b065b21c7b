/*
 * Shows a ranked list of up to fifty teams with id search, plus a slot for the player's own team.
 * Init rebuilds a fixed pool of fifty rows; Refresh starts a coroutine that fills the first
 * _ShowData.Count rows and hides the rest. While enabled, three broadcasts each rebuild _ShowData
 * from GetTempList, which sorts the shared team list by experience. Clicking a row broadcasts its
 * data to open a detail view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TeamListPanel : TeamOperateBase
{
    public TeamItem GuildItemPref;
    public UIGrid Grid;
    public LoopScrollView LoopScroll;
    public TeamItem MyGuild;
    public UIInput SearchInput;
    public UIButton BtnSearch;

    /// <summary>
    /// Reused buffer returned by GetTempList; callers copy it with AddRange.
    /// </summary>
    private List<GuildData> _tempList;
    private List<TeamItem> _GuildItems = new List<TeamItem>();
    /// <summary>
    /// Rows shown, in order; slot i shows _ShowData[i], and entries past the fiftieth are not
    /// shown.
    /// </summary>
    public List<GuildData> _ShowData = new List<GuildData>();

    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<List<GuildData>>(WinTeamMsg.UpdateTeamDatas.ToString(), OnUpdateTeamDatas);
        Broadcast.BroadcastMsg.Instance.AddListener<GuildData>(WinTeamMsg.UpdateOneTeamData.ToString(), OnUpdateTeamData);
        Broadcast.BroadcastMsg.Instance.AddListener<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), OnUpdateBtnDisplay);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<List<GuildData>>(WinTeamMsg.UpdateTeamDatas.ToString(), OnUpdateTeamDatas);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GuildData>(WinTeamMsg.UpdateOneTeamData.ToString(), OnUpdateTeamData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), OnUpdateBtnDisplay);
    }
		
    public override void Init()
    {
        base.Init();

        UIEventListener.Get(BtnSearch.gameObject).onClick = OnClickSearch;
        // Old rows are detached before Destroy, which takes effect only at the end of the frame,
        // so they drop out of the grid at once.
        while (_GuildItems.Count != 0)
        {
            _GuildItems[0].gameObject.transform.parent = null;
            Destroy(_GuildItems[0].gameObject);
            _GuildItems.RemoveAt(0);
        }
        // The template is active only during cloning; the clones are hidden until Invoke_Refresh
        // fills them.
        GuildItemPref.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            Transform go1 = GTool.CreateCloneItem(Grid.transform, GuildItemPref.transform);
            // Lets dragging on a row scroll the view.
            go1.gameObject.AddComponent<UIDragScrollView>();
            go1.gameObject.name = i.ToString();
            TeamItem item = go1.gameObject.GetComponent<TeamItem>();
            UIEventListener.Get(item.gameObject).onClick = OnNewClickItem;
            _GuildItems.Add(item);
            go1.gameObject.SetActive(false);
        }
        GuildItemPref.gameObject.SetActive(false);
    }
    public override void OpenPanel()
    {
        base.OpenPanel();
        // A rank request is sent on every open; rows read ranks from the proxy when they refresh.
        new NetSendGuildActiveRank(GameProData.Inst().player.me.playerID,0);
        _ShowData.Clear();
        _ShowData.AddRange(GetTempList());
        _curIndex = 0;
        SearchInput.value = string.Empty;
        // Init runs on every open, so the fifty rows are destroyed and recreated each time.
        Init();
        Refresh();
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        Broadcast.BroadcastMsg.Instance.Broadcast(WinTeamMsg.CloseOperatePanel.ToString());
    }

    private void Refresh()
    {
        // Started by name, so it runs on this component and stops if the component is disabled.
        StartCoroutine("Invoke_Refresh");
    }

    IEnumerator Invoke_Refresh()
    {
        Grid.Reposition();
        // Waits briefly after the first reposition before filling rows.
        yield return new WaitForSeconds(0.01f);
        //更新自己帮会数据
        MyGuild.Refresh(ProxyGuild.Instance.MyGuildData);
	    // With 12 teams, rows 0–11 are filled and named by index, and rows 12–49 are hidden.
	    for(int i = 0; i < _GuildItems.Count; i++)
	    {
	        if (i < _ShowData.Count)
	        {
	            _GuildItems[i].gameObject.SetActive(true);
                _GuildItems[i].Refresh(_ShowData[i]);
                _GuildItems[i].gameObject.name = i.ToString();
	        }
	        else
	        {
	            _GuildItems[i].gameObject.SetActive(false);
	        }
	    }
	    Grid.repositionNow = true;
	    Grid.Reposition();
    }

    private void OnItemChange(GameObject go)
    {
        
    }

    private void OnClickItem(GameObject go, int i)
    {
        TeamItem item = go.GetComponentInChildren<TeamItem>();
        Broadcast.BroadcastMsg.Instance.Broadcast<GuildData>(WinTeamMsg.OpenGuildDetail.ToString(), item.Data);
    }

    private void OnNewClickItem(GameObject go)
    {
        // GetComponentInChildren finds the TeamItem on the clicked row itself, so its current Data
        // is sent.
        TeamItem item = go.GetComponentInChildren<TeamItem>();
        Broadcast.BroadcastMsg.Instance.Broadcast<GuildData>(WinTeamMsg.OpenGuildDetail.ToString(), item.Data);
    }

    /// <summary>
    /// The broadcast lists are not read; each update rebuilds from the proxy's shared team list.
    /// </summary>
    private void OnUpdateTeamDatas(List<GuildData> datas)
    {
        _ShowData.Clear();
        _ShowData.AddRange(GetTempList());
        Refresh();
    }

    private void OnUpdateTeamData(GuildData datas)
    {
        _ShowData.Clear();
        _ShowData.AddRange(GetTempList());
        Refresh();
    }

    private void OnUpdateBtnDisplay(List<int> datas)
    {
        _ShowData.Clear();
        _ShowData.AddRange(GetTempList());
        Refresh();
    }

    private void OnClickSearch(GameObject obj)
    {
        int id = 0;
        // Empty input gives a tip and leaves the list unchanged.
        if (SearchInput.value.Length == 0)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS6) });
            return;
        }
        // Non-numeric text does nothing; numeric text matches ids by substring, so "12" finds 112
        // and 1203.
        if (int.TryParse(SearchInput.value, out id))
        {
            _ShowData.Clear();
            for (int i = 0; i < ProxyGuild.Instance.AllTeamDatas.Count; i++ )
            {
                if (ProxyGuild.Instance.AllTeamDatas[i].GuildId.ToString().Contains(SearchInput.value))
                {
                    _ShowData.Add(ProxyGuild.Instance.AllTeamDatas[i]);
                }
            }
            Refresh();
        }
    }

    public void OnInputChange()
    {
        // Clearing the box restores every team, not the top-50 slice.
        if (SearchInput.value.Length == 0)
        {
            _ShowData.Clear();
            _ShowData.AddRange(ProxyGuild.Instance.AllTeamDatas);
            Refresh();
        }
    }

    private void ScrollViewResetPosition()
    {
        ScrollView.ResetPosition();

        Grid.repositionNow = true;
        Grid.gameObject.SetActive(true);
    }

    private List<GuildData> GetTempList()
    {
        if (_tempList == null)
            _tempList = new List<GuildData>();
        _tempList.Clear();
        // Sorts the proxy's own list in place, highest TeamExp first, so 500, 900, 200 becomes
        // 900, 500, 200 for every reader of that list.
        ProxyGuild.Instance.AllTeamDatas.Sort((GuildData x, GuildData y) =>
        {
            return y.TeamExp.CompareTo(x.TeamExp);
        });
        // Copies at most the first fifty sorted teams, stopping early when fewer exist.
        for (int i = 0; i < 50; i++)
        {
            if (ProxyGuild.Instance.AllTeamDatas.Count > i)
            {
                _tempList.Add(ProxyGuild.Instance.AllTeamDatas[i]);
            }
            else
            {
                break;
            }
        }
        return _tempList;
    }

}
