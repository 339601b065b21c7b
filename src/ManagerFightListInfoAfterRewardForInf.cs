/*
 * A single-list version of the post-battle scoreboard. Start sorts the players and adds each one
 * as a team A-side row, ranked by position. It pads to five rows, shows both team scores and
 * passes the win flag and rewards to the result view. Setting isRefresh later repeats the labels
 * and result update once and plays the win clip whatever the outcome. The same ten-second
 * countdown, or the return button, calls Exit, which starts loading "MainMenu" and destroys this
 * window.
 */
using UnityEngine;


using System.Collections;
using System.Collections.Generic;

public class ManagerFightListInfoAfterRewardForInf : BaseWin {

			
	public List<DataFightInfo> _list;
	
	private DataFightInfo _curClickData;

    public Transform windowOther;

    public int TeamAWin;
    public int TeamBWin;
    public bool isTeamAWin;

    public Transform FightInfoItemPrefab;
    public UIGrid m_gridAll;

    /// <summary>
    /// leftNum counts every added row; rightNum stays 0 here, so the padding depends only on the
    /// total number of players.
    /// </summary>
    private int leftNum   = 0;
    private int rightNum  = 0;

    public List<RewardPropData> proplist;
    public bool isSelfWin;
    public ResultVIewManager result;
    public BattlewinorlossAudioManager _audio;
    public bool isRefresh;

	void Start ()
    {
        if (_list != null && _list.Count > 0)
        {
            _list.Sort(Sort);

            for (int i = 0, n = _list.Count; i < n; ++i)
            {
                if (_list[i] == null)
                {
                    continue;
                }
                // Sort puts nulls last, so the skipped entries come after every player and the
                // ranks stay 1, 2, 3 and so on without gaps.
                addItemByDataNew(_list[i], i + 1);
            }
        }

        // Player rows are named by PlayerId, so addItemByNull skips an index only when a child
        // with that name already exists. For example, 3 players lead to empty rows "4" and "5".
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

        result.isSelfWin = isSelfWin;
        result.proplist = proplist;
        result.isRefresh = true;

        //倒计时
        InvokeRepeating("SwapTimeDownLabel", 0f, 1f);
	}

    private int downTime = 10;

    void Update()
    {
        if (isRefresh)
        {
            updateLabelShow(windowOther, "TeamALabel", TeamAWin.ToString());
            updateLabelShow(windowOther, "TeamBLabel", TeamBWin.ToString());

            result.isSelfWin = isSelfWin;
            result.proplist = proplist;
            result.isRefresh = true;

            // Unlike Start, this also plays the sound; the flag is cleared last so the refresh
            // runs once.
            PlayerSouse();

            isRefresh = false;
        }
    }

    void PlayerSouse()
    {
        if (_audio != null)
        {
            // Always passes true, so the first clip in _clips plays regardless of isSelfWin.
            _audio.Play(true);
        }
    }

    /// <summary>
    /// Shows 10 down to 0 once per second; the next call after 0 finds -1 and exits.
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
    /// Same order as the two-team board: nulls last, then score, kills, fewer deaths, then
    /// GameStaticData.ChackString on the names.
    /// </summary>
    private int Sort(DataFightInfo a, DataFightInfo b)
    {
        if (a == null || b == null)
        {
            return a == b ? 0 : (a == null ? 1 : -1);
        }

        if (a.Score > b.Score)
        {
            return -1;
        }
        else if (a.Score < b.Score)
        {
            return 1;
        }
        else if (a.Kills > b.Kills)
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
        else
        {
            return GameStaticData.ChackString(a.PlayerName, b.PlayerName);
        }

    }

    /// <summary>
    /// Always creates a new row, named by PlayerId rather than by rank, and shows it on the team A
    /// side with the given rank.
    /// </summary>
    private void addItemByDataNew(DataFightInfo vData, int vRank)
    {
        Transform _transform = Instantiate(FightInfoItemPrefab) as Transform;
        m_gridAll.AddChild(_transform);
        _transform.name = vData.PlayerId.ToString();
        _transform.localScale = new Vector3(1f, 1f, 1f);
        Vector3 pos = new Vector3(0, 0, 0);
        _transform.localPosition = pos;

        FightInfoAllManager _FightInfoAllManager = _transform.GetComponent<FightInfoAllManager>();
        vData.Rank = vRank;
        _FightInfoAllManager.ShowData(vData, true);
        leftNum++;
        Debug.Log("addItemByDataNew: " + vData.ToString());
    }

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
    /// Dispatches on the clicked object's name; AddFriendButton needs a selected player.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "AddFriendButton":

                if (_curClickData != null)
                {
                    new NeSendApplyAddFriendOther(_curClickData.PlayerId.ToString(), _curClickData.PlayerName, string.Empty, true);
                }


                break;
            case "ReturnGameButton":

                Exit();
                break;
        }
    }

    /// <summary>
    /// Cancels the countdown first so it cannot call Exit again, sets the return window to room
    /// waiting, then starts the scene load.
    /// </summary>
    private void Exit()
    {
        CancelInvoke("SwapTimeDownLabel");
        GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_ROOMWAITING;

        StartCoroutine(LoadMap("MainMenu"));

        Destroy(this.gameObject);
    }
    /// <summary>
    /// Raises the background loading priority, then waits for the asynchronous load of the named
    /// scene.
    /// </summary>
    IEnumerator LoadMap(string vScenceName)
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        AsyncOperation async = GameRunningData.Instance.LoadLevelAsync(vScenceName);

        yield return async;
    }

    /// <summary>
    /// Clearing the selection makes AddFriendButton do nothing until a row is clicked again.
    /// </summary>
    private void ClickFightInfoItemNull()
    {
        _curClickData = null;
    }

    private void ClickFightInfoItem(DataFightInfo vData)
    {
        _curClickData = vData;
    }
}
