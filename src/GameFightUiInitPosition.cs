/*
 * Lays out fight-screen controls at startup. Each object in the array first gets a default spot
 * measured from a screen edge, then a position or scale saved in PlayerPrefs under a key prefixed
 * with the current game mode replaces it. The virtual width comes from the UIRoot's manual height
 * and the screen's aspect ratio, so it must be set in Start before any position is computed.
 * InitButtonPositionOut runs both steps for a single object.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameFightUiInitPosition : MonoBehaviour
{
	public GameObject[] gameobjectsForSetting;
	
	private int manualWidth;
	private int manualHeight;
	
	public GameFightUiSettingType _type;
	
	public GameObject FightUiOpenFieldButton;
	public GameObject FightUiCloseFieldButton;
	
	
	// Use this for initialization
	void Start ()
	{
		_type = GameStaticData.GetCurModeForPVPOrPVE(); //判断游戏类型 pve or pvp

		manualHeight = transform.root.GetComponent<UIRoot>().manualHeight;
		// Multiplying before dividing keeps integer precision: a height of 640 on a 1920x1080
		// screen gives 1228800/1080 = 1137.
		manualWidth = manualHeight * Screen.width / Screen.height;
		
		SetPosition ();
	}
	
    /// <summary>
    /// 设置按钮的位置
    /// </summary>
	void SetPosition(){
		int i = gameobjectsForSetting.Length;
		// Pre-decrement walks indices from last to 0; an empty array skips the loop.
		while (--i > -1) {
			InitButtonPositionDefult(gameobjectsForSetting[i]);
		}
		// This second pass runs only after every default is set, so saved values always win over
		// defaults.
		i = gameobjectsForSetting.Length;
		while (--i > -1) {
			InitButtonPosition(gameobjectsForSetting[i]);
		}

		// Copied after both passes, so the close button sits on the open button's final spot,
		// including any saved one.
		FightUiCloseFieldButton.transform.position = FightUiOpenFieldButton.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    /// <summary>
    /// 设置按钮默认的位置
    /// </summary>
    void InitButtonPositionDefult(GameObject go){
		if(go == null){
			return;
		}
		// Objects with unlisted names keep whatever position and scale they already had.
		switch (go.name) {
		case "FightUiReturnButton":
			SetButtonPosition(go,-292,false,35,false);
			break;
		case "Radio":
			SetButtonPosition(go,170,true,-140,true);
			break;
		case "FightChatObject":
			SetButtonPosition(go,150,true,-22,true);
			break;
		case "PickGunObject":
			SetButtonPosition(go,-169,false, -390,true);
			break;

		case "FixingBomb"://设置按钮默认的位置
			SetButtonPosition(go,-169,false,-290,true);
			break;

		case "FightUiShootButton":
			SetButtonPosition(go,-190,false,135,false);
			break;
		
		case "FightUiOpenFieldButton":
			SetButtonPosition(go,182,true,344,false);
			break;

		case "FightUiJumpButton":
			SetButtonPosition(go,-64,false,250,false);
			break;
		case "FightUiDunSprite":
			SetButtonPosition(go,52,true,52,false);
			break;
		case "curGunButton":
			SetButtonPosition(go,-157,false,-50,true);
			break;	
		case "curThrowButton":
			SetButtonPosition(go,-69,false,-270,true);
			break;	
		case "FightUiBulletButton":
			SetButtonPosition(go,-400,false,39,false);
			break;	
		case "FirstAidKitButton":
			SetButtonPosition(go,407,true,54,false);
			break;	
		case "RpgButton":
			SetButtonPosition(go,274,true,54,false);
			break;				
		case "joybg":
			SetButtonPosition(go,194,true,194,false);
			break;	
		}
		}
    /// <summary>
    /// 设置按钮的位置
    /// </summary>
	void InitButtonPosition(GameObject go){
		if(go == null){
			return;
		}
		// The mode's text form is followed by the object name and a suffix, so each mode keeps its
		// own saved layout.
		string stringX = _type + go.name + "_X";
		string stringY = _type + go.name + "_Y";
		string StringScale = _type + go.name + "_Scale";
		
		// A position is restored only when both X and Y keys exist; they are read as whole
		// numbers.
		if(PlayerPrefs.HasKey(stringX) && PlayerPrefs.HasKey(stringY)){
			go.transform.localPosition = new Vector3(PlayerPrefs.GetInt(stringX),PlayerPrefs.GetInt(stringY),0);
			
		}

        ///记录缩放的值
		if(PlayerPrefs.HasKey(StringScale)){
			// One stored float is used for all three axes, so the scale stays uniform.
			go.transform.localScale = new Vector3(PlayerPrefs.GetFloat(StringScale),PlayerPrefs.GetFloat(StringScale),PlayerPrefs.GetFloat(StringScale));
			
		}
		TeShuCaoZuo(go);
	}

	/// <summary>
	/// Offsets are from the chosen edge: with width 1137 and height 640, Radio's (170, left) gives
	/// -568+170 = -398, and (-140, top) gives 320-140 = 180.
	/// </summary>
	void SetButtonPosition(GameObject go,int vX,bool isLeft, int vY,bool isTop){
			if(isLeft){
				vX = -manualWidth/2 + vX;
			}else{
				vX = manualWidth/2+ vX;
			}
			if(isTop){
				
				vY = manualHeight/2+ vY;
			}else{
				vY = -manualHeight/2+ vY;
			}
			
			go.transform.localPosition = new Vector3(vX,vY,0);
			// Resetting scale to 1 clears earlier scaling; a saved scale, if any, is applied
			// afterwards in InitButtonPosition.
			go.transform.localScale = new Vector3(1,1,1);
		TeShuCaoZuo(go);
	}
	
	/// <summary>
	/// Keeps the joystick's touch child on the background's world position. It needs a sibling
	/// named joyTouch under the same parent.
	/// </summary>
	void TeShuCaoZuo(GameObject go){
			if(go.name == "joybg"){
			go.transform.parent.FindChild("joyTouch").position = go.transform.position;
		}
	}

	
	public void InitButtonPositionOut(GameObject vObj){
		InitButtonPositionDefult(vObj);
		InitButtonPosition(vObj);
	}
}
