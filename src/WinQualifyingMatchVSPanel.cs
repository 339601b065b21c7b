/*
 * Pop-up that shows both sides of a found single-qualifying match and counts down from 20 seconds.
 * Each show resets the timer and rebuilds the member slots from ProxyQualifying's match info. When
 * the countdown reaches zero, it calls JudgeEscape(false) and requests its own hiding. Slots whose
 * member has PlayerId 0 are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class WinQualifyingMatchVSPanel : UIBaseWindow
{

    public GameObject LeftItemRoot;
    public GameObject RightItemRoot;
    public List<PlayerItemByRoom> LeftItems;
    public List<PlayerItemByRoom> RightItems;
    public UILabel TimingLbl;
    /// <summary>
    /// Seconds left before the pop-up closes itself.
    /// </summary>
    private float _timing = 20;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinQualifyingMatchVSPanel;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
        Init();
    }

    public override void ShowWindow()
    {
        // Every show runs the awake setup again so the member slots reflect the latest match info.
        // The countdown restarts from 20 seconds on each show.
        _timing = 20;
        InitWindowOnAwake();
        base.ShowWindow();
    }

    void Init()
    {
        UpdateUI();
    }

    void Update()
    {
        // The label shows the truncated value, e.g. 19.6 shows as 19; at zero or below,
        // JudgeEscape(false) runs and the hide is requested.
        _timing -= Time.deltaTime;
        if (_timing <= 0)
        {
            ProxyQualifying.Instance.JudgeEscape(false);
            UIManager.GetInstance().HideWindow(GetID);
        }
        TimingLbl.text = ((int)_timing).ToString();
    }

    public void UpdateUI()
    {
        // Both roots are hidden first, so nothing stale shows when match info is missing; they are
        // shown again only after every slot has been processed.
        LeftItemRoot.gameObject.SetActive(false);
        RightItemRoot.gameObject.SetActive(false);
        if (ProxyQualifying.Instance.MsgQualifyingMatchInfo == null)
        {
            return;
        }

        // Slot i reads LeftMembers[i], so the member array is indexed by position in LeftItems.
        for (int i = 0; i < LeftItems.Count; i++)
        {
            var memberData = ProxyQualifying.Instance.MsgQualifyingMatchInfo.LeftMembers[i];
            // PlayerId 0 marks an empty seat, whose slot stays hidden.
            if (memberData.PlayerId == 0)
            {
                LeftItems[i].gameObject.SetActive(false);
                continue;
            }
            // troops is 1 on the left and 2 on the right, while both sides pass FightTeam.TeamA to
            // UpdateUI.
            PlayerData data = new PlayerData
            {
                name = memberData.PlayerName,
                teamId = memberData.TeamId,
                lv = (byte)memberData.playerLV,
                skinid = memberData.skin,
                troops = 1,
                CountryId = memberData.coutryID
            };
            LeftItems[i].UpdateUI(data, FightTeam.TeamA);
            LeftItems[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < RightItems.Count; i++)
        {
            var memberData = ProxyQualifying.Instance.MsgQualifyingMatchInfo.RightMembers[i];
            if (memberData.PlayerId == 0)
            {
                RightItems[i].gameObject.SetActive(false);
                continue;
            }
            PlayerData data = new PlayerData
            {
                name = memberData.PlayerName,
                teamId = memberData.TeamId,
                lv = (byte)memberData.playerLV,
                skinid = memberData.skin,
                troops = 2,
                CountryId = memberData.coutryID
            };
            RightItems[i].UpdateUI(data, FightTeam.TeamA);
            RightItems[i].gameObject.SetActive(true);
        }

        LeftItemRoot.gameObject.SetActive(true);
        RightItemRoot.gameObject.SetActive(true);
    }
}
