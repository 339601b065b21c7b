/*
 * Two-button tip. param[0] is shown as the message. The callback button passes param[1], or null
 * when it is absent, to the stored callback and closes as not cancelled, while the close button
 * closes as cancelled. Close hides the object before the base close runs.
 */
using UnityEngine;

public class TipsVRDefualt : TipWinBase
{
    public GameObject btn;
    public UILabel label;
    public GameObject CloseBtn;
    public GameObject CallbackBtn;
    private Callback<object> _callback;
    private object[] _param;
    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);
        _param = param;
        this.gameObject.SetActive(true);
        label.text = _param[0].ToString();
        _callback = oncallback;
        UIEventListener.Get(CallbackBtn).onClick = OnClick;
        UIEventListener.Get(CloseBtn).onClick = OnClose;
    }

    public override void Hide()
    {
        base.Hide();
        this.gameObject.SetActive(false);
    }

    protected override void OnClick(GameObject go)
    {
        if (_callback != null)
        {
            // With a one-entry param the callback receives null.
            _callback.Invoke(_param.Length > 1 ? _param[1] : null);
        }
        this.Close(false);
        // Show reassigns both handlers, so removing them here leaves the buttons inert only until
        // the next Show.
        UIEventListener.Get(CallbackBtn).onClick -= OnClick;
        UIEventListener.Get(CloseBtn).onClick -= OnClose;
    }

    public void OnClose(GameObject go)
    {
        this.Close(true);
    }

    public override void Close(bool cancle = false)
    {
        Hide();
        base.Close(cancle);
    }

    private void Start()
    {
    }

    private void init()
    {
    }
}
