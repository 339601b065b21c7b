/*
 * A warning window. param[0] is the text, param[1] is the time in seconds as an int, and an
 * optional param[2] bool means "forever". Unless forever is set, a coroutine refreshes the time
 * label once a second and triggers the close click when time drops below zero.
 */
using UnityEngine;
using System.Collections;

public class TipWarning : TipWinBase
{
    public UILabel ContentLabel;
    public UILabel TipLabel;
    public GameObject CloseBtn;

    private string content = string.Empty;

    private int time;
    private bool isForever;

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);

        gameObject.SetActive(true);
        content = param[0].ToString();
        // param[1] must be a boxed int. Unboxing any other boxed numeric type throws
        // InvalidCastException.
        time = (int)param[1];
        if (param.Length > 2)
        {
            isForever = (bool)param[2];
        }

        UIEventListener.Get(CloseBtn).onClick = this.OnClick;

        Init();
    }

    private void Init()
    {
        ContentLabel.text = content;
        RefreshTime();

        if (!isForever)
        {
            StartCoroutine(CountDown());
        }
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    private void RefreshTime()
    {
        // The free-time text is appended only while counting down. The combined format string
        // receives the time formatted by FormatDateTime.
        string contentstr = LanguageManager.GetText(LanguageKey.TIPWARNING_CONTENT_CALLTIP) + (!isForever ? LanguageManager.GetText(LanguageKey.TIPWARNING_CONTENT_FREETIP) : string.Empty);
        TipLabel.text = string.Format(contentstr, UITools.FormatDateTime(time));
    }

    IEnumerator CountDown()
    {
        while (true)
        {
            // Trace for time 2: it shows 2, 1 and 0 one second apart, and the next pass sees -1
            // and closes.
            if (time >= 0)
            {
                RefreshTime();
                time -= 1;
            }
            else
            {
                // Goes through the same path as pressing the close button.
                OnClick(CloseBtn);
                break;
            }
            yield return new WaitForSeconds(1);
        }
    }

    public override void Hide()
    {
        gameObject.SetActive(false);

        StopCoroutine(CountDown());

        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        // With a close callback, the window hides before base.OnClick closes it once.
        if (onClose != null)
        {
            Hide();
        }
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }
}
