/*
 * Draws one segment of a segmented progress bar for a single reward tier. Init takes the previous
 * tier's target from ProxyActivity as the segment's lower bound, or 0 for the first tier. It then
 * sizes the segment and fills it from the current progress message. RewardProgressPanel calls
 * UpdateProgressBar again whenever progress changes.
 */
using UnityEngine;
using Broadcast;
 
public class ProgressParagraphItem : MonoBehaviour
{

    #region fields
    private int _minProgress;
    private RewardProgressPanel _manager;
    private ActivityRewardData _data;
    private MsgActivityRewardProgress _progressData;
    #endregion

    #region inspector
    public UISprite BacSprite;
    public UISprite ForeSprite;
    public UILabel MaxProgressLbl;
    public UISlider Slider;
    public UILabel CurProgressLbl;
    #endregion
    public MsgActivityRewardProgress ProgressData
    {
        get { return _progressData; }
    }

    public ActivityRewardData Data
    {
        get { return _data; }
    }
    public void Init(RewardProgressPanel manager, ActivityRewardData data)
    {
        _manager = manager;
        _data = data;
        _minProgress = 0;
        ActivityRewardData LastReward = ProxyActivity.Instance.FindLastRewardIdBySameActivity(_data.Id);
        if (LastReward != null)
            _minProgress = LastReward.Progress;
        else
        {
            _minProgress = 0;
        }

        UpdateUI();
        UpdateProgressBar(ProxyActivity.Instance.FindActivityRewardProgress(_data.Id));
    }

    private void Start()
    {
    }
    private void OnDestroy()
    {
    }

    public void UpdateUI()
    {
        MaxProgressLbl.text = _data.Progress.ToString();
        // The 595-unit bar is split evenly, by integer division, among the activity's reward
        // entries; four entries give 148 each.
        int w = 595 / ProxyActivity.Instance.GetActivityRewardDataCount(_data.ActivityId);

        BacSprite.SetDimensions(w, BacSprite.height);
        ForeSprite.SetDimensions(w, ForeSprite.height);
        MaxProgressLbl.transform.localPosition = new Vector3(w, MaxProgressLbl.transform.localPosition.y, MaxProgressLbl.transform.localPosition.z);
    }

    public void UpdateProgressBar(MsgActivityRewardProgress progressData)
    {
        _progressData = progressData;
        // A null message is stored but leaves the slider and label as they were.
        if (_progressData == null)
            return;
        ActivityRewardData data = ProxyActivity.Instance.FindActivityRewardData(_progressData.RewardId);
        // At or below the lower bound the segment is empty, and only the first segment (lower
        // bound 0) shows the raw value at its left edge.
        if (_progressData.Param0 <= _minProgress)
        {
            Slider.value = 0;
            if (_minProgress == 0)
            {
                CurProgressLbl.gameObject.SetActive(true);
                CurProgressLbl.text = _progressData.Param0.ToString();
                CurProgressLbl.transform.localPosition = new Vector3(Slider.value * BacSprite.width + 9, CurProgressLbl.transform.localPosition.y, CurProgressLbl.transform.localPosition.z);
            }
            else
            {
                CurProgressLbl.gameObject.SetActive(false);
            }
            
        }
        else if (_progressData.Param0 > data.Progress)
        {
            Slider.value = 1;
            CurProgressLbl.gameObject.SetActive(false);
        }
        else if (_progressData.Param0 <= data.Progress && _progressData.Param0 > _minProgress)
        {
            // Fill is measured from the lower bound. With lower bound 100, target 300 and progress
            // 250, the fill is 150/200 = 0.75, and the label sits at 0.75 times the width plus 9.
            Slider.value = (float)(_progressData.Param0 - _minProgress) / (_data.Progress - _minProgress);
            CurProgressLbl.gameObject.SetActive(true);
            CurProgressLbl.text = _progressData.Param0.ToString();
            CurProgressLbl.transform.localPosition = new Vector3(Slider.value * BacSprite.width + 9, CurProgressLbl.transform.localPosition.y, CurProgressLbl.transform.localPosition.z);
        }
    }
}
