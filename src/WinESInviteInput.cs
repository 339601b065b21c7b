/*
 * Invite input panel: Start sets the input's placeholder from the language table and wires both
 * buttons, and either button hides the panel's GameObject.
 */
using UnityEngine;

public class WinESInviteInput : MonoBehaviour {
	public UIButton btnClose;
	public UIButton btnOk;
	public UIInput input;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (btnClose.gameObject).onClick = OnBtnCloseClick;
		UIEventListener.Get (btnOk.gameObject).onClick = OnBtnOkClick;
		input.defaultText = LanguageManager.GetText ("INPUTERRORPLAYERID");
	}

	void OnBtnCloseClick (GameObject gameObj){
		gameObject.SetActive (false);
	}

	void OnBtnOkClick (GameObject gameObj){
		gameObject.SetActive (false);
	}
}
