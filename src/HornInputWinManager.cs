/*
 * Horn (broadcast) input window. OpenSelf shows the free send button when the player has horns,
 * and otherwise a diamond-paid button labelled with the cost. Both send paths ignore empty text,
 * mask dirty words with "*", build the network request, then clear the input and destroy the
 * window. The diamond path first checks the ingot balance. OnInputChange strips enter characters
 * and caps the text at 120.
 */
using UnityEngine;

public class HornInputWinManager : BaseWin
{
    public GameObject ExitButton;
    public GameObject SendButton;
    public GameObject SendDiamondButton;
    public UIInput messageInput;

    void Start()
    {
        UIEventListener.Get(ExitButton).onClick = OnClickButton;
        UIEventListener.Get(SendButton).onClick = OnClickButton;
        UIEventListener.Get(SendDiamondButton).onClick = OnClickButton;
    }

    void Update()
    {
    }

    public void OpenSelf(int HornNum)
    {
        // Shows the count as "x" plus the number; 3 horns gives "x3".
        updateLabelShow(m_selfTransform, "HornNumLabel", "x" + HornNum.ToString());
        if (HornNum > 0)
        {
            SendButton.SetActive(true);
            SendDiamondButton.SetActive(false);
        }
        else
        {
            SendButton.SetActive(false);
            SendDiamondButton.SetActive(true);
            updateLabelShow(SendDiamondButton.transform, "NumLabel", AllChatStatic.HornChatCostDiamond.ToString());
        }
    }

    public void CloseSelf()
    {
        Destroy(this.gameObject);
    }

    private void ClearInputValue()
    {
        messageInput.value = "";
    }

    private void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "ExitButton":
                {
                    ClearInputValue();
                    CloseSelf();
                    break;
                }
            case "SendButton":
                {
                    // Empty text is ignored and the window stays open.
                    if (messageInput.value == "")
                    {
                        return;
                    }
                    //检测字符串
                    new NetSendHornChat(NameManager.Instance.ShieldDirtyStr(messageInput.value, "*"));
                    SendToServerHornChat();
                    break;
                }
            case "SendDiamondButton":
                {
                    if (messageInput.value == "")
                    {
                        return;
                    }
                    // A balance below HornChatCostDiamond (10) opens the top-up prompt and
                    // returns, so the window and its text stay as they are.
                    if (GameProData.Inst().player.me.gameIngot < AllChatStatic.HornChatCostDiamond)
                    {
                        //弹出充值
                        GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                        return;
                    }
                    else
                    {
                        new NetSendHornChatDiamond(NameManager.Instance.ShieldDirtyStr(messageInput.value, "*"));
                        SendToServerHornChat();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Runs after the request object is built: it clears the input and destroys the window. It
    /// sends nothing itself.
    /// </summary>
    private void SendToServerHornChat()
    {
        ClearInputValue();
        CloseSelf();
    }
    public void OnInputChange()
    {
        messageInput.value = GameStaticData.CheckOnEnter(messageInput.value);

        int total = 0;
        // Enter characters are stripped first, then the text is capped at 120 through
        // checkStrLengthLimit. The out count is discarded.
        messageInput.value =  GameStaticData.checkStrLengthLimit(messageInput.value, 120, out total);
    }
}
