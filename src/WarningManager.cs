/*
 * Shows a warning dialog. Start finds the warning label and the OK button by child path, wires the
 * button, and shows warningTxt and mLabel, so both must be set before Start to appear. Clicking OK
 * runs CallBackFun if it is set. The dialog is then destroyed, or, when isDestroy is false, hidden
 * by scaling it to zero so it stays alive.
 */
using UnityEngine;

public class WarningManager : BaseWin {

	private Transform m_tranform;

	private UILabel WarningLab;//warning information

	private UILabel vBtnLab;

	public Callback CallBackFun = null;

	public bool isDestroy = true;

	public string warningTxt = string.Empty;

	public string mLabel = string.Empty;

	void Start () 
	{
		m_tranform = this.transform;
		WarningLab =  m_tranform.FindChild("WarningLabel").GetComponent<UILabel>();

		vBtnLab = m_tranform.FindChild("OKButton/Label").GetComponent<UILabel>();

		UIButton q_button = m_tranform.FindChild("OKButton").GetComponent<UIButton>();

		// Only the child named OKButton is wired to OnClickButton, which is why the name switch
		// has a single case.
		UIEventListener.Get(q_button.gameObject).onClick = OnClickButton;

		SetWarningTxt(warningTxt,mLabel);
	}

	void Update () 
	{
		
	}

	private void OnClickButton(GameObject vBtn)
	{
		switch(vBtn.name)
		{
			case "OKButton":
				if(CallBackFun != null)
				{
					CallBackFun();
				}
				if(isDestroy)
				{
					Destroy(this.gameObject);
				}
				else
				{
					this.transform.localScale = new Vector3(0,0,0);
				}
			break;
		}
	}

	/// <summary>
	/// Sets the warning text and the button text
	/// </summary>
	/// <param name="vTxt">Warning text.</param>
	/// <param name="vStr">Button text.</param>
	private void SetWarningTxt(string vTxt ,string vStr)
	{
		WarningLab.GetComponent<UILabel>().text = vTxt;
		vBtnLab.GetComponent<UILabel>().text = vStr;
	}

	/// <summary>
	/// Schedules destruction after time seconds, whether or not OK is ever clicked.
	/// </summary>
	public void SetDestroyTime(float time)
	{
		if(this.gameObject != null)
		{
			Destroy(this.gameObject, time);
		}
	}
}
