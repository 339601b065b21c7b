/*
 * A modal dialog with a title, a message and two buttons; clicking either button destroys the
 * dialog. Start finds the buttons and labels by child name and routes both buttons through
 * onBtnClick. The exit button also runs the vTest delegate, which logs the button's name, before
 * the dialog is destroyed. SetTitleAndMsg may be called before or after Start.
 */
using UnityEngine;
public class AskDoWinManager : BaseWin {
	private Transform m_tranform;
	
	//UI Events
	private GameObject AskExitButton;
	private GameObject AskYesButton;
	private GameObject TitleLabel;
	private GameObject MsgLabel;
	private bool m_textSet;

    public delegate void ClickOkBtn(GameObject vBtn);
    private ClickOkBtn vTest;
	// Use this for initialization
	void Start ()
    {
		//初始化
		m_tranform = transform;
		
        //部件
		AskExitButton = getGameObjForEvent(m_tranform,  "AskExitButton");
        UIEventListener.Get(AskExitButton).onClick = onBtnClick;
		
		AskYesButton = getGameObjForEvent(m_tranform,  "AskYesButton");
        UIEventListener.Get(AskYesButton).onClick = onBtnClick;

        TitleLabel = getGameObjForEvent(m_tranform, "TitleLabel");
        MsgLabel = getGameObjForEvent(m_tranform, "MsgLabel");

        vTest = test;
		// Clears both labels unless SetTitleAndMsg has already set them before Start.
		if (!m_textSet)
			SetTitleAndMsg("","");
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    private void onBtnClick(GameObject vBtn)
    {

        // The switch matches on the GameObject name, so the buttons must keep these exact names; a
        // click from any other name does nothing.
        switch(vBtn.name)
        {
            case "AskExitButton" :                
                // The delegate runs first. Destroy only takes effect at the end of the frame, so
                // vBtn is still valid here.
                vTest(vBtn);
                Destroy(gameObject);
                break;
            case "AskYesButton" :                
                Destroy(gameObject);
                break;
        }
    }
    public  static void test(GameObject vBtn)
    {
        Debug.Log(".........................111"+vBtn.name);
    }
	
	/// <summary>
	/// 设置标题和内容
	/// </summary>
	/// <param name="vTitle"></param>
	/// <param name="vMSg"></param>
	public void SetTitleAndMsg(string vTitle,string vMSg)
	{
		// The labels are looked up here as well because this can run before Start has filled the
		// fields.
		if (TitleLabel == null)
			TitleLabel = getGameObjForEvent(transform, "TitleLabel");
		if (MsgLabel == null)
			MsgLabel = getGameObjForEvent(transform, "MsgLabel");
		m_textSet = true;
		TitleLabel.GetComponent<UILabel>().text = vTitle;
		MsgLabel.GetComponent<UILabel>().text = vMSg;
	}
}
