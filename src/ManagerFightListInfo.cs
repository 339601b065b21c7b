/*
 * Builds the in-match scoreboard in an NGUI grid and handles its buttons. Start sorts the player
 * list, then gives each player a rank within their own team. It writes the player into the grid
 * row named by that rank, reusing the row if it already exists, so a TeamA player and a TeamB
 * player of equal rank share one row. The isLeft flag tells the row which team the player is on.
 * The selected player in _curClickData is the target of the kick, report and add-friend buttons,
 * and WinReport checks the request before filling the voting window.
 */
using UnityEngine;
using static Fighting.FightPlayerDataManager;
using System.Collections.Generic;

public class ManagerFightListInfo : BaseWin 
{
    public Transform m_itemFightInfo;
    public List<DataFightInfo> _list;
    private DataFightInfo _curClickData;
    public Transform windowOther;
    public int TeamAWin;
	public int TeamBWin;
    public Transform FightInfoItemPrefab;
    public UIGrid m_gridAll;
	public GameObject bgBox;

	private int leftNum;
	private int rightNum;
	protected GameFightUiManager uiManager;

	// Use this for initialization
	void Start () {
        // Sorting first makes the per-team rank counters follow scoreboard order: a sorted list A,
        // B, A gives the ranks A1, B1 and A2.
        if (_list != null && _list.Count > 0)
        {
            _list.Sort(Sort);

            for (int i = 0, length = _list.Count; i < length; i++)
            {
                if(_list[i] == null)
                {
                    continue;
                }
			
			addItemByDataNew(_list[i]);
            }
            m_gridAll.repositionNow = true;
        }
		// Pads to at least five rows. With leftNum 3 and rightNum 2, Max starts at 3 and empty
		// rows named "4" and "5" are added. addItemByNull skips any name that already exists.
		int Max = leftNum>rightNum? leftNum:rightNum;
		while(Max<5)
		{
			Max++;
			addItemByNull(Max);
		}
		m_gridAll.repositionNow = true;
		updateLabelShow(windowOther,"TeamALabel",TeamAWin.ToString());
		updateLabelShow(windowOther,"TeamBLabel",TeamBWin.ToString());
		UIEventListener.Get(bgBox).onClick = OnClickBg;
	}

    private int Sort(DataFightInfo a, DataFightInfo b)
    {
        // Null entries sort after real ones, and two nulls compare equal. Otherwise the order is
        // higher score first, then more kills, then fewer deaths, then the name rule.
        if (a == null || b == null)
        {
            return a == b ? 0 : (a == null ? 1 : -1);
        }
        //分数
        if (a.Score > b.Score)
        {
            return -1;
        }
        else if (a.Score < b.Score)
        {
            return 1;
        }
        //击杀
        if (a.Kills > b.Kills)
        {
            return -1;
        }
        else if (a.Kills < b.Kills)
        {
            return 1;
        }
        //死亡
        if (a.Deaths < b.Deaths)
        {
            return -1;
        }
        else if (a.Deaths > b.Deaths)
        {
            return 1;
        }
        //名字, 若玩家名字是乱码,必现无括号,因此将无括号者置后
        return GameStaticData.ChackString(a.PlayerName, b.PlayerName);
    }

	private void addItemByDataNew(DataFightInfo vData)
	{
		int _rank;
		bool _isLeft = false;
		if(vData.TeamName == FightTeam.TeamA)
		{
			leftNum++;
			_rank = leftNum;
			_isLeft = true;
		}
		else
		{
			rightNum++;
			_rank = rightNum;
			_isLeft = false;
		}
		
		// Looks up a grid child by its rank name, so the second team's player with a given rank
		// lands in the row the first team already created.
		GameObject _obj = getGameObjForEvent(m_gridAll.transform, _rank.ToString());
		
		Transform itemTrans;
		if (_obj == null)
		{
			itemTrans = Instantiate(FightInfoItemPrefab) as Transform;
			m_gridAll.AddChild(itemTrans);
			itemTrans.name = _rank.ToString();
			
			itemTrans.localScale = new Vector3(1, 1, 1);
			Vector3 _pos = new Vector3(0, 0, 0);
			itemTrans.localPosition = _pos;
		}
		else
		{
			itemTrans = _obj.transform;
		}
		
		FightInfoAllManager _fightInfoAllManager = itemTrans.GetComponent<FightInfoAllManager>();
		// The rank is written back onto the shared DataFightInfo before the row displays it.
		vData.Rank = _rank;
		_fightInfoAllManager.ShowData(vData,_isLeft);
	}

	private void addItemByNull(int vIndex)
	{
		GameObject _obj = getGameObjForEvent(m_gridAll.transform, vIndex.ToString());
		if(_obj==null)
		{
			Transform _itemTrans = Instantiate(FightInfoItemPrefab) as Transform;
			m_gridAll.AddChild(_itemTrans);
			_itemTrans.name = vIndex.ToString();
			
			_itemTrans.localScale = new Vector3(1, 1, 1);
			Vector3 _pos = new Vector3(0, 0, 0);
			_itemTrans.localPosition = _pos;
			
			FightInfoAllManager _fightInfoAllManager = _itemTrans.GetComponent<FightInfoAllManager>();
			_fightInfoAllManager.ShowData(null,true);
		}
	}

    public void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "KitButton":
                {
                    if (_curClickData != null && _curClickData.PlayerName != string.Empty)
                    {
                        WinReport(WinReportType.Kicking.ToString());
                    }
                    break;
                }
            case "JubaoButton":
                {
                    if (_curClickData != null && _curClickData.PlayerName != null)
                    {
                        WinReport(WinReportType.Report.ToString());
                    }
                    break;
                }
            case "AddFriendButton":
                {
                    if (_curClickData != null)
                    {
                        new NeSendApplyAddFriendOther(_curClickData.PlayerId.ToString(), _curClickData.PlayerName, string.Empty, true);
                    }
                    break;
                }
            case "ReturnGameButton":
                {
                    Destroy(gameObject);
                    break;
                }
        }
    }

    private void ClickFightInfoItemNull()
    {
        _curClickData = null;
    }

    /// <summary>
    /// Stores the row's data as the target for the action buttons; ClickFightInfoItemNull clears
    /// it, and the kick, report and add-friend handlers then do nothing.
    /// </summary>
    private void ClickFightInfoItem(DataFightInfo vData)
    {
        _curClickData = vData;
    }

    private void WinReport(string vType)
    {
		if (_curClickData == null)
		{
			return;
		}
		
        // The self-target check runs before any other rule, so targeting oneself always shows the
        // matching "cannot kick/report self" tip and stops.
        if (_curClickData.PlayerId == GameProData.Inst().player.me.playerID)
		{
			if(vType == "Kicking")
			{
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKSELF));
			}
			else
			{
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOSELF));
			}

			return;
		}
		else
        {
            if (vType == "Kicking")
            {
                // A player below VIP level 1 may start a kick only against a member of their own
                // team; level 1 and above skips this check.
                if ((GameProData.Inst().player.me.vipLevel < 1) &&
                    (_curClickData.TeamName != Fighting.FightPlayerDataManager.Inst.GetSelf().team))
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKOTHERTEAM));
                    return;
                }
            }
            else if (vType == "Report")
            {
                // A player that DataJubaoManager already records as reported cannot be reported
                // again.
                if (DataJubaoManager.Inst.CheckIsHasJubao(_curClickData.PlayerId))
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOMORETIME));
                    return;
                }
            }
        }

        // The voting window is opened by name through the fight UI manager, then found by the same
        // name to fill in its fields. ShowInfo is called last, so it sees the strings, type and
        // target set just before it.
        uiManager = GameObject.FindGameObjectWithTag("GameFightUiManager").transform.GetComponent<GameFightUiManager>();
        uiManager.OpenWinByName(FightUIWinName.winVotingkicking);
        GameObject _go = GameObject.Find(FightUIWinName.winVotingkicking);
        WinReportkickManager _win = _go.GetComponent<WinReportkickManager>();
        if (vType == "Kicking")
        {
            _win.msgStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_14);
            _win.titleStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_15);
            _win.reasonStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_16);
            _win.mType = (int)WinReportType.Kicking;
        }
        else
        {
            _win.msgStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_17);
            _win.titleStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_18);
            _win.reasonStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_19);
            _win.mType = (int)WinReportType.Report;
        }
        _win.playerName = _curClickData.PlayerName;
        _win.playerID = _curClickData.PlayerId;
        _win.ShowInfo();
    }

	/// <summary>
	/// A click anywhere on the background closes the scoreboard, like ReturnGameButton.
	/// </summary>
	void OnClickBg(GameObject go)
	{
		Destroy (gameObject);
	}
}
