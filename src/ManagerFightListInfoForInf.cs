/*
 * Builds a single-column scoreboard variant. Start sorts the players and ranks them by overall
 * position rather than per team. It creates a fresh row for each player, named by PlayerId and
 * always shown with the left flag, and fills the team win and player-count labels. Button handling
 * and the WinReport checks work as they do in ManagerFightListInfo.
 */
using UnityEngine;

using System.Collections.Generic; 
using static Fighting.FightPlayerDataManager; 

/// <summary>
/// 测试中界面用的, destroy后表示清除内存
/// </summary>
public class ManagerFightListInfoForInf : BaseWin 
{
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
		if (_list != null && _list.Count > 0)
		{
			_list.Sort(Sort);
			
			for (int i = 0, length = _list.Count; i < length; i++)
			{
				if(_list[i] == null)
				{
					continue;
				}
				
				// Passes the 1-based position in the sorted list as the rank. Nulls sort last, so
				// the real players get 1, 2, 3 and so on.
				addItemByDataNew(_list[i], i + 1);
			}
		}
		// Padding still uses the larger per-team count, even though all players are in one list.
		// With 2 TeamA players and 1 TeamB player, empty rows named "3", "4" and "5" are added,
		// for six rows in all.
		int Max = leftNum>rightNum? leftNum:rightNum;
		while(Max<5)
		{
			Max++;
			addItemByNull(Max);
		}
		m_gridAll.repositionNow = true;
		updateLabelShow(windowOther,"TeamALabel",TeamAWin.ToString());
		updateLabelShow(windowOther,"TeamBLabel",TeamBWin.ToString());
		updateLabelShow(windowOther,"TeamACount",leftNum.ToString());
		updateLabelShow(windowOther,"TeamBCount",rightNum.ToString());
		UIEventListener.Get(bgBox).onClick = OnClickBg;	
	}
	
	private int Sort(DataFightInfo a, DataFightInfo b)
	{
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
	
	private void addItemByDataNew(DataFightInfo vData, int vReank)
	{
		// Any team other than TeamB counts on the left, and these counters feed the TeamACount and
		// TeamBCount labels.
		if (vData.TeamName == FightTeam.TeamB)
		{
			rightNum++;
		}
		else
		{
			leftNum++;
		}
		
		Transform itemTrans = Instantiate(FightInfoItemPrefab) as Transform;
		m_gridAll.AddChild(itemTrans);
		// Player rows are named by PlayerId, not by rank, and are never looked up for reuse, so
		// each Start call adds new rows.
		itemTrans.name = vData.PlayerId.ToString();
		
		itemTrans.localScale = new Vector3(1, 1, 1);
		Vector3 _pos = new Vector3(0, 0, 0);
		itemTrans.localPosition = _pos;
		
		FightInfoAllManager _fightInfoAllManager = itemTrans.GetComponent<FightInfoAllManager>();
		vData.Rank = vReank;
		// Every player row is shown with the left flag, whatever their team.
		_fightInfoAllManager.ShowData(vData, true);
	}
	
	private void addItemByNull(int vIndex)
	{
		// The empty filler rows are the only rows here that are looked up by name before being
		// created.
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
		
		// Targeting oneself is rejected first, with a kick-specific or report-specific tip.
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
				// A player below VIP level 1 may only kick members of their own team.
				if ((GameProData.Inst().player.me.vipLevel < 1) &&
				    (_curClickData.TeamName != Fighting.FightPlayerDataManager.Inst.GetSelf().team))
				{
					InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTKICKOTHERTEAM));
					return;
				}
			}
			else if (vType == "Report")
			{
				// Each player can be reported only once, as tracked by DataJubaoManager.
				if (DataJubaoManager.Inst.CheckIsHasJubao(_curClickData.PlayerId))
				{
					InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAME_TIP_CANNOTJUBAOMORETIME));
					return;
				}
			}
		}
		
		// Opens the voting window, then finds it by the same name and fills it in; ShowInfo runs
		// after every field is set.
		uiManager = GameObject.FindGameObjectWithTag("GameFightUiManager").transform.GetComponent<GameFightUiManager>();
		uiManager.OpenWinByName(FightUIWinName.winVotingkicking);
		GameObject _go = GameObject.Find(FightUIWinName.winVotingkicking);
		WinReportkickManager _win = _go.GetComponent<WinReportkickManager>();
		if (vType == "Kicking")
		{
			_win.msgStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_14);
			_win.titleStr = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_15);
			_win.reasonStr =LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_16);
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
	
	void OnClickBg(GameObject go)
	{
		Destroy (gameObject);
	}
}
