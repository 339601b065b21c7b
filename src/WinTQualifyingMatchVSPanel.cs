/*
 * Team-qualifying version of the match pop-up. It reads both sides from ProxyQualifyingTeam's
 * FightPeopleData and registers under the same window id as the single version. It counts down
 * from 20 seconds; at zero it calls ProxyQualifyingTeam's JudgeEscape(false) and requests its own
 * hiding. When fight data is missing, a notice is queued and both sides stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class WinTQualifyingMatchVSPanel : UIBaseWindow
{

    public GameObject LeftItemRoot;
    public GameObject RightItemRoot;
    public List<PlayerItemByRoom> LeftItems;
    public List<PlayerItemByRoom> RightItems;
    public UILabel TimingLbl;
    private float _timing = 20;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinQualifyingMatchVSPanel;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
        Init();
    }

    public override void ShowWindow()
    {
        // Setup runs before the timer reset, so each show rebuilds the slots and restarts the
        // countdown from 20.
        InitWindowOnAwake();
        _timing = 20;
        base.ShowWindow();
    }

    void Init()
    {
        UpdateUI();
    }

    void Update()
    {
        _timing -= Time.deltaTime;
        if (_timing <= 0)
        {
            ProxyQualifyingTeam.Instance.JudgeEscape(false);
            UIManager.GetInstance().HideWindow(GetID);
        }
        // The cast truncates, e.g. 7.8 shows as 7.
        TimingLbl.text = ((int)_timing).ToString();
    }

    public void UpdateUI()
    {
        LeftItemRoot.gameObject.SetActive(false);
        RightItemRoot.gameObject.SetActive(false);
        // Without fight data, both roots stay hidden and a localized notice is queued for display.
        if (ProxyQualifyingTeam.Instance.FightPeopleData == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_NOT_RECEIVE_FIGHT_TEAM_DATA));
            return;
        }
        for (int i = 0; i < LeftItems.Count; i++)
        {
            // Slots beyond the side's list length are hidden, e.g. a list of 3 with 5 slots hides
            // slots 3 and 4; an empty list hides them all.
            if (i > ProxyQualifyingTeam.Instance.FightPeopleData.LeftList.Count - 1)
            {
                LeftItems[i].gameObject.SetActive(false);
                continue;
            }
            var memberData = ProxyQualifyingTeam.Instance.FightPeopleData.LeftList[i];
            // PlayerId 0 marks an empty seat even inside the list.
            if (memberData.PlayerId == 0)
            {
                LeftItems[i].gameObject.SetActive(false);
                continue;
            }
            // Unlike the single version, no troops value is set and level is assigned without a
            // cast.
            PlayerData data = new PlayerData
            {
                name = memberData.PlayerName,
                teamId = memberData.TeamId,
                lv = memberData.level,
                skinid = memberData.skin,
                CountryId = memberData.countryID
            };
            LeftItems[i].UpdateUI(data, FightTeam.TeamA);
            LeftItems[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < RightItems.Count; i++)
        {
            if (i > ProxyQualifyingTeam.Instance.FightPeopleData.RightList.Count - 1)
            {
                RightItems[i].gameObject.SetActive(false);
                continue;
            }
            var memberData = ProxyQualifyingTeam.Instance.FightPeopleData.RightList[i];
            if (memberData.PlayerId == 0)
            {
                RightItems[i].gameObject.SetActive(false);
                continue;
            }
            PlayerData data = new PlayerData
            {
                name = memberData.PlayerName,
                teamId = memberData.TeamId,
                lv = memberData.level,
                skinid = memberData.skin,
                CountryId = memberData.countryID
            };
            // Right-side slots also pass FightTeam.TeamA.
            RightItems[i].UpdateUI(data, FightTeam.TeamA);
            RightItems[i].gameObject.SetActive(true);
        }

        // The roots reappear only after every slot has been processed.
        LeftItemRoot.gameObject.SetActive(true);
        RightItemRoot.gameObject.SetActive(true);
    }
}
