/*
 * Component that holds the selected VR type and references to the Gear and Cardboard view objects.
 */
using UnityEngine;

public class VRCameraManager : MonoBehaviour 
{
	public EVRType vrType;
	public GameObject gobjGear;
	public GameObject gobjCardBord;

	void Awake()
	{

	}

	//一般由VRUIMainMenu直接调用
	public UIVRController GetUIVRController()
	{
		UIVRController uiController =null;

		return uiController;
	}


}
