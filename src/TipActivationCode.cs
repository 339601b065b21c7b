/*
 * Shows a message with an input field for an activation code, sends the typed code when the button
 * is clicked, and then handles the server's answer. It listens for the activation-code reply from
 * Start until OnDestroy. A reply with error id 0 hides and closes the dialog. Any other error id
 * clears the input so the player can type the code again. One of the Show overloads must run
 * before the first click, because that is where the button gets bound.
 */
using UnityEngine;

public class TipActivationCode : TipWinBase
{
    public GameObject btn;
    public UILabel label;
    public UIInput putCode;

    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgProType.EnterCode.Activation_Code).ToString(), CustomClose);//增加监听器 
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgProType.EnterCode.Activation_Code).ToString(), CustomClose);
    }

    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);
        gameObject.SetActive(true);
        // param[0] is the message text, so Show needs an array with at least one element.
        label.text = param[0].ToString() ;
        UIEventListener.Get(btn).onClick = this.OnClick;
        
    }
    public override void Show(object[] param, Callback onClose, Callback<object> oncallback, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallback, cancelCallbackOneParam);
        gameObject.SetActive(true);
        label.text = param[0].ToString();
        UIEventListener.Get(btn).onClick = this.OnClick;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }
    
    protected override void OnClick(GameObject go)
    {
        // Builds the request from the input text as it stands when the button is clicked.
        NetSendActivationCode sendPack = new NetSendActivationCode(putCode.value);//玩家的输入
    }

    /// <summary>
    /// 接收服务器反馈数据，查看其是否正确
    /// </summary>
    /// <param name="msg"></param>
    private void CustomClose(MsgBase msg)
    {
        NetReceiveActivationCodeMsg vData = msg as NetReceiveActivationCodeMsg;
            if (vData.vErrorId == 0)
            {
               //输入激活码成功，可以关闭弹窗只留有小提示
                Hide();
            }
            else
            {
                ///查看具体的原因，比如激活码不对或激活码已经使用过，重新输入
                //清除输入框的数据
                putCode.value = string.Empty;
                // Redraws the input's label so the cleared value shows at once.
                putCode.UpdateLabel();
            }
        // Runs only when the code was accepted, so a rejected code leaves the dialog open for another try.
        if (vData.vErrorId == 0)
            Close(false);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }
    /// <summary>
    /// 激活码数据过长处理
    /// </summary>
    public void CheckLimitLengthOnSubmit()
    {
        int outLength = 0;
        // Passes 20 as the limit to the shared length check and writes the returned string back
        // into the input field.
        putCode.value = GameStaticData.checkStrLengthLimit(putCode.value, 20, out outLength);
    }

}
