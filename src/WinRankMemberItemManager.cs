/*
 * Shows one ranking list in one of four layouts chosen by rank type: individual, guild, consume
 * and any other type, each with its own grid, self row and list component. UpdateUI switches the
 * visible objects, sets the empty-list tip, resolves the player's own entry, initialises all four
 * self rows and then fills the chosen list in a short-delay coroutine. The consume layout fills
 * aloneRanklist, a UIRankScrollList; the others fill a WinRankScroll using the matching item
 * prefab as template. Init must run first: it hides the prefabs, wires the help button and draws
 * an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using CSUI.Core;

public class WinRankMemberItemManager : MonoBehaviour
{
    //单独工会类型
    public UIScrollView ScrollViewOne;
    //伤害总量
    public UIScrollView ScrollViewTwo;

    //工会 做出贡献排行
    public UIScrollView ScrollViewThree;



    public UIGrid CellGridOne;
    public UIGrid CellGridTwo;

    public UIGrid CellGridThree;

    public UIGrid CellGridFour;

    /// <summary>
    /// Templates for list items; Init hides them and Invoke_UpdateUI hands the chosen one to the
    /// scroller as mTemplate.
    /// </summary>
    public GameObject ItemPfbOne;
    public GameObject ItemPfbTwo;

    public GameObject ItemPfbThree;

    public WinRankScroll ScrollOne;
    public WinRankScroll ScrollTwo;

    public WinRankScroll ScrollThree;

    /// <summary>
    /// Filled only in the consume layout, by UpdateUIbyLoop.
    /// </summary>
    public UIRankScrollList aloneRanklist;

    /// <summary>
    /// All four self rows receive the same entry on every update; only the one matching the layout
    /// is visible.
    /// </summary>
    public RankMemberItem CellSelfOne;
    public RankMemberItem CellSelfTwo;

    public RankMemberItem CellSelfThree;

    public RankMemberItem CellSelfFour;

    public UILabel noRankTip;

    public UILabel Guildtext;

    public GameObject QuestionBtn;
    private List<DataRank> _dataList;
    private WinRankList2Manager _rankManager;

    private List<RankMemberItem> _listTypeOne;
    private List<RankMemberItem> _listTypeTwo;

    private E_RANKTYPE _rankType;

    
    //辅助变量
    private WinRankScroll useScroll;
    
    private UIGrid useGrid;

    private GameObject useCell;
    private UIRankScrollList maloneRanklist;
    /// <summary>
    /// Starts with an empty list and noData true, so the tip shows and no rows are drawn until
    /// UpdateUI gets data.
    /// </summary>
    public void Init(WinRankList2Manager manager, E_RANKTYPE rankType)
    {
        _dataList = new List<DataRank>();
        _rankManager = manager;
        noRankTip.gameObject.SetActive(false);
        ItemPfbOne.SetActive(false);
        ItemPfbTwo.SetActive(false);
        ItemPfbThree.SetActive(false);
        _rankType = rankType;
        UpdateUI(_rankType, _dataList, null, true);

        UIEventListener.Get(QuestionBtn).onClick = (a) =>
        {
            OnClickQuestion();
        };

    }

    /// <summary>
    /// myRank may be null. The self cells receive it as is.
    /// </summary>
    public void UpdateUI(E_RANKTYPE rankType, List<DataRank> rankList, DataRank myRank, bool noData)
    {
        _rankType = rankType;
        //条目以及表现决议
        useScroll = null;
        useGrid = null;
        // Guildtext is moved back to its default X and then hidden in every branch.
        Guildtext.gameObject.transform.localPosition = new Vector3(-570, 0, 0);
        if (_rankType == E_RANKTYPE.INDIVIDUAL)
        {

            this.CellGridOne.gameObject.SetActive(true);

            this.CellGridTwo.gameObject.SetActive(false);
            this.CellGridThree.gameObject.SetActive(false);

            this.CellSelfOne.gameObject.SetActive(true);
            this.CellSelfTwo.gameObject.SetActive(false);
            this.CellSelfThree.gameObject.SetActive(false);
            this.CellSelfFour.gameObject.SetActive(false);
            useScroll = ScrollOne;
            useGrid = CellGridOne;
            useCell = ItemPfbOne;
            aloneRanklist.gameObject.SetActive(false);
            Guildtext.gameObject.SetActive(false);
           

        }
        else if (_rankType == E_RANKTYPE.GUILD)
        {
            Guildtext.gameObject.SetActive(false);
            this.CellGridOne.gameObject.SetActive(false);
            this.CellGridTwo.gameObject.SetActive(false);
            this.CellGridThree.gameObject.SetActive(true);

            this.CellSelfOne.gameObject.SetActive(false);
            this.CellSelfTwo.gameObject.SetActive(false);
            this.CellSelfThree.gameObject.SetActive(true);
            aloneRanklist.gameObject.SetActive(false);
            this.CellSelfFour.gameObject.SetActive(false);
            useScroll = ScrollThree;
            useGrid = CellGridThree;
            useCell = ItemPfbThree;
        }
        else if (_rankType == E_RANKTYPE.CONSUME)
        {
            Guildtext.gameObject.SetActive(false);
            this.CellGridOne.gameObject.SetActive(false);
            this.CellGridTwo.gameObject.SetActive(false);
            this.CellGridThree.gameObject.SetActive(false);

            this.CellSelfOne.gameObject.SetActive(false);
            this.CellSelfTwo.gameObject.SetActive(false);
            this.CellSelfThree.gameObject.SetActive(false);
            this.CellSelfFour.gameObject.SetActive(true);
            aloneRanklist = aloneRanklist;
            aloneRanklist.gameObject.SetActive(true);
            this.CellGridFour.gameObject.SetActive(true);
        }
        else
        {
            Guildtext.gameObject.SetActive(false);
            this.CellGridOne.gameObject.SetActive(false);
            this.CellGridTwo.gameObject.SetActive(true);
            this.CellGridThree.gameObject.SetActive(false);

            this.CellSelfOne.gameObject.SetActive(false);
            this.CellSelfTwo.gameObject.SetActive(true);
            this.CellSelfThree.gameObject.SetActive(false);
            this.CellSelfFour.gameObject.SetActive(false);
            aloneRanklist.gameObject.SetActive(false);
            useScroll = ScrollTwo;
            useGrid = CellGridTwo;
            useCell = ItemPfbTwo;
        }

        _dataList = rankList;
        // rankList must not be null. An empty list shows the tip and hides grids one to three,
        // leaving grid four as its branch set it; otherwise noData alone decides the tip.
        if(_dataList.Count==0)
        {
            noRankTip.gameObject.SetActive(true);
            this.CellGridOne.gameObject.SetActive(false);
            this.CellGridTwo.gameObject.SetActive(false);
            this.CellGridThree.gameObject.SetActive(false);
        }
        else
        noRankTip.gameObject.SetActive(noData);
        if (_rankType == E_RANKTYPE.GUILD)
        {
            // Guild branch: with a guild, the player's own guild entry is found in the list by
            // teamId. Otherwise it is filled from guild data with rank 0 when a DataRank is
            // passed in.
            int guildId = ProxyGuild.Instance.MyGuildData.GuildId;
            // A zero id is treated as having no guild.
            if (guildId != 0)
            {
                foreach (var guildData in _dataList)
                {
                    // On a match the caller's myRank is replaced by the list entry itself, and
                    // that entry is flagged.
                    if (guildId == guildData.teamId)
                    {
                        myRank = guildData;
                        myRank.IsGuildData = true;
                        break;
                    }
                }
                // Only a passed-in entry missing from the list reaches this, since a list match is
                // already flagged; an entry passed in with IsGuildData already true is not
                // overwritten.
                if (myRank != null && !myRank.IsGuildData)
                {
                    myRank.rank = 0;
                    myRank.teamId = guildId;
                    myRank.level = ProxyGuild.Instance.MyGuildData.Level;
                    myRank.cohorts = 0;
                    myRank.playerNum = 0;
                    myRank.icon = ProxyGuild.Instance.MyGuildData.IconId;
                    myRank.name = ProxyGuild.Instance.MyGuildData.Name;
                    myRank.Score = 0;
                }
            }
            // Also marks myRank, when present, if guildId is 0.
            if (myRank != null)
                myRank.IsGuildData = true;
        }

        //刷新表现
        CellSelfOne.Init(_rankManager, myRank);
        CellSelfTwo.Init(_rankManager, myRank);
        CellSelfThree.Init(_rankManager, myRank);
        CellSelfFour.Init(_rankManager, myRank);


        // Earlier coroutines are not stopped, so rapid updates can leave several pending; each
        // reads the shared fields when it resumes, so the latest UpdateUI's choices apply to all
        // of them.
        if (_rankType != E_RANKTYPE.CONSUME)
        {
            StartCoroutine("Invoke_UpdateUI");
        }
        else
        {
            StartCoroutine(UpdateUIbyLoop());
        }
        
        
    }
    /// <summary>
    /// After a 0.02 s wait, loads the shared list into aloneRanklist, gives it the manager and
    /// resets it.
    /// </summary>
    IEnumerator UpdateUIbyLoop()
    {
        yield return new WaitForSeconds(0.02f);
        aloneRanklist.Init(_dataList);
        aloneRanklist.rankManager = _rankManager;
        aloneRanklist.ResetList();
    }
    //统一使用协程加载
    IEnumerator Invoke_UpdateUI()
    {
        yield return new WaitForSeconds(0.01f);
        useGrid.Reposition();
        useScroll.Init(_dataList);
        useScroll.mTemplate = useCell;
        useScroll.rankManager = _rankManager;
        useScroll.ResetList();
    }

    #region UI CallBack
    /// <summary>
    /// The window is shown before its script is fetched, then given the guild help entries.
    /// </summary>
    private void OnClickQuestion()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinGuildExplain);
        UIManager.GetInstance().GetGameWindowScript<WinGuildExplain>(HudType.WinGuildExplain).InitRankList(XmlsManager.Inst.GuildHelp.Dic);
    }

    #endregion
}
