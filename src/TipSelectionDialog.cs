/*
 * Confirm/cancel dialog. param[0] is the message and param[1] the value handed to the confirm
 * callback. param[2] to param[4] are optional OK, cancel and title texts that replace the
 * localized defaults when non-empty, and a sixth entry shows the close X. The confirm button runs
 * the callback, then closes as not cancelled; the cancel button closes as cancelled; the X closes
 * as not cancelled without running the callback.
 */
using UnityEngine;

public class TipSelectionDialog : TipWinBase
{
    private Transform _self;//:自己Transform组件用于控制获取窗口下的标题、关闭按钮
    private GameObject closex; //:窗口上的关闭X按钮
    private UILabel canel; //:取消文字
    private UILabel title;// ：标题文字

    public GameObject btn; //:回调按钮组件
    public UILabel label; //:回调按钮文字

    public UILabel okLabel;

    public GameObject CloseBtn; //:关闭按钮
    public GameObject CallbackBtn; //回调按钮

    private Callback<object> _callback; //:回调方法
    private object[] _param; //:参数集合

    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);
        _param = param;
        this.gameObject.SetActive(true);
        if (_self == null)
        {
            _self = this.GetComponent<Transform>();
        }

        if (canel == null)
        {
            // Each child is looked up on the first Show and reused afterwards.
            canel = CloseBtn.transform.FindChild("Label").GetComponent<UILabel>();
        }

        if (title == null)
        {
            title = _self.FindChild("titleLab").GetComponent<UILabel>();
        }
        if (closex == null)
        {
            closex = _self.FindChild("Closex").gameObject;
        }


        label.text = _param[0].ToString();

        if (okLabel != null)
        {
            okLabel.text = LanguageManager.GetText(LanguageKey.DIALOGBOX_CONTENT_OK);
            if(param.Length>2)
            { 
                var okString = _param[2].ToString();
                if (!string.IsNullOrEmpty(okString))
                {
                    okLabel.text = okString;
                }
            }
        }
        if (canel != null)
        {
            canel.text = LanguageManager.GetText(LanguageKey.DIALOGBOX_CONTENT_CANEL);
            if (param.Length > 3)
            {
                var stringCancel = _param[3].ToString();
                if (!string.IsNullOrEmpty(stringCancel))
                {
                    canel.text = stringCancel;
                }
            }
        }
        if (title != null)
        {
            title.text = LanguageManager.GetText(LanguageKey.DIALOGBOX_CONTENT_TIP);
            if (param.Length > 4)
            {
                var stringTitle = _param[4].ToString();
                if (!string.IsNullOrEmpty(stringTitle))
                {
                    title.text = stringTitle;
                }
            }
        }

        // Only the length of param matters here; the sixth entry's value is not read.
        closex.SetActive(_param.Length > 5);
        UIEventListener.Get(closex).onClick = OnCloseX;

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
        // The handlers are removed after closing; the next Show assigns them again.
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

    private void OnCloseX(GameObject go)
    {
        this.Close(false);
    }
}
