/*
 * Panel for task-style activities that sets up its goods and progress sub-panels and, when
 * BaoliuId1 is 2, shows a countdown in the title. The countdown starts from BaoliuId2 at the
 * moment Init runs and is recomputed each frame from Time.time.
 */
using UnityEngine;

public class ActivityRewardTaskPanel : ActivityRewardPanelBase
{
    public RewardProgressPanel RewardProgressPanel;
    public ActivityRewardGoodsPanel ActivityRewardGoodsPanel;
    private ActivityShowData _data;

    public override void Init(ActivityShowData data)
    {
        base.Init(data);
        _data = data;
        ActivityRewardGoodsPanel.Init(this);
        RewardProgressPanel.Init(this, data);
        if (_data.BaoliuId1 == 2)
        {
            time = _data.BaoliuId2;
            curtime = Time.time;
        }

    }
    /// <summary>
    /// Countdown start value and the Time.time at which counting began; set only when BaoliuId1 is
    /// 2.
    /// </summary>
    int time;
    float curtime;
    private void Update()
    {
        if (_data.BaoliuId1 == 2)
        {
            float move = Time.deltaTime;
            // Remaining is time minus whole elapsed seconds. With time 2000 after 600 seconds it
            // is 1400, below 1440, so ParseDataToTimes formats it. At 1500, GetTimelimDesc is used
            // instead, and a negative value is shown as zero.
            if (time - (int)(Time.time - curtime) < 0)
            {
                TitleLbl.text = string.Format(LanguageManager.GetText("ACTIVITY_NEW_IS_LEFT"), UITools.ParseDataToTimes(0));
            }
            else if (time - (int)(Time.time - curtime) < 1440)
            {
                TitleLbl.text = string.Format(LanguageManager.GetText("ACTIVITY_NEW_IS_LEFT"), UITools.ParseDataToTimes(time - (int)(Time.time - curtime)));
            }
            else
            {
                TitleLbl.text = string.Format(LanguageManager.GetText("ACTIVITY_NEW_IS_LEFT"), UITools.GetTimelimDesc(time - (int)(Time.time - curtime)));
            }
        }
    }

    public void SetRewardProgressPanelActive(bool active)
    {
        if (active)
        {
            RewardProgressPanel.gameObject.SetActive(true);
            // With the progress bar shown, the goods panel sits lower, at y -231, instead of -124.
            ActivityRewardGoodsPanel.transform.localPosition = new Vector3(ActivityRewardGoodsPanel.transform.localPosition.x, -231, ActivityRewardGoodsPanel.transform.localPosition.z);
        }
        else
        {
            RewardProgressPanel.gameObject.SetActive(false);
            ActivityRewardGoodsPanel.transform.localPosition = new Vector3(ActivityRewardGoodsPanel.transform.localPosition.x, -124, ActivityRewardGoodsPanel.transform.localPosition.z);
        }
    }



}
