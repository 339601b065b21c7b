/*
 * Shows up to four guilds from either the recommendation list or search results, and lets the
 * player refresh or search. Init builds four hidden TeamItem slots under the grid. Requests go out
 * through NetSendGuildRecommend or NetSendGuildSearch. The answers come back as broadcasts that
 * copy the proxy's list and redraw the slots. A three-second cooldown throttles refresh requests
 * and is shown as a countdown on the search button's label.
 */
using UnityEngine;
using System.Collections.Generic;


public class GuildRecommendPanel : TeamOperateBase
{
    public TeamItem TeamItemPfb;

    public UIInput Input;
    public UIButton BtnSearch;
    public UILabel BtnSearchLabel;
    public UIButton BtnChange;

    public UIGrid Grid;


    /// <summary>
    /// Holds whichever list arrived last; a search reply replaces the recommendations and the
    /// reverse.
    /// </summary>
    private GuildData[] _recommendGuild;    // 推荐或搜索到的Guild
    private TeamItem[] _TeamItem;           // 推荐的Guild列表
    private List<GuildData> _showGuild;     // 搜索的Guild列表
    /// <summary>
    /// Seconds left before another refresh request is allowed; Update counts it down.
    /// </summary>
    private float _ChangeCoolDown = 0f;

    private void Awake()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(WinTeamMsg.UpdateGuildRecommend.ToString(), UpdateRecommend);
        Broadcast.BroadcastMsg.Instance.AddListener(WinTeamMsg.UpdateGuildSearch.ToString(), UpdateSearch);
        Broadcast.BroadcastMsg.Instance.AddListener<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), UpdateJoin);
    }

    #region 初始化
    public override void Init()
    {
        base.Init();
        _showGuild = new List<GuildData>();
        UIEventListener.Get(BtnSearch.gameObject).onClick = OnClickSearch;
        UIEventListener.Get(BtnChange.gameObject).onClick = OnClickChange;
        _recommendGuild = new GuildData[0];
        // Four fixed slots: guilds past the fourth in a list are not drawn.
        _TeamItem = new TeamItem[4];
        // The template is active only while cloning, so the clones start active before each is
        // switched off until Refresh fills it.
        TeamItemPfb.gameObject.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            GameObject rule = UnityEngine.Object.Instantiate(TeamItemPfb.gameObject) as GameObject;
            rule.transform.parent = Grid.transform;
            rule.AddComponent<UIDragScrollView>();
            rule.name = i.ToString();
            rule.SetActive(false);
            TeamItem beCatch = rule.GetComponent<TeamItem>();
            _TeamItem[i] = beCatch;
        }
        TeamItemPfb.gameObject.SetActive(false);
    }
    #endregion



    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.UpdateGuildRecommend.ToString(), UpdateRecommend);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.UpdateGuildSearch.ToString(), UpdateSearch);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), UpdateJoin);
    }


    void Update()
    {
        if (_ChangeCoolDown > 0f)
        {
            _ChangeCoolDown -= Time.deltaTime;
            // While the cooldown runs, the search button's label shows the remaining time instead
            // of its normal text.
            BtnSearchLabel.text = _ChangeCoolDown.ToString("00:00");
        }
        else
        {
            BtnSearchLabel.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS9);
        }
    }



    #region 刷新数据
    /// <summary>
    /// 刷新
    /// </summary>
    void OnClickChange(GameObject obj)
    {
        if (_ChangeCoolDown <= 0f)
        {
            // Starts a three-second cooldown; clicks before it reaches zero send nothing.
            _ChangeCoolDown = 3;
            new NetSendGuildRecommend(GameProData.Inst().player.me.playerID);
        }
    }


    void OnClickSearch(GameObject obj)
    {
        string words = Input.value;
        // An empty query or one containing any space shows a tip and sends no search.
        if (words.Length == 0 || words.Contains(" "))
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS10) }, null, null);
            return;
        }
        new NetSendGuildSearch(GameProData.Inst().player.me.playerID, words);
    }

    public void OnInputChange()
    {
        // Clearing the search box asks for fresh recommendations, subject to the same cooldown.
        if (Input.value.Length == 0)
        {
            OnClickChange(null);
        }
    }
    #endregion



    #region 打开
    public override void OpenPanel()
    {
        base.OpenPanel();

        // A request is sent only when the proxy holds no recommendations; the cached list is drawn
        // at once, and the reply redraws through UpdateRecommend.
        if (ProxyGuild.Instance.GuildRecommend.Count == 0)
            new NetSendGuildRecommend(GameProData.Inst().player.me.playerID);
        UpdateRecommend();
    }
    #endregion

    #region 接收消息
    void UpdateRecommend()
    {
        _recommendGuild = ProxyGuild.Instance.GuildRecommend.ToArray();
        _showGuild.Clear();
        Refresh();
    }


    void UpdateSearch()
    {
        _recommendGuild = ProxyGuild.Instance.GuildSearch.ToArray();
        _showGuild.Clear();
        Refresh();
    }

    /// <summary>
    /// The list of requested teams is not read; all slots are simply redrawn.
    /// </summary>
    void UpdateJoin(List<int> join)
    {
        // 更新是否申请加入了
        Refresh();
    }
    #endregion

    #region 刷新显示

    void Refresh()
    {
        GuildData[] data = null;
        // A non-empty _showGuild takes priority over _recommendGuild.
        if (_showGuild.Count > 0)
        {
            data = _showGuild.ToArray();
        }
        else
        {
            data = _recommendGuild;
        }
        for (int i = 0; i < _TeamItem.Length; i++)
        {
            // With three guilds, for example, slots 0 to 2 are filled and shown and slot 3 is
            // hidden.
            if (i < data.Length)
            {
                _TeamItem[i].self.localScale = Vector3.one;
                _TeamItem[i].Refresh(data[i]);
                _TeamItem[i].name = i.ToString();
                _TeamItem[i].gameObject.SetActive(true);
            }
            else
            {
                _TeamItem[i].gameObject.SetActive(false);
            }
        }
        Grid.repositionNow = true;
    }

    #endregion

}
