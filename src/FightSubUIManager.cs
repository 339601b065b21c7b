/*
 * Shows round results and a countdown bar during a fight, driven by mode events registered in
 * Awake and released in OnDestroy. At round end it picks a win, loss or draw banner, or a per-team
 * banner in the Inf and Vinf modes. Each prefab is instantiated once and reused, and Update hides
 * the banners about three seconds later. Round end also blocks the battle info queue for 1.5
 * seconds. On START_PLAYERGOD a bar drains from full to empty over MAX_WHOUDDAY_TIME seconds, then
 * hides and broadcasts WHO_UR_DADDY.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Combat.Game;
using UnityEngine;

public class FightSubUIManager : MonoBehaviour
{
    /// <summary>
    /// Length of the countdown bar in seconds; Update compares elapsed seconds against it.
    /// </summary>
    const int MAX_WHOUDDAY_TIME=2;

    /// <summary>
    /// UTC tick at which the countdown bar started. Update treats what DateHandle.GetTimeStampMs
    /// returns for it as milliseconds.
    /// </summary>
    private long tick;
    /// <summary>
    /// UTC tick of the last round end. Update hides the banners once DateHandle.GetTimeStampSec
    /// reports 3 or more for it.
    /// </summary>
    private long tickStamp;
    private bool whoUDaddy;
    private bool roundSTART;
    /// <summary>
    /// Banner instances are created on first use from the public prefabs and kept for later rounds.
    /// Each stays null until its outcome first occurs.
    /// </summary>
    private GameObject _infMWin;
    private GameObject _infHWin;
    private GameObject _win;
    private GameObject _draw;
    private GameObject _loser;

    /// <summary>
    /// The gameobj round win.
    /// </summary>
    public GameObject gobjRoundWin;
    /// <summary>
    /// The gameobj round lose.
    /// </summary>
    public GameObject gobjRoundLose;
    /// <summary>
    /// The gameobj round draw.
    /// </summary>
    public GameObject gobjRoundDraw;
    /// <summary>
    /// The bartext.
    /// </summary>
    public UILabel bartext;
    /// <summary>
    /// The bar.
    /// </summary>
    public UIProgressBar bar;
    /// <summary>
    /// The inf M win.
    /// </summary>
    public GameObject infMWin;
    /// <summary>
    /// The inf H win.
    /// </summary>
    public GameObject infHWin;

    void Awake()
    {
        bar.alpha = 0;
        bartext.enabled = false;
        ModeNotify.Add<object[]>(ModeEvent.ROUND_END, RoundEnd);
        ModeNotify.Add(ModeEvent.START_PLAYERGOD, StartPlayerGod);
    }

    void OnDestroy()
    {
        // Each handler is released with the same delegate and event key it was registered under in
        // Awake.
        SubUIManager.window = null;
        ModeNotify.Release<object[]>(ModeEvent.ROUND_END, RoundEnd);
        ModeNotify.Release(ModeEvent.START_PLAYERGOD, StartPlayerGod);
    }

    /// <summary>
    /// Rounds the end.
    /// </summary>
    /// <param name='data'>
    /// Data.
    /// </param>
    private void RoundEnd(object[] data)
    {
        // Holds the battle info queue while the result shows; CoDurTime releases it after 1.5
        // seconds.
        UIBattleInfoQueueManager._Instance().isEventing = true;
     
        string _leval= PhotonTool.lastRoomData.gameMode;
        
        // A draw arrives as winTeam equal to FightTeam.All. SetWinSpriteName handles it regardless
        // of this flag.
        bool _iswin = (PhotonTool.round.winTeam == PhotonTool.round.selfTeam);
        SetWinSpriteName(_leval, _iswin, PhotonTool.round.winTeam);
        tickStamp = DateTime.UtcNow.Ticks;
        roundSTART = true;

        GameStaticData.BombPointHasBury = -1;
        FightEventManager.Instance.DispatchEvent("88");
        StartCoroutine(CoDurTime(1.5f));
    }
    IEnumerator CoDurTime(float dur)
    {
        yield return new WaitForSeconds(dur);
        UIBattleInfoQueueManager._Instance().isEventing=false;
    }
    /// <summary>
    /// Start the player god.
    /// </summary>
    private void StartPlayerGod()
    {
        tick = DateTime.UtcNow.Ticks;
        bartext.enabled = true;
        bar.alpha = 1;
        bar.value = 1;
        whoUDaddy = true;
    }
    private void WhoYouDaddyStart(object[] obj)
    {
        tick = DateTime.UtcNow.Ticks;
        bartext.enabled = true;
        bar.alpha = 1;
        bar.value = 1;
        whoUDaddy = true;

    }
   
    // Update is called once per frame
    void Update()
    {
        if (whoUDaddy)
        {
            // Example: 1000 ms elapsed gives 1 - 1000*0.001/2 = 0.5, a half-full bar. At 2000 ms
            // the bar hides and the flag is cleared, so the broadcast fires once per start.
            float _time = DateHandle.GetTimeStampMs(tick);
            bar.value = 1 - (_time * 0.001f / MAX_WHOUDDAY_TIME);
            if (_time * 0.001f >= MAX_WHOUDDAY_TIME)
            {
                whoUDaddy = false;
                bar.alpha = 0;
                bartext.enabled = false;
                ModeNotify.Broadcastmsg(ModeEvent.WHO_UR_DADDY);
            }
        }

        if (roundSTART)
        {
            if(DateHandle.GetTimeStampSec(tickStamp)>=3)
            {
                roundSTART = false;
                // Hides the banner set that the current mode uses. Null checks cover outcomes that
                // never created their instance.
                if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                {
                    if (_infMWin != null)
                    {
                        _infMWin.SetActive(false);
                    }
                    if (_infHWin != null)
                    {
                        _infHWin.SetActive(false);
                    }
                }
                else
                {

                    if (_loser != null)
                        _loser.SetActive(false);
                    if (_win != null)
                        _win.SetActive(false);
                    if (_draw != null)
                        _draw.SetActive(false);
                } 
               
            }
        }

    }
    /// <summary>
    /// Sets the name of the win sprite.
    /// </summary>
    /// <param name='vGameMode'>
    /// Game mode.
    /// </param>
    /// <param name='isWin'>
    /// Is win.
    /// </param>
    /// <param name='winTeamName'>
    /// Winning team.
    /// </param>
    private void SetWinSpriteName(string vGameMode, bool isWin, FightTeam winTeamName)
    {
        // In Inf and Vinf the banner depends only on the winning team: TeamA shows the infHWin
        // banner and TeamB the infMWin one, with no sound. Any other team shows nothing.
        if (vGameMode == "Inf" || vGameMode == "Vinf")
        {
    
            if (winTeamName == FightTeam.TeamA)
            {
                if (_infHWin == null)
                {
					// Created once and parented under this manager; later rounds only reactivate
					// it.
					_infHWin = Instantiate(infHWin) as GameObject;
					_infHWin.transform.parent = transform;
                    _infHWin.transform.Reset();
                }
                 _infHWin.SetActive(true);
            }
            else if (winTeamName == FightTeam.TeamB)
            {
                if (_infMWin == null)
                {
					_infMWin = Instantiate(infMWin) as GameObject;
					_infMWin.transform.parent = transform;
                    _infMWin.transform.Reset();
                }
                _infMWin.SetActive(true);
            }
        }
        else
        {
            // In other modes FightTeam.All is a draw and plays the win sound. A TeamA or TeamB
            // winner shows win or lose from the local player's side via isWin.
            if (winTeamName == FightTeam.All)
            {
                CombatAudio.Inst.Play(SoundType.UI, "account_taskwin");
                if (_draw == null)
                {
					_draw = Instantiate(gobjRoundDraw) as GameObject;
					_draw.transform.parent = transform;
                    _draw.transform.Reset();
                }
                _draw.SetActive(true);
            }
            else if (winTeamName == FightTeam.TeamA || winTeamName == FightTeam.TeamB)
            {
                if (isWin)
                {
                    CombatAudio.Inst.Play(SoundType.UI, "account_taskwin");
                    if (_win == null)
                    {
						_win = Instantiate(gobjRoundWin) as GameObject;
						_win.transform.parent = transform;
                        _win.transform.Reset();
                    }
                    _win.SetActive(true);
                }
                else
                {
                    CombatAudio.Inst.Play(SoundType.UI, "account_tasklose");
                    if (_loser == null)
                    {
						_loser = Instantiate(gobjRoundLose) as GameObject;
						_loser.transform.parent = transform;
                        _loser.transform.Reset();
                    }
                    _loser.SetActive(true);
                }
            }
        }

    }
}
