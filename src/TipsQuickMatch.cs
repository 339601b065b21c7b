/*
 * Shows a countdown prompt for a quick match. Init copies the match name, match id and remaining
 * seconds from the shared quick-match window data. The coroutine started in Start reads those
 * copied fields, so Init has to have run first. The coroutine then rewrites the label once per
 * second and closes the window when the count runs out. The confirm handler picks between two
 * actions depending on how many seconds remain.
 */
using CSUI.Core;
using UnityEngine;
using System.Collections;

/// <summary>
/// 快速匹配开打提示
/// </summary>
public class TipsQuickMatch : BaseWin
{
    public UILabel txt;

    private string matchName;
    private int matchId;
    private int leftTime;

    public override void Init()
    {
        matchName = GameProData.Inst().DataManagerES.winDataQuickMatch.matchName;
        matchId = GameProData.Inst().DataManagerES.winDataQuickMatch.matchId;
        leftTime = GameProData.Inst().DataManagerES.winDataQuickMatch.leftTime;
    }

    public void Start()
    {
        StartCoroutine(CoTimer());
    }

    private IEnumerator CoTimer()
    {
        while (true)
        {
            string name = matchName;
            string timeDes = GTool.FormatTimeDes(leftTime);

            string des = string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESMATCH_STARTTIP), name, timeDes);

            txt.text = des;

            // The label shows the value from before the decrement. With leftTime 3 it shows 3,
            // then 2, then 1, and closes after the third wait without ever showing 0.
            yield return new WaitForSeconds(1f);

            leftTime--;
            if (leftTime <= 0)
            {
                Close();
                break;
            }
        }

    }

    public void Invoke_Comfirm()
    {
        // At or above ESportManager.TimeAheadToFight, confirming only opens the e-sports window
        // with start type CM. Below it, the match id is stored, the room data is cleared and a
        // start request is sent for this match. Both branches close the prompt afterwards.
        if (leftTime >= ESportManager.TimeAheadToFight)
        {
            GameProData.Inst().DataManagerES.winStartType = EESMatchType.CM;
            UIManager.GetInstance().ShowWindow(HudType.WinESports, null);
        }
        else
        {
            GameProData.Inst().DataManagerES.curMatchId = matchId;
            GameProData.Inst().DataManagerES.ClearRoomData();

            new NetSendESStartMatch(matchId);
        }

        Close();
    }

    public void Invoke_Close()
    {
        Close();
    }
}
