/*
 * Shows the month card's remaining time. Refresh reads MonthCardTime in seconds and hides showPart
 * when it is zero or less. Otherwise it shows days, hours or a less-than-an-hour text, then widens
 * the background to fit. Each call lowers a local copy by one, so between changes in MonthCardTime
 * the value counts down by one per call.
 */
using UnityEngine;
using CSUI.Core;
public class MontchCardCollTime : MonoBehaviour {

    public GameObject showPart;
    public UISprite background;
	public UILabel timeValue;

    private int _timeNum;
    private int _oldTimeNum;

	void Start () {
	    Transform ui;
	    UIPanel up;
	}

    void OnDestroy()
    {
        CancelInvoke("Refresh");
    }

    private void Refresh()
    {
        if (GameProData.Inst().player.me.MonthCardTime <= 0)
        {
            _timeNum = 0;
            showPart.SetActive(false);
        }
        else
        {
            // A value of 0 means the first visible call or a reset after expiry, so the player's
            // value is copied in.
            if (_timeNum == 0) 
            {
                showPart.SetActive(true);
                _timeNum = GameProData.Inst().player.me.MonthCardTime;
                _oldTimeNum = GameProData.Inst().player.me.MonthCardTime;
            }
            // A change in the player's value resyncs the local countdown.
            if (_oldTimeNum != GameProData.Inst().player.me.MonthCardTime) 
            {
                _timeNum = GameProData.Inst().player.me.MonthCardTime;
                _oldTimeNum = GameProData.Inst().player.me.MonthCardTime;
            }
            if (_timeNum > SystemInfoDefine.TIME_SECEND_ONE_DAY)
            {
                timeValue.text = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_DAYS), UITools.ParseTimeToDay(_timeNum));
            }
            else if (_timeNum > SystemInfoDefine.TIME_SECEND_ONE_HOUR)
            {
                // For example, 5400 s is 1.5 hours, which rounds up to 2.
                timeValue.text = string.Format(LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_HOURS), Mathf.CeilToInt(_timeNum / 3600f));
            }
            else
            {
                timeValue.text = LanguageManager.GetText(LanguageKey.UITOOLS_TIME_TIPS_LESSHOURS);
            }
            if (background != null)
            {
                // Padding of 100 is added to the label width.
                background.width = 100 + timeValue.width;
            }

            _timeNum--;
        }
    }
}
