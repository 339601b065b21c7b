/*
 * Chat input bar. Only the send button acts: it sends OnClickSendMessage up the hierarchy, and the
 * type and face buttons do nothing. CheckLimitLengthOnSubmit strips enter characters and caps the
 * text at InPutLimit.
 */
using UnityEngine;

public class ChatSendInputManager : BaseWin
{
    public int InPutLimit = 60;

    public GameObject TypeButton;
    public GameObject SendButton;
    public GameObject SmillFaceButton;
    public UIInput _Input;
    void Start()
    {
        UIEventListener.Get(TypeButton).onClick = OnClickButton;
        UIEventListener.Get(SendButton).onClick = OnClickButton;
        UIEventListener.Get(SmillFaceButton).onClick = OnClickButton;
    }
    void Update()
    {
    }

    void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "TypeButton":
                {
                    break;
                }
            case "SendButton":
                {
                    // The parent window reads and sends the text; this component only forwards the
                    // click.
                    base.gameObject.SendMessageUpwards("OnClickSendMessage", SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case "SmillFaceButton":
                {
                    break;
                }
        }
    }

    /// <summary>
    /// 输入框检测Limit长度
    /// </summary>
    public void CheckLimitLengthOnSubmit()
    {
        //屏蔽回车
        CheckLimitOnEnter();

        int total = 0;
        // Runs after enter stripping and caps the text at InPutLimit (60 by default) through
        // checkStrLengthLimit. The out count is discarded.
        _Input.value = GameStaticData.checkStrLengthLimit(_Input.value, InPutLimit, out total);
    }

    private void CheckLimitOnEnter()
    {
        _Input.value = GameStaticData.CheckOnEnter(_Input.value);
    }
}
