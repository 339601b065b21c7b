/*
 * Lists pending join requests for the team and reuses row objects through a pool. Row data comes
 * from ProxyGuild's join-request list at Start and in OpenPanel. While the panel is enabled, it
 * also comes from broadcasts: a full-list update rebuilds every row, and a removal broadcast
 * recycles the one row whose user id matches. Clicking a row highlights only that row and, unless
 * the request is the player's own, broadcasts a request to open the operate panel with an appoint
 * action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

public class CheckJoinPanel : MonoBehaviour 
{
    public GameObject TeamItemPref;
    public UIScrollView ScrollView;
    public WinGuildOperatePanel OperatePanel;
    public UIGrid Grid;
    public GameObject ItemPool;
    private TeamManagePanel _teamManagePanel;

    /// <summary>
    /// Rows currently shown, in list order; each row is either here under Grid or in _itemPools
    /// under ItemPool.
    /// </summary>
    List<CheckJoinTeamItem> _curItems = new List<CheckJoinTeamItem>();
    Queue<CheckJoinTeamItem> _itemPools = new Queue<CheckJoinTeamItem>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(TeamManagePanel teamManagePanel)
    {
        _teamManagePanel = teamManagePanel;
    }

	// Use this for initialization
	void Start () 
    {
        UpdateDatas(ProxyGuild.Instance.MsgTeamMemberJoinReqList);
        // Hides the template so it does not appear as a row; CreateItem activates each clone it
        // places.
        TeamItemPref.gameObject.SetActive(false);

        //重置状态
        ResetItemClickState();
	}

    void OnEnable() 
    {
        // Listeners exist only while the panel is enabled, so broadcasts sent while it is hidden
        // are missed; Start and OpenPanel reload from ProxyGuild to catch up.
        BroadcastMsg.Instance.AddListener<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), UpdateDatas);
        BroadcastMsg.Instance.AddListener<MsgTeamMemberJoinReq>(WinTeamMsg.RemoveTeamCheckJoinPanelItem.ToString(), OnRemoveTeamItem);  
    }

    void OnDisable()
    {
        ResetItemClickState();

        BroadcastMsg.Instance.ReleaseListener<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), UpdateDatas);
        BroadcastMsg.Instance.ReleaseListener<MsgTeamMemberJoinReq>(WinTeamMsg.RemoveTeamCheckJoinPanelItem.ToString(), OnRemoveTeamItem);
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);

        UpdateDatas(ProxyGuild.Instance.MsgTeamMemberJoinReqList);

        //重置状态
        ResetItemClickState();
    }

    private void UpdateDatas(List<MsgTeamMemberJoinReq> lst) 
    {
        // Recycles every current row, starting from the end, by moving it under ItemPool and
        // hiding it, so the rebuild below starts from an empty list.
        while (_curItems.Count > 0)
        {
            CheckJoinTeamItem joinItem = _curItems[_curItems.Count - 1];
            _curItems.RemoveAt(_curItems.Count - 1);
            _itemPools.Enqueue(joinItem);
            joinItem.transform.parent = ItemPool.transform;
            joinItem.gameObject.SetActive(false);
        }

        foreach (var item in lst)
        {
            CreateItem(item);
        }

        Grid.repositionNow = true;
    }

    private void OnRemoveTeamItem(MsgTeamMemberJoinReq removeItem)
    {
        for (int i = 0; i < _curItems.Count; i++)
        {
            // Only the first row with a matching user id is recycled; an unmatched id changes
            // nothing.
            if (removeItem.UserId == _curItems[i].Data.UserId)
            {
                var joinItem = _curItems[i];

                joinItem.gameObject.SetActive(false);
                _curItems.RemoveAt(i);
                _itemPools.Enqueue(joinItem);
                joinItem.transform.parent = ItemPool.transform;

                Grid.repositionNow = true;

                break;
            }
        }
    }

    private void CreateItem(MsgTeamMemberJoinReq teamData)
    {
        CheckJoinTeamItem joinItem = null;
        // Pooled rows are reused before any new row is cloned from TeamItemPref.
        if (_itemPools.Count > 0)
        { 
            joinItem = _itemPools.Dequeue();
        }
        else
        {
            joinItem = ((GameObject)GameObject.Instantiate(TeamItemPref.gameObject)).GetComponent<CheckJoinTeamItem>(); 
        }

        joinItem.UpdateData(teamData, this);

        Grid.AddChild(joinItem.transform);
        joinItem.transform.localScale = new Vector3(1f, 1f, 1f);
        joinItem.gameObject.SetActive(true);

        //添加到当前的列表里
        _curItems.Add(joinItem);
    }

    /// <summary>
    /// 重置列表项的点击状态
    /// </summary>
    public void ResetItemClickState()
    {
        foreach (var item in _curItems)
        {
            item.UpdateSelectState(false);
        }
    }

    public void ClickItem(CheckJoinTeamItem joinItem)
    {
        foreach (var item in _curItems)
        {
            if (item == joinItem)
            { 
                item.UpdateSelectState(true);
            }
            else 
            {
                item.UpdateSelectState(false);
            }
        }
        //打开面板
        int selfId = GameProData.Inst().player.me.playerID;

        // Clicking your own request only highlights it. For anyone else, the payload holds the
        // action, your id, your job, the applicant's id, NormalMan as the applicant's job, and the
        // row's world position.
        if (selfId != joinItem.Data.UserId)
        {
            //自己
            TeamJobType mJobType = (TeamJobType)ProxyGuild.Instance.GetGuildMemberData(selfId).JobId;
            object[] data = new object[6] { 
                (int)GuildOperate.Appoint, 
                selfId, 
                mJobType, 
                joinItem.Data.UserId, 
                TeamJobType.NormalMan, 
                joinItem.gameObject.transform.position 
            };

            BroadcastMsg.Instance.Broadcast<object[]>(WinTeamMsg.OpenOperatePanel.ToString(), data);
        }
    }
}
