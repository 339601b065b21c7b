/*
 * Bottom bar for multi-select. Start wires both buttons to OnClickButton, which routes by
 * GameObject name; OK sends HasSecletedEquipData up the hierarchy, and SetProgressLabel sets the
 * count text.
 */
using UnityEngine;

public class MultyBottomTabManager : BaseWin {
	public GameObject ExitButton;
	public GameObject OkButton;
	
	public UILabel ProgressLabel;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(ExitButton).onClick = OnClickButton;
		UIEventListener.Get(OkButton).onClick = OnClickButton;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClickButton(GameObject go){
		// Routing uses GameObject names, so renaming a button in the scene breaks its case.
		switch(go.name){
			case("ExitButton"):{
				break;
			}
			case("OkButton"):{
				// SendMessageUpwards finds methods by name, private ones included, on this object
				// and its ancestors; with DontRequireReceiver, a missing receiver is not an error.
				gameObject.SendMessageUpwards("HasSecletedEquipData", SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	}
	
	public void SetProgressLabel(string vStr)
	{
		ProgressLabel.text = vStr;
	}
}
