/*
 * Builds the post-battle scoreboard for two teams. On Start it picks the best player, re-sorts the
 * fight list for display and places each player in a grid row, with team A and the other team
 * numbered separately so both sides share rows "1", "2" and so on. It then pads to at least five
 * rows, shows the team scores and victory/defeat sprites, and hands the win flag and rewards to
 * the result view. Setting isRefresh later repeats that display once in Update, and also plays the
 * win/loss sound and toggles the effects. A one-second countdown ends in Exit, which leaves the
 * room and destroys this window.
 */
using UnityEngine;


using System.Collections;
using System.Collections.Generic;

public class ManagerFightListInfoAfterReward : BaseWin {

			
	public List<DataFightInfo> _list;
	
	/// <summary>
	/// Set by ClickFightInfoItem and cleared by ClickFightInfoItemNull; AddFriendButton only sends
	/// a request while it is set.
	/// </summary>
	private DataFightInfo _curClickData;

    public Transform windowOther;

    public int TeamAWin;
    public int TeamBWin;
    public bool isTeamAWin;

    public List<RewardPropData> proplist;
    public bool isSelfWin;
    public ResultVIewManager result;

    public Transform FightInfoItemPrefab;
    public UIGrid m_gridAll;

    /// <summary>
    /// Rows placed so far for team A (left) and for the other team (right); each count also gives
    /// the next row index on its side.
    /// </summary>
    private int leftNum;
    private int rightNum;

    public BattlewinorlossAudioManager _audio;

    List<DataFightInfo> _leftlist = new List<DataFightInfo>();
    List<DataFightInfo> _rightlist = new List<DataFightInfo>();

    public bool isRefresh;

    /// <summary>
    /// Top player by SortAce, chosen only when the team scores differ; addItemByDataNew marks the
    /// matching PlayerId as the best.
    /// </summary>
    private DataFightInfo bestData;

    public GameObject winEffect;
    public GameObject loseEffect;

	void Start ()
    {
        if (_list != null && _list.Count > 0)
        {
            // On a tie in team scores no best player is chosen, so bestData stays null and no row
            // is marked.
            if (TeamAWin != TeamBWin)
            {
                bool isTeamWin = true;
                if (TeamAWin < TeamBWin)
                    isTeamWin = false;

                int j = _list.Count;

                _list.Sort(SortAce);

                // Walks from the last index down to 0, so each side list receives its players from
                // lowest to highest SortAce rank.
                while (--j > -1)
                {
                    if (_list[j].TeamName == FightTeam.TeamA)
                    {
                        _leftlist.Add(_list[j]);
                    }
                    else
                    {
                        _rightlist.Add(_list[j]);
                    }
                }

                // After SortAce, index 0 has the most kills, with ties broken by fewer deaths and
                // then higher score.
                bestData = _list[0];
            }

            // This re-sort must come after bestData is taken, because it changes the order to
            // Score-first for display.
            _list.Sort(Sort);

            for (int i = 0, n = _list.Count; i < n; ++i)
            {
                if (_list[i] == null)
                {
                    continue;
                }

                addItemByDataNew(_list[i]);
            }
        }

        // Pads both columns to five rows. For example, 3 team A rows and 2 others give nMaxNum 3,
        // so addItemByNull runs for 4 and 5.
        int nMaxNum = leftNum > rightNum ? leftNum : rightNum;
        while (nMaxNum < 5)
        {
            nMaxNum++;
            addItemByNull(nMaxNum);
        }

        // Asks the grid to lay out its children again, including the rows just added.
        m_gridAll.repositionNow = true;

        updateLabelShow(windowOther, "TeamALabel", TeamAWin.ToString());
        updateLabelShow(windowOther, "TeamBLabel", TeamBWin.ToString());

        // The sprites follow the isTeamAWin flag, not a comparison of TeamAWin and TeamBWin; each
        // is set only if its named child exists.
        if (isTeamAWin)
        {
          
            if (getGameObjForEvent(windowOther, "TeamAWinLabel") != null)
            {
                updateSpriteImage(windowOther, "TeamAWinLabel", "batt_6_word_vitory");
            }
            if (getGameObjForEvent(windowOther, "TeamBWinLabel") != null)
            {
                updateSpriteImage(windowOther, "TeamBWinLabel", "batt_6_word_defeat");
            }
       
        }
        else
        {
            if (getGameObjForEvent(windowOther, "TeamAWinLabel") != null)
            {
                updateSpriteImage(windowOther, "TeamAWinLabel", "batt_6_word_defeat");
            }

            if (getGameObjForEvent(windowOther, "TeamBWinLabel") != null)
            {
                updateSpriteImage(windowOther, "TeamBWinLabel", "batt_6_word_vitory");
            }
        }


        // Setting result.isRefresh makes ResultVIewManager run InitView on its next Update, using
        // the values assigned just before it.
        result.isSelfWin = isSelfWin;
        result.proplist = proplist;
        result.isRefresh = true;
        
        //倒计时
        InvokeRepeating("SwapTimeDownLabel", 0f, 1f);
	}

    /// <summary>
    /// Seconds shown by the countdown. SwapTimeDownLabel displays 10 down to 0 on eleven calls; the
    /// twelfth call finds -1 and exits.
    /// </summary>
    private int downTime =10;

    /// <summary>
    /// Runs the refresh at most once per time isRefresh is set. Unlike Start, it also plays the
    /// sound and switches the win/lose effects. The flag is cleared last.
    /// </summary>
    void Update()
    {
        if (isRefresh)
        {
            updateLabelShow(windowOther, "TeamALabel", TeamAWin.ToString());
            updateLabelShow(windowOther, "TeamBLabel", TeamBWin.ToString());

            if (isTeamAWin)
            {

                if (getGameObjForEvent(windowOther, "TeamAWinLabel") != null)
                {
                    updateSpriteImage(windowOther, "TeamAWinLabel", "batt_6_word_vitory");
                }
                if (getGameObjForEvent(windowOther, "TeamBWinLabel") != null)
                {
                    updateSpriteImage(windowOther, "TeamBWinLabel", "batt_6_word_defeat");
                }

            }
            else
            {
                if (getGameObjForEvent(windowOther, "TeamAWinLabel") != null)
                {
                    updateSpriteImage(windowOther, "TeamAWinLabel", "batt_6_word_defeat");
                }

                if (getGameObjForEvent(windowOther, "TeamBWinLabel") != null)
                {
                    updateSpriteImage(windowOther, "TeamBWinLabel", "batt_6_word_vitory");
                }
            }

            result.isSelfWin = isSelfWin;
            result.proplist = proplist;
            result.isRefresh = true;

            PlayerSouse();
            winEffect.SetActive(isSelfWin);
            loseEffect.SetActive(!isSelfWin);
            isRefresh = false;
        }
    }



    /// <summary>
    /// Plays the win or loss clip chosen by isSelfWin; it does nothing when no audio manager is
    /// assigned.
    /// </summary>
    void PlayerSouse()
    {
        if (_audio != null)
        {
            _audio.Play(isSelfWin);
        }
    }

    /// <summary>
    /// Called every second by InvokeRepeating from Start; the check before the label update makes
    /// the exit happen one tick after 0 is shown.
    /// </summary>
    private void SwapTimeDownLabel()
    {
        if (downTime < 0)
        {
            Exit();
            return;
        }
        updateLabelShow(windowOther, "TimeDownLabel", string.Format("{0}", downTime.ToString()));

        downTime--;
        
    }

    /// <summary>
    /// Orders by kills descending, then deaths ascending, then score descending, and returns 0 on a
    /// full tie. For example, 5 kills/2 deaths comes before 5 kills/3 deaths.
    /// </summary>
    private int SortAce(DataFightInfo a, DataFightInfo b)
    {
        if (a.Kills > b.Kills)
        {
            return -1;
        }
        else if (a.Kills < b.Kills)
        {
            return 1;
        }
        else if (a.Deaths < b.Deaths)
        {
            return -1;
        }
        else if (a.Deaths > b.Deaths)
        {
            return 1;
        }
        else if (a.Score > b.Score)
        {
            return -1;
        }
        else if (a.Score < b.Score)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Display order: score descending, then kills descending, then deaths ascending, then
    /// GameStaticData.ChackString on the player names.
    /// </summary>
    private int Sort(DataFightInfo a, DataFightInfo b)
    {
        if (a == null || b == null)
        {
            // Null entries go to the end: two nulls compare equal, and a lone null a returns 1 so
            // it follows b.
            return a == b ? 0 : (a == null ? 1 : -1);
        }
        
        if(a.Score > b.Score)
        {
            return -1;
        }
        else if(a.Score < b.Score)
        {
            return 1;
        }
        else if(a.Kills > b.Kills)
        {
            return -1;
        }
        else if(a.Kills < b.Kills)
        {
            return 1;
        }
        else if (a.Deaths < b.Deaths)
        {
            return -1;
        }
        else if (a.Deaths > b.Deaths)
        {
            return 1;
        }
        else
        {
            return GameStaticData.ChackString(a.PlayerName, b.PlayerName);
        }
        
        
    }


    /// <summary>
    /// Gives each player the next row index on their side, which after Sort is their rank within
    /// the team, and stores it in vData.Rank. ShowData gets isTeamA to fill the left or right half
    /// of that row.
    /// </summary>
    private void addItemByDataNew(DataFightInfo vData)
    {
        if (bestData != null && bestData.PlayerId == vData.PlayerId)
            vData.isTheBest = true;


        int nIndex = 0;
        bool isTeamA = false;
        if (vData.TeamName == FightTeam.TeamA)
        {
            leftNum++;
            nIndex = leftNum;
            isTeamA = true;
        }

        else
        {
            rightNum++;
            nIndex = rightNum;
            isTeamA = false;
        }

        // Rows are named by index, so whichever side reaches an index first creates the row, and
        // the other side fills the same object.
        GameObject _object = getGameObjForEvent(m_gridAll.transform, nIndex.ToString());
        Transform _transform = null;
        if (_object == null)
        {
            _transform = Instantiate(FightInfoItemPrefab) as Transform;
            m_gridAll.AddChild(_transform);	
            _transform.name = nIndex.ToString();
            _transform.localScale = new Vector3(1f, 1f, 1f);
            Vector3 pos = new Vector3(0,0,0);
            _transform.localPosition = pos;
        }
        else
        {
            _transform = _object.transform;
        }
        FightInfoAllManager _FightInfoAllManager = _transform.GetComponent<FightInfoAllManager>();
        vData.Rank = nIndex;
        _FightInfoAllManager.ShowData(vData, isTeamA);
    }

    /// <summary>
    /// Creates an empty row only when no row with this index name exists; an existing row is left
    /// unchanged.
    /// </summary>
    private void addItemByNull(int vIndex)
    {
        GameObject _object = getGameObjForEvent(m_gridAll.transform, vIndex.ToString());
        if (_object == null)
        {
            Transform _transform = Instantiate(FightInfoItemPrefab) as Transform;
            m_gridAll.AddChild(_transform);
            _transform.name = vIndex.ToString();
            _transform.localScale = new Vector3(1f, 1f, 1f);
            Vector3 pos = new Vector3(0, 0, 0);
            _transform.localPosition = pos;

            FightInfoAllManager _FightInfoAllManager = _transform.GetComponent<FightInfoAllManager>();
            _FightInfoAllManager.ShowData(null, true);
        }
    }

    
    /// <summary>
    /// Dispatches on the clicked object's name; names other than the two cases are ignored.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        switch(go.name)
        {
        case "AddFriendButton":
            
			if(_curClickData != null)
			{
				new NeSendApplyAddFriendOther(_curClickData.PlayerId.ToString(),_curClickData.PlayerName,string.Empty,true);
			}
			
            
            break;
        case "ReturnGameButton":
           
            Exit();
            break;
        }
    }

    /// <summary>
    /// Stops the countdown first, so it cannot call Exit again. With no BOTManager instance it
    /// returns to the room-waiting window, and while a guide is running it moves the guide to the
    /// first-fight-end step. Otherwise no window is reopened. Then it leaves the room and destroys
    /// this window.
    /// </summary>
    private void Exit()
    {
        CancelInvoke("SwapTimeDownLabel");
        if (BOTManager.Instance == null)
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_ROOMWAITING;
            if (GuideManager.Inst.isGuideIng&&GuideManager.Inst.IsGuideRuning())
            {
                GuideManager.Inst.guideData = XmlsManager.Inst._guideXToData.GetGuideData(GameProData.Inst().gameStepData.firstFightEndStepId);
            }
        }
        else
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_NONE;
        }
        

        LeaveRoom();
        Destroy(this.gameObject);	
    }

   
    /// <summary>
    /// Raises the background loading priority and waits for the asynchronous load of
    /// "BattleToMainMenu"; only LoadFinish starts it.
    /// </summary>
    IEnumerator Load()
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;

        AsyncOperation async = GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");

        yield return async;
        
        

    }

    private void LoadFinish()
    { 
        StartCoroutine(Load()); 
    }

    /// <summary>
    /// Clearing the selection makes AddFriendButton do nothing until a row is clicked again.
    /// </summary>
    private void ClickFightInfoItemNull() 
    {
        _curClickData = null;
    }

    /// <summary>
    /// Remembers the clicked player as the target of AddFriendButton.
    /// </summary>
    private void ClickFightInfoItem(DataFightInfo vData)
    {
        _curClickData = vData;
    }
}
