/*
 * Pops a notice up with a 0.2-second scale tween, shows a time-limit text for the given time, and
 * scales it back down once at least one second has passed.
 */
using UnityEngine;

public class WinWeaponNoticePanel : MonoBehaviour
{
    public GameObject tweenObj;

    public UILabel tipOne;

    private float showTime;

    private bool isshow;

    public void Show(int time)
    {
        tweenObj.transform.localScale = Vector3.zero;
        TweenScale.Begin(tweenObj, 0.2f, Vector3.one);
        tipOne.text = UITools.GetTimelimDesc(time);
        showTime = Time.time;
        isshow = true;
    }

    void Update()
    {
        if (!isshow) return;

        // Measured from the Time.time stored by Show, so calling Show again restarts the
        // one-second wait.
        if (Time.time - showTime >= 1f)
        {
            close();
        }
    }

    private void close()
    {
        TweenScale.Begin(tweenObj, 0.2f, Vector3.zero);
        isshow = false;
    }
}
