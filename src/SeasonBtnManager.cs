/*
 * Sets up the season tabs of the team manager. Button i is shown for season SeasonId - i while
 * that value is at least 1, and one tab at a time is kept selected.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
using CSUI;

public class SeasonBtnManager : MonoBehaviour
{
    public List<TQManagerBottomBtn> Buttons;
    public MyTeamDetailPanel DetailPanel;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < Buttons.Count; i++)
        {
            // For example, with SeasonId 3 and five buttons, buttons 0 to 2 show seasons 3, 2 and
            // 1, and buttons 3 and 4 are hidden.
            if (ProxyQualifyingTeam.Instance.TQData.SeasonId - i >= 1)
            {
                Buttons[i].gameObject.SetActive(true);
                Buttons[i].Init(this, ProxyQualifyingTeam.Instance.TQData.SeasonId - i);
            }
            else
            {
                Buttons[i].gameObject.SetActive(false);
            }
        }

        // Selecting the first button loads the current season into the detail panel.
        SelectTab(Buttons[0]);
    }

    public void SelectTab(TQManagerBottomBtn selectItem)
    {
        foreach (TQManagerBottomBtn item in Buttons)
        {
            if (selectItem == item)
            {
                item.Select();
            }
            else
            {
                item.UnSelect();
            }
        }
    }
}
