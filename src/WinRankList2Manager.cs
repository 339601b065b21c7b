/*
 * Runs the rank list window: the player picks a rank type tab, then for some types a mode and
 * match in ModePanel, then a score type, and together these choose which list ProxyRankList hands
 * to RankItemManager. A tab click flows through RankViewSwitch, RefreshScoreType and
 * ScoreViewSwitch to UpdateUI; a mode or match change re-enters at RefreshScoreType. Start
 * subscribes to two broadcasts, one redrawing when a list arrives whose key matches the current
 * choice, one updating the shown model from another player's data; OnDestroy unsubscribes and
 * clears the proxy's data.
 */
using System;
using System.Collections.Generic;
using Broadcast;
using CSUI.Core;
using UnityEngine;
using CSUI;

public class WinRankList2Manager : UIBaseWindow
{
    /// <summary>
    /// Per-rank-type memory of the chosen mode, match and score, indexed by (int)SeleteRankType, so
    /// rank type values must stay below 5.
    /// </summary>
    private E_RANKMODETYPE[] _seleteModeType = new E_RANKMODETYPE[5];
    private E_RANKMATCHTYPE[] _seleteMatchType = new E_RANKMATCHTYPE[5];
    private E_RANKSCORETYPE[] _seleteScoreType = new E_RANKSCORETYPE[5];


    private bool isShow = false;
    public WinRankMatchScrollView ModePanel;
    private List<E_RANKSCORETYPE> _matchScoreType = new List<E_RANKSCORETYPE>();
    public WinRankMatchModelCell[] ScoreSwitchBtn;
    WinRankMatchModelCell _seleteScoreCell;
    public WinRankMemberItemManager RankItemManager;
    public WinRankOperation Operation;
    public GameObject ListObj;
    public UISprite BgLeft;
    RankMemberItem _curSelectMemberItem;
    private E_RANKTYPE _seleteRankType;
    public E_RANKTYPE SeleteRankType { get { return _seleteRankType; } }
    private float _timeOut = 5f;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winRankList;
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        preWindowID = HudType.WinMainMenu;
        windowData.HudName = LanguageManager.GetText("WINRANKLIST_HUD_NAME");
        windowData.showMode = UIWindowShowMode.HideOther;
        base.InitWindowCoreData();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();

        // Only the GRID, SPORTS and CONSUME rank types show the model, at the same position and
        // scale RankViewSwitch uses.
        if (SeleteRankType == E_RANKTYPE.GRID || SeleteRankType == E_RANKTYPE.SPORTS || SeleteRankType == E_RANKTYPE.CONSUME)
        {
            UIModelManager.Instance.SetModelActive(true);
            UIModelManager.Instance.ToPositionAndScale(-0.6f, 0.04f, 1f, 0.3f);
        }
    }

    void Start()
    {
        anim.Init();
        Init2();
        // These objects are created for their constructors' effect alone; neither instance is
        // kept.
        new NetSendGetRankListGvG();
        new NetSendGetRankListGvGInternation();
        BroadcastMsg.Instance.AddListener<MsgBase>(7668.ToString(), OnChangeUIModelDisplay);
        BroadcastMsg.Instance.AddListener<MsgBase>(11002.ToString(), ReceiveRankList);
    }

    void Update()
    {
        anim.OnUpdate();
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(7668.ToString(), OnChangeUIModelDisplay);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(11002.ToString(), ReceiveRankList);
        ProxyRankList.Instance.ClearData();
    }

    void OnChangeUIModelDisplay(MsgBase msg)
    {
        int mechaId = 0;

        MsgOtherPlayerInfo msg_OtherPlayerInfo = msg as MsgOtherPlayerInfo;

        // The model uses the first non-zero of zhuwuqiId_1, fuwuqiId_1 and jinzhanId_1, or 0 when
        // all three are zero.
        if (msg_OtherPlayerInfo.playerData.zhuwuqiId_1 != 0)
        {
            mechaId = msg_OtherPlayerInfo.playerData.zhuwuqiId_1;
        }
        else if (msg_OtherPlayerInfo.playerData.fuwuqiId_1 != 0)
        {
            mechaId = msg_OtherPlayerInfo.playerData.fuwuqiId_1;
        }
        else if (msg_OtherPlayerInfo.playerData.jinzhanId_1 != 0)
        {
            mechaId = msg_OtherPlayerInfo.playerData.jinzhanId_1;
        }


        int uavModelId = msg_OtherPlayerInfo.playerData.uavId;
        int skinId = (msg_OtherPlayerInfo.playerData.playerSkinId);

        Uibase uiData = new Uibase();
        EquipTool.GetUIBaseByID(mechaId, ref uiData);

        if (uiData != null)
        {
            // Of the types that show a model, only GRID and SPORTS have it updated from the
            // received player data.
            if ((SeleteRankType == E_RANKTYPE.GRID || SeleteRankType == E_RANKTYPE.SPORTS))
            {
                UIModelManager.Instance.UpdateModel(skinId, uiData.id, uavModelId, EquipformType.Form1);
                UIModelManager.Instance.ToPositionAndScale(-0.6f, 0.04f, 1f, 0.3f);
            }
        }
    }

    public RankMemberItem CurSelectMemberItem
    {
        get { return _curSelectMemberItem; }
        set { _curSelectMemberItem = value; }
    }

    public void Init2()
    {
        UIModelManager.Instance.SetModelActive(false);
        // Starts with the model hidden and fills ModePanel from the DAYS table, the same one
        // RankViewSwitch uses for rank type 0.
        Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> _modeMatch = ProxyRankList.Instance.GetRankCellData(E_RANKTYPE.DAYS).DicMatchType;
        RankItemManager.Init(this, SeleteRankType);
        ModePanel.Init(_modeMatch, this);
    }

    public void UpdateList(Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> dic)
    {
        ModePanel.UpdateList(dic);
    }

    public void Invoke_OnRankSwitchBtnClick(UIToggle clickObj)
    {
        // A toggle group reports both the toggle turned off and the one turned on; only the one
        // turned on is acted on.
        if (!clickObj.value)
        {
            return;
        }
        int toIndex = 0;
        // The toggle's name is the rank type's number; a name that does not parse leaves 0, and
        // reselecting the current type does nothing.
        int.TryParse(clickObj.name, out toIndex);
        if ((int)SeleteRankType != toIndex)
        {
            RankViewSwitch(toIndex);
        }
    }

    public void Invoke_OnScoreSwitchBtnClick(WinRankMatchModelCell clickCell)
    {
        bool needSwitch = false;
        if (_seleteScoreCell != clickCell)
        {
            needSwitch = true;
        }
        if (needSwitch)
        {
            ScoreViewSwitch(clickCell.RankScoreType);
        }
    }

    public void OnModeMatchSwith(E_RANKMODETYPE mode, E_RANKMATCHTYPE match)
    {
        bool needUpdate = false;
        // Compares ModePanel's current selection with the pair stored for this rank type; the pair
        // is always stored, but score types are refreshed only when it changed.
        if (!(_seleteModeType[(int)SeleteRankType] == ModePanel.SeleteMode && _seleteMatchType[(int)SeleteRankType] == ModePanel.SeleteMatch))
        {
            needUpdate = true;
        }
        _seleteModeType[(int)SeleteRankType] = ModePanel.SeleteMode;
        _seleteMatchType[(int)SeleteRankType] = ModePanel.SeleteMatch;
        if (needUpdate)
        {
            RefreshScoreType();
        }
    }

    public void SelectMemberItem(RankMemberItem seItem)
    {
        // A null item leaves the current selection; otherwise the old item is drawn unselected
        // before the new one is drawn selected.
        if (seItem != null)
        {
            if (_curSelectMemberItem != null)
            {
                _curSelectMemberItem.IsSelect = false;
                _curSelectMemberItem.UpdateSelectStateDisplay();
            }

            _curSelectMemberItem = seItem;
            _curSelectMemberItem.IsSelect = true;
            _curSelectMemberItem.UpdateSelectStateDisplay();
        }
    }

    private void RankViewSwitch(int toIndex)
    {
        Operation.Hide();
        _seleteRankType = (E_RANKTYPE)toIndex;
        // Rank type 0 and GUILD show ModePanel filled from the DAYS and GUILD tables and hide the
        // model; every other type hides ModePanel and shows the model. isShow mirrors anim's state
        // so anim.Show runs only when it changes.
        if (SeleteRankType == 0)
        {
            ModePanel.Show(true);
            UIModelManager.Instance.SetModelActive(false);
            if (isShow)
            {
                isShow = false;
                anim.Show(isShow);
            }
            TipRoot.transform.localPosition = new Vector3(0, 45, 0);

            Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> _modeMatch = ProxyRankList.Instance.GetRankCellData(E_RANKTYPE.DAYS).DicMatchType;
            UpdateList(_modeMatch);
        }
        else if (SeleteRankType == E_RANKTYPE.GUILD)
        {
            ModePanel.Show(false);
            UIModelManager.Instance.SetModelActive(false);
            if (isShow)
            {
                isShow = false;
                anim.Show(isShow);
            }
            TipRoot.transform.localPosition = new Vector3(0, 45, 0);

            Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> _modeMatch = ProxyRankList.Instance.GetRankCellData(E_RANKTYPE.GUILD).DicMatchType;
            UpdateList(_modeMatch);
        }
        else
        {
            ModePanel.Show(false);
            UIModelManager.Instance.SetModelActive(true);
            UIModelManager.Instance.ToPositionAndScale(-0.6f, 0.04f, 1f, 0.3f);
            if (!isShow)
            {
                isShow = true;
                anim.Show(isShow);
            }
            TipRoot.transform.localPosition = new Vector3(0, 45, 0);
        }
        RefreshScoreType();
    }

    private void ScoreViewSwitch(E_RANKSCORETYPE toType)
    {
        for (int i = 0; i < ScoreSwitchBtn.Length; i++)
        {
            // Every button is cleared first and the last one matching toType is marked and kept as
            // the selected cell.
            ScoreSwitchBtn[i].SetOnSeleted(false);
            if (ScoreSwitchBtn[i].RankScoreType == toType)
            {
                ScoreSwitchBtn[i].SetOnSeleted(true);
                _seleteScoreCell = ScoreSwitchBtn[i];
            }
        }
        _seleteScoreType[(int)SeleteRankType] = toType;
        UpdateUI();
    }

    private void RefreshScoreType()
    {
        E_RANKMODETYPE mode = E_RANKMODETYPE.NONE;
        E_RANKMATCHTYPE match = E_RANKMATCHTYPE.MODEALL;
        // Only rank type 0 and GUILD take mode and match from ModePanel; other types ask for NONE
        // and MODEALL.
        if (SeleteRankType == 0)
        {
            mode = ModePanel.SeleteMode;
            match = ModePanel.SeleteMatch;
        }
        else if (SeleteRankType == E_RANKTYPE.GUILD)
        {
            mode = ModePanel.SeleteMode;
            match = ModePanel.SeleteMatch;
        }
        _matchScoreType = ProxyRankList.Instance.GetRankCellData(SeleteRankType).GetScoreType(mode, match);

        if (_matchScoreType != null)
        {
            // All buttons are hidden, then the first _matchScoreType.Count are set up in order,
            // and the first score type becomes selected.
            for (int i = 0; i < ScoreSwitchBtn.Length; i++)
            {
                ScoreSwitchBtn[i].SetActive(false);
            }

            for (int i = 0; i < _matchScoreType.Count; i++)
            {
                ScoreSwitchBtn[i].Init(_matchScoreType[i], Invoke_OnScoreSwitchBtnClick);
            }
            ScoreViewSwitch(_matchScoreType[0]);
        }


    }

    private void ReceiveRankList(MsgBase msg)
    {
        MsgRankListUpdate mapListRes = msg as MsgRankListUpdate;
        // The key joins the enum names of rank type, mode, match and score for the current tab, so
        // a list received for any other choice is ignored.
        string key = SeleteRankType.ToString() + _seleteModeType[(int)SeleteRankType].ToString() + _seleteMatchType[(int)SeleteRankType].ToString() + _seleteScoreType[(int)SeleteRankType].ToString();
        if (key.Equals(mapListRes.Key))
        {
            UpdateUI();
        }
    }

    List<DataRank> _onShowRankList = new List<DataRank>();

    public GameObject TipRoot;
    UnityEngine.Vector3 shortPos = new Vector3(0, 45, 0);
    UnityEngine.Vector3 longPos = new Vector3(0, 45, 0);
    private void UpdateUI()
    {
        E_RANKMODETYPE mode = _seleteModeType[(int)SeleteRankType];
        E_RANKMATCHTYPE match = _seleteMatchType[(int)SeleteRankType];
        _onShowRankList.Clear();

        // GetRankList returning null means the list has not arrived, which shows the loading tip;
        // an empty non-null list sets nodata instead. Either way RankItemManager is called, with
        // an empty list in the null case.
        List<DataRank> listData = ProxyRankList.Instance.GetRankList(SeleteRankType, mode, match, _seleteScoreType[(int)SeleteRankType]);
        DataRank playerData = ProxyRankList.Instance.GetPlayerRank(SeleteRankType, mode, match, _seleteScoreType[(int)SeleteRankType]);
        bool nodata = false;
        if (listData != null)
        {
            _onShowRankList.AddRange(listData);

            if (listData.Count == 0)
            {
                nodata = true;
            }
        }
        else
        {
            ShowLoadingTip();
        }
        _curSelectMemberItem = null;

        RankItemManager.UpdateUI(SeleteRankType, _onShowRankList, playerData, nodata);
    }

    private void ShowLoadingTip()
    {
        // The tip snaps to full alpha, jumps to y -35, slides up to shortPos over 0.3 s, then
        // LoadingAniDone fades it out over 0.3 s.
        TweenAlpha.Begin(TipRoot, 0.0f, 1.0f);
        TipRoot.transform.localPosition = new Vector3(0, -35, 0);
        TweenPosition.Begin(TipRoot, 0.3f, shortPos).AddOnFinished(LoadingAniDone);
    }

    private void LoadingAniDone()
    {
        TweenAlpha.Begin(TipRoot, 0.3f, 0f);
    }

    public void Invoke_NetTimeOut()
    {
        ProxyRankList.Instance.WaitNetData = false;
    }

    /// <summary>
    /// Start calls anim.Init and Update forwards anim.OnUpdate every frame; RankViewSwitch opens
    /// and closes it.
    /// </summary>
    public UIRankAnimatePart anim = new UIRankAnimatePart();
}
