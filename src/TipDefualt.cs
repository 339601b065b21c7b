/*
 * Shows a one-line tip with a single button; param[0] is displayed through ToString, so it must be
 * non-null. A joystick click, subscribed in Start and released in OnDestroy, is treated like
 * pressing the button.
 */
using UnityEngine;

public class TipDefualt : TipWinBase
{
    public GameObject btn;
    public UILabel label;
    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);
        this.gameObject.SetActive(true);
        label.text = param[0].ToString();
        UIEventListener.Get(btn).onClick = OnClick;
    }

    void OnJoyA(EJoyBtnAct arg1)
    {
        // Only the CLICK action counts; other joystick actions are ignored.
        if (arg1 == EJoyBtnAct.CLICK)
        {
            OnClick(btn);
        }
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);
        this.gameObject.SetActive(true);
        label.text = param[0].ToString();
        UIEventListener.Get(btn).onClick = OnClick;
    }

    public override void Hide()
    {
        this.gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }


    private void Start()
    {

        EventNotify.Add<EJoyBtnAct>((ushort)GameEvent.UI_JOYSTATE_CHANGE, OnJoyA);
    }

    public void OnDestroy()
    {
        // Releasing the same handler on destroy keeps the event from calling into a destroyed
        // object.
        EventNotify.Release<EJoyBtnAct>((ushort)GameEvent.UI_JOYSTATE_CHANGE, OnJoyA);
    }

    private void init()
    {
    }
}
