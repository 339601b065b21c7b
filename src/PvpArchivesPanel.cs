/*
 * Runs the ranked-match record tab. InitData hides both templates, reads the season data and
 * creates one row per ranked mode in PvpGrid. Start then creates the season tabs in Grid,
 * highlights the first one and fills the summary. While enabled, the panel listens for two
 * broadcasts: one refreshes the totals and per-mode rows from the player-info proxy, and the other
 * turns the result in MsgClearPlayerQualifyingTaoPao into a tip. _itemList and the ranked mode
 * list share one order, so row i shows mode i.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class PvpArchivesPanel : BaseWin {
    public UILabel TotalLab;
    public UILabel WinCountLbl;
    public UILabel HeadCountLbl;
    public UILabel KillCountLbl;
    public UILabel WinRateLbl;
    public UILabel KillDeadRateLbl;

    PvpArchivesPanelManager _manager;

    public UIScrollView PvpItemScrollView;
    public UIGrid PvpGrid;
    public UIGrid Grid;
    public GameObject ItemPrefab;
    public GameObject PvpArchivesPanelItemPref;
    private List<PvpArchivesItem> _itemList;
    List<Modes> _list;

    List<PvpArchivesPanelItem> _PvpItemlist;

    private MsgQualifyingGameData _gameData;
    public void InitData(PvpArchivesPanelManager manager)
    {
        // The row template is hidden before cloning, so each instance copies that inactive state;
        // UpdateListUI shows them later.
        ItemPrefab.SetActive(false);
        // Season data is read once here, and Start makes no season tabs while it is null.
        _gameData = ProxyQualifying.Instance.MsgQualifyingGameData;
        _itemList = new List<PvpArchivesItem>();
        // Rows are built here, before Start runs UpdateListUI, because that method indexes
        // _itemList by mode position.
        InitGirdList();
        PvpArchivesPanelItemPref.SetActive(false);

        // The medal sprite is optional. When the path resolves, the sprite gets the atlas that
        // UpdateAtlas returns for icon_5.
        var scoreTrans = this.transform.FindChild("Root/Data/Data/medal/Sprite");
        if (scoreTrans != null)
        {
            scoreTrans.GetComponent<UISprite>().atlas = UITools.UpdateAtlas("icon_5");
        }
    }

    void OnEnable()
    {
        // Listeners are added on enable and released on disable in matching pairs, so a hidden
        // panel does not react to either broadcast.
        BroadcastMsg.Instance.AddListener(WinPlayerInfoMsg.UpdateQualifyingInfoData.ToString(), UpdateUI);
        BroadcastMsg.Instance.AddListener(WinPlayerInfoMsg.UpdateQualifyingTaoPao.ToString(), UpPlayerTaoPaoData);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(WinPlayerInfoMsg.UpdateQualifyingInfoData.ToString(), UpdateUI);
        BroadcastMsg.Instance.ReleaseListener(WinPlayerInfoMsg.UpdateQualifyingTaoPao.ToString(), UpPlayerTaoPaoData);
    }

    void Start()
    {
        if (_gameData != null)
        {
            // The season count is capped at 3 and written back onto the shared data object, so at
            // most 3 season tabs are made. The loop below makes no tabs when _gameData is null.
            _gameData.SeasonId = (_gameData.SeasonId >= 3) ? 3 : _gameData.SeasonId;
        }
        _PvpItemlist = new List<PvpArchivesPanelItem>();
        PvpArchivesPanelItem PvpItem = null;
        // With a SeasonId of 5, the cap above gives three tabs with indices 0, 1 and 2.
        for (int i = 0; _gameData != null && i < _gameData.SeasonId; i++)
        {
            PvpItem = ((GameObject)Instantiate(PvpArchivesPanelItemPref.gameObject)).GetComponent<PvpArchivesPanelItem>();
            PvpItem.transform.parent = Grid.transform;
            PvpItem.transform.localScale = new Vector3(1f, 1f, 1f);
            Grid.AddChild(PvpItem.gameObject.transform);
            Grid.enabled = true;
            PvpItem.InitItem(this, i, _gameData.SeasonId);
            PvpItem.gameObject.SetActive(true);
            _PvpItemlist.Add(PvpItem);
        }
        // Index 0 is the current-season tab, so it starts highlighted. With no tabs, ChangeLab
        // simply loops over an empty list.
        ChangeLab(0);
        UpdateUI();
    }

    /// <summary>
    /// Colours the tab at Index white and every other tab pale blue (172, 207, 229 out of 255).
    /// Each tab needs a child named "label" with a UILabel on it. An index outside the list leaves
    /// every tab blue.
    /// </summary>
    public void ChangeLab(int Index)
    {
        for (int i = 0; i < _PvpItemlist.Count; i++)
        {
            Transform tf = _PvpItemlist[i].transform;
            if (Index == i)
            {
                tf.FindChild("label").GetComponent<UILabel>().color = Color.white;
            }
            else
            {
                tf.FindChild("label").GetComponent<UILabel>().color = new Color(172/255.00f, 207/255.00f, 229/255.00f);
            }


        }
    }

    void UpdateUI()
    {
        // The summary comes from the proxy's all-mode record. When that record is null the labels
        // keep their text, but the per-mode rows are still refreshed below.
        PlayerQualifuingFightInfoData qualifuingData = ProxyPlayerInfo.Instance.QualifyingAllData();
        if (qualifuingData!=null)
        {
            TotalLab.text = qualifuingData.TotalCount.ToString();
            WinCountLbl.text = qualifuingData.WinCount.ToString();
            HeadCountLbl.text = qualifuingData.HeadCount.ToString();
            KillCountLbl.text = qualifuingData.KillCount.ToString();

            TotalLab.text = qualifuingData.TotalCount.ToString();

            // 6 wins in 8 matches gives "75.0%". With a total of zero the division is skipped, so
            // the label reads "0%" or "0.0%".
            if ((qualifuingData.WinCount + qualifuingData.TotalCount) == 0)
            {
                WinRateLbl.text = "0%";
            }
            else
            {
                float _winsScore = 0f;
                if (qualifuingData.TotalCount != 0)
                {
                    _winsScore = (float)qualifuingData.WinCount / qualifuingData.TotalCount * 100f;
                }
                WinRateLbl.text = _winsScore.ToString("F1") + "%";
            }

            float killDeadScore = 0;
            // As in each row, deaths below 1 count as 1 in the ratio.
            killDeadScore = (float)qualifuingData.KillCount / (qualifuingData.DieCount < 1 ? 1 : qualifuingData.DieCount);
            KillDeadRateLbl.text = killDeadScore.ToString("F1");
        }
        UpdateListUI();
    }

    void UpdateListUI()
    {
        Modes mode = null;
        // The mode list is walked by index and has to match the one InitGirdList used, because
        // _itemList[i] was made for mode i.
        _list = XmlsManager.Inst.modes.QualifyingList;
        for (int i = 0; i < _list.Count; i++)
        {
            mode = _list[i];
            var modeAllData = ProxyPlayerInfo.Instance.FindPlayerQualifuingData(mode.id);
            PvpArchivesItem PvpArchivesItem = _itemList[i];
            PvpArchivesItem.InitData(mode.modeMsg, modeAllData);
            PvpArchivesItem.gameObject.SetActive(true);
        }
    }

    void UpPlayerTaoPaoData()
    {
        // Result 0, result 1 and any other value each pick a different tip text. A null message
        // shows nothing.
        var data = ProxyPlayerInfo.Instance.MsgClearPlayerQualifyingTaoPao;
        if (data != null)
        {
            if (data.Result == 0)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_LABEL_CLEAR));
            }
            else if (data.Result == 1)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WIN_TEAM_RAID_TIPS_1));
            }
            else 
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAMESTATICDATA_3));
            }
        }
    }

    void InitGirdList()
    {
        GameObject go;
        Modes mode = null;
        _list = XmlsManager.Inst.modes.QualifyingList;

        if (_list != null)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                mode = _list[i];
                // There is one clone per ranked mode, kept in _itemList in mode order and left
                // inactive until UpdateListUI fills it.
                go = (GameObject)Instantiate(ItemPrefab);
                go.transform.parent = PvpGrid.transform;
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                PvpGrid.AddChild(go.transform);
                PvpGrid.enabled = true;
                var modeAllData = ProxyPlayerInfo.Instance.FindPlayerQualifuingData(mode.id);
                PvpArchivesItem PvpArchivesItem = go.GetComponent<PvpArchivesItem>();
                _itemList.Add(PvpArchivesItem);
            }
        }
    }
}
