/*
 * Drives a room's match button and elapsed-time display. Init stores the mode, map and start flag
 * that StartMatch sends. Invoke_Marching, the button handler, either asks the WinMatch manager to
 * start a match or cancels the current one. The network request is chosen by FightMatchMode and,
 * for GvG, by the international state. GameProData says whether matching is running and who is
 * host, and UpdateUI and Update read it on each call. _banMarching blocks further presses after a
 * request until Reset or BanMarching clears it.
 */
using UnityEngine;


public class MatchingPanel : MonoBehaviour
{

    /// <summary>
    /// Seconds counted while matching, or while the local player is not host; TimingLbl shows it,
    /// and Reset or the idle branch of UpdateUI zeroes it.
    /// </summary>
    private float _marchingTiming;

    private WinMatch _manager;

    public GameObject MarchingTimeRoot;

    public UILabel TimingLbl;

    public GameObject MatchBtn;

    public UILabel MatchLbl;

    private ushort _modeId;
    private ushort _mapId;
    private byte _isJustStart;

    private float _reqMatchTiming;

    private bool _reqMatch;

    private bool _banMarching;

    // Use this for initialization
    void Start()
    {
        UpdateUI();
    }

    public void Init(WinMatch manager, ushort modeId, ushort mapId, byte isJustStart)
    {
        this._manager = manager;
        this._modeId = modeId;
        this._mapId = mapId;
        this._isJustStart = isJustStart;
    }

    public void OpenPanel()
    {
        UpdateUI();
        this.gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer also counts for any non-host player, matching the UpdateUI branch that shows
        // the timer to them.
        if (GameProData.Inst().IsMatching || !IsMaster())
        {
            _marchingTiming += Time.deltaTime;
            // Whole seconds are passed, so fractions of a second are truncated.
            TimingLbl.text = Common.GetTimerString((int)_marchingTiming);
        }
    }

    public bool BanMarching
    {
        get { return _banMarching; }
        set { _banMarching = value; }
    }

    public void Invoke_Marching()
    {
        // The flag is set after each start or cancel request, so repeated presses send nothing
        // until it is cleared.
        if (_banMarching)
        {
            return;
        }
        if (GameProData.Inst().IsMatching)
        {
            CancleMatch();
        }
        else
        {
            _manager.StartMatch();
        }
    }

    /// <summary>
    /// Returns the local player's host flag from playerDataList, or false if the player is not
    /// listed. In GvG mode the flag from WaitGvGRoomManager replaces it.
    /// </summary>
    bool IsMaster()
    {
        bool bMatch = false;
        foreach (PlayerData item in GameProData.Inst().playerDataList)
        {
            if (item.id == GameProData.Inst().player.me.playerID)
            {
                bMatch = item.isHomeowners == 1 ? true : false;
                break;
            }
        }
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
        {
            bMatch = WaitGvGRoomManager.isHomeowners == 1 ? true : false;
        }
        return bMatch;
    }

    /// <summary>
    /// Personal mode lets any player match; every other mode requires the host.
    /// </summary>
    bool CanMatch()
    {
        bool bMatch = false;
        bMatch = IsMaster();
        if (GameProData.Inst().FightMatchMode == FightMatchMode.PersonMode)
        {
            return true;
        }
        return bMatch;
    }

    /// <summary>
    /// Does nothing while a match is already running. The request depends on the mode; the personal
    /// request includes a UAV fight value that UavTool computes from the weapons able to enter a
    /// fight.
    /// </summary>
    public void StartMatch(bool bAllRandom = false)
    {
        if (GameProData.Inst().IsMatching)
        {
            return;
        }
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
        {
            //request gvg_start_match
            if (CanMatch())
            {
                if (WaitGvGRoomManager.InternationalState == 0)
                {
                    new NetSendGVGStartMatch();
                }
                else
                {
                    new NetSendGVGInternationStartMatch();
                }
            }
        }

        else if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            if (CanMatch())
            {
                new NetSendStarGame();
            }
        }
        else
        {

            if (CanMatch())
            {
                System.Collections.Generic.Dictionary<int, int[]> vUavLevelDict = GameProData.Inst().equipList.CheckWeaponCanEnterFight();
                int vCurMaxUavFight = UavTool.GetCurrentMaxUavFight(vUavLevelDict);

                if (!bAllRandom)
                {
                    new NetSendMatching(_modeId, _mapId, _isJustStart, vCurMaxUavFight);
                }
                else
                {
                    // All-random matching sends the saved quick-battle mode list. If none is
                    // saved, the list is built from every open mode with modetype 0 as
                    // comma-terminated ids, so ids 3 and 5 give "3,5,".
                    string vSendMapId = PlayerPrefs.GetString(SystemSetStaticData.QuickBattlePerfs);
                    if (string.IsNullOrEmpty(vSendMapId) || vSendMapId.Equals(string.Empty))
                    {
                        foreach (Modes modes in XmlsManager.Inst.modes.list)
                        {
                            if (modes.modetype == 0 && modes.open == 1)
                            {
                                vSendMapId = vSendMapId + modes.id + ",";
                            }
                        }
                    }
                    new NetSendMatching8(0, _isJustStart, vSendMapId);
                }
            }

        }
        // These flags are set even when CanMatch failed and no request was sent.
        _banMarching = true;
        _reqMatch = true;
        GameProData.Inst().LockSwapMatchMode = true;

    }

    /// <summary>
    /// Sends the cancel request that fits the current mode, and only when CanMatch allows it.
    /// </summary>
    public void CancleMatch()
    {
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            if (CanMatch())
            {
                new NetSendCancelStartGame();  //gvg组队战取消匹配
            }
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
        {
            if (CanMatch())
            {
                if (WaitGvGRoomManager.InternationalState == 0)
                {
                    new NetSendGVGNoMatch();
                }
                else
                {
                    new NetSendGVGInternationNoMatch();
                }
            }
        }
        else
        {
            if (CanMatch())
            {
                new NetSendUnMatching();
            }
        }
        _banMarching = true;
    }

    public void UpdateUI()
    {
        // The timer shows while matching, and non-hosts always see it. The host, and every player
        // in personal or GvG mode, keeps a cancel button; other non-hosts see only the matching
        // text.
        if (GameProData.Inst().IsMatching || !IsMaster())
        {
            MarchingTimeRoot.gameObject.SetActive(true);
            if (IsMaster() || GameProData.Inst().FightMatchMode == FightMatchMode.PersonMode || GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
            {
                MatchBtn.gameObject.SetActive(true);
                MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_CANCEL");
            }
            else
            {
                MatchBtn.gameObject.SetActive(false);
                MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_STR");
            }
        }
        else
        {
            // Idle host view: the timer is hidden and zeroed, and the button offers to start.
            TimingLbl.text = "00:00:00";
            MarchingTimeRoot.gameObject.SetActive(false);
            _marchingTiming = 0;
            MatchBtn.gameObject.SetActive(true);
            MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_START");
        }


    }

    /// <summary>
    /// Clears the press lock and returns the view to its idle state; ClosePanel calls it on hide.
    /// </summary>
    public void Reset()
    {
        _banMarching = false;
        TimingLbl.text = "00:00:00";
        MarchingTimeRoot.gameObject.SetActive(false);
        _marchingTiming = 0;
        MatchBtn.gameObject.SetActive(true);
        MatchLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_START");
    }
}
