/*
 * Runs a confirmation dialog built from a prefab that has Yes, Exit and Close buttons. Callers set
 * the title and message strings and subscribe to the two events before Start runs. Start then
 * wires the buttons by child name and writes the texts. Yes raises ProcessEvent and destroys the
 * dialog. Exit raises CancelEvent and destroys it only when isCancelClose is set. Close destroys
 * it without raising either event.
 */
using UnityEngine;
public class WinAskDOManager : BaseWin
{

    /// <summary>
    /// Raised when Yes is pressed, just before the dialog destroys itself.
    /// </summary>
    public event ClientDelegateEvent.DialogSureEvent ProcessEvent;
    public event ClientDelegateEvent.DialogSureEvent CancelEvent;

    private GameObject TitleLabel;

    private GameObject MsgLabel;

    public string TitleLabelStr;
    /// <summary>
    /// The title and message are read only once, in Start, so changes after that are not shown.
    /// </summary>
    public string MsgLabelStr;
    public string sureButton;
    public string cancelButton;

   /// <summary>
   /// When false, the Exit button raises CancelEvent but leaves the dialog open.
   /// </summary>
   public bool isCancelClose = true;

    // Use this for initialization
    void Start()
    {
        // These assignments replace any button texts set beforehand with the localized OK and
        // Cancel strings.
        sureButton = LanguageManager.GetText("DIALOGBOX_CONTENT_OK");
        cancelButton = LanguageManager.GetText("DIALOGBOX_CONTENT_CANEL");
        m_selfTransform = this.transform;
        GameObject button = getGameObjForEvent(m_selfTransform, "AskYesButton");
        UIEventListener.Get(button).onClick = ButtonClick;
        button = getGameObjForEvent(m_selfTransform, "AskExitButton");
        UIEventListener.Get(button).onClick = ButtonClick;
        button = getGameObjForEvent(m_selfTransform, "AskCloseButton");
        UIEventListener.Get(button).onClick = ButtonClick;
        TitleLabel = getGameObjForEvent(m_selfTransform, "TitleLabel");
        MsgLabel = getGameObjForEvent(m_selfTransform, "MsgLabel");

        SetTitleAndMsg(TitleLabelStr, MsgLabelStr, sureButton, cancelButton);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void ButtonClick(GameObject button)
    {
        // The three buttons share one handler and are told apart by their GameObject names, so
        // renaming them in the prefab breaks the dispatch.
        if (button.name == "AskYesButton")
        {
            if (ProcessEvent != null)
            {
                // The callback runs before Destroy. Destroy takes effect at the end of the frame,
                // so the handler can still use this dialog.
                ProcessEvent ();
            }
            Destroy(this.gameObject);
        }
        else if (button.name == "AskExitButton")
        {
            if (CancelEvent != null)
            {
                CancelEvent ();
            }
            if (isCancelClose)
            {
                Destroy(this.gameObject);
            }
        }
        else if (button.name == "AskCloseButton")
        {
            Destroy(this.gameObject);
        }
    }

    //设置标题和显示内容:标题,显示内容,确定按钮文字,取消按钮文字
    private void SetTitleAndMsg(string vTitle, string vMSg, string sureButton, string cancelButton)
    {	
        // Expects both label objects to carry a UILabel component.
        this.TitleLabel.GetComponent<UILabel>().text = vTitle;
        this.MsgLabel.GetComponent<UILabel>().text = vMSg;
        updateLabelShow(getGameObjForEvent(m_selfTransform, "AskYesButton").transform, "Label", sureButton);
        updateLabelShow(getGameObjForEvent(m_selfTransform, "AskExitButton").transform, "Label", cancelButton);
    }
}
