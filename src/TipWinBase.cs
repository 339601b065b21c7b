/*
 * Base class for tip windows. The Show overloads store callbacks. OnClick hides the window when
 * the clicked object is OKButton, fires the confirm callback once, then calls Close. Close runs
 * onClose (TipSystem's CloseTip when shown by TipSystem), then the static callBack shared by all
 * windows. It then clears the confirm callback and, on cancel, fires the cancel callback once.
 */
using UnityEngine;

//使用职责链模式处理 显示提示 警告提示
//添加队列， 一个处理完再显示下一个
public class TipWinBase : MonoBehaviour, IWindow, ITipWin
{
    /// <summary>
    /// Static, so it is shared by every window. SetCallBack sets it, and the first Close runs and
    /// clears it.
    /// </summary>
    public static Callback callBack = null;
    public Callback<object> oncallbakckOneParam;
    public Callback<object> CancelCallbackOneParam;

    public Callback onClose;

    /// <summary>
    /// 窗口Id
    /// </summary>
    public int ID { get; set; }
    /// <summary>
    /// content
    /// </summary>
    public UILabel content { get; set; }

    public virtual void Show(object[] param, Callback oncallback)
    {
        onClose = oncallback;
    }

    public virtual void Show(object[] param) { }

    public virtual void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        this.onClose = onClose;
        this.oncallbakckOneParam = oncallbakckOneParam;
        CancelCallbackOneParam = cancelCallbackOneParam;
    }

    public virtual void Hide() { }


    protected virtual void OnClick(GameObject go)
    {
        // Only a GameObject named "OKButton" is hidden here. Other buttons rely on the subclass or
        // on Close.
        if (go.name == "OKButton")
        {
            Hide();
        }

        if (oncallbakckOneParam != null)
        {
            // Called with null and then cleared, so a second click does not repeat it.
            oncallbakckOneParam(null);
            oncallbakckOneParam = null;
        }

        Close(false);
    }

    public virtual void Close(bool cancle = false)
    {
        if (onClose != null)
        {
            // onClose is not cleared, so it runs on every Close.
            onClose();
        }

        if (callBack != null)
        {
            callBack();
        }

        callBack = null;
        oncallbakckOneParam = null;

        // The cancel callback runs only when cancle is true; OnClick always passes false.
        if (cancle && CancelCallbackOneParam != null)
        {
            CancelCallbackOneParam(null);
            CancelCallbackOneParam = null;
        }

    }

    public static void SetCallBack(Callback closeBack)
    {
        callBack = closeBack;
    }
}
