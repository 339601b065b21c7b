/*
 * Shows how many more recharges the activity needs, e.g. a target of 7 and a RechargeTime of 3
 * display 4. At zero or below it shows the finished text instead.
 */
using UnityEngine;

public class RechargeDaysPanel : MonoBehaviour
{
    private int Times;
    public UILabel timelab;

    public void Init(DataActivity data)
    {
        Times = GameRunningData.Instance.RechargeTime;
        string normalName = GameStaticData.GetNormalName(data.parameter);
        // The name must be an integer string, or int.Parse throws.
        var totalTimes = int.Parse(normalName);

        int subTimes = totalTimes - Times;
        if (subTimes <= 0)
        {
            timelab.text = LanguageManager.GetText(LanguageKey.ACTIVITY_RECHARGEDAYSPANEL_TIME);
        }
        else
        {
            timelab.text = string.Format(LanguageManager.GetText(LanguageKey.ACTIVITY_RECHARGEDAYSPANEL_TIMES),subTimes);
        }

    }
}
