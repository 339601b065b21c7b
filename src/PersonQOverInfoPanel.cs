/*
 * Counts down the season's remaining seconds from leftTime and redraws the label on each
 * FixedUpdate.
 */
using UnityEngine;

public class PersonQOverInfoPanel : MonoBehaviour {


    public UILabel TimeLab;
    float time;

    public void InitPanel(WinQualifyingPersonPanel PanelManager)
    {
        QualifyingPersonData data = GameProData.Inst().player.me.QualifyingPersonData;
        if (data != null)
        {
            // A zero or negative leftTime leaves time at 0, so the first FixedUpdate drops it
            // below zero and the label shows 00:00:00.
            if (data.leftTime <= 0)
            {
                return;
            }
            time = data.leftTime;
            TimeLab.text = data.leftTime.ToString();
        }
    }

    void FixedUpdate()
    {
        if (TimeLab != null)
        {
            if (time >= 0)
            {
                float deltaTime = Time.deltaTime;
                time -= deltaTime;
                // Format "00" rounds to a whole number with at least two digits: 75.6 shows as 76
                // and 5.2 as 05.
                RefreshData(time.ToString("00"));
            }
            else
            {
                TimeLab.text = "00:00:00";
            }
        }
    }

    void RefreshData(string text)
    {
        TimeLab.text = text;
    }
}
