/*
 * Lets the player rearrange and resize the fight controls. On start each control in
 * gameobjectsForSetting is placed at its default spot, then at any saved position and scale.
 * Pressing a control spawns a copy that follows the touch or mouse, and releasing moves the real
 * control to where the copy was. A two-finger pinch changes a shared scale factor, and LateUpdate
 * eases the selected control toward it. Save writes the layout to PlayerPrefs, default restores
 * it, and closing destroys this object, whose OnDestroy clears the isOnSetFightUI flag set in
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 战斗场景解锁位置的ui 2014.2.13
/// </summary>
public class GameFightUiSetting : MonoBehaviour
{
	
	public GameObject[] gameobjectsForSetting;

    public GameObject[] hideIbjForPve;

    public GameObject[] hideIbjForPvp;
	
	/// <summary>
	/// 当前的ui类型
	/// </summary>
	public GameFightUiSettingType _type;
	/// <summary>
	/// Drag copy of the pressed control; non-null only while a press is in progress.
	/// </summary>
	private GameObject coloneObj;
	/// <summary>
	/// Last pressed control; it is not cleared on release, so LateUpdate keeps easing its scale
	/// toward distance.
	/// </summary>
	private GameObject cueSecletedObj;
	/// <summary>
	/// 缩放的系数
	/// </summary>
	private float distance =1;
	
	private int manualWidth;
	private int manualHeight;
	
    // Use this for initialization
    void Start()
    {
		// The type is fixed to PVP here, which decides which objects are hidden and which
		// PlayerPrefs keys are read.
		_type  = GameFightUiSettingType.FUI_PVP;
		
		manualHeight = transform.root.GetComponent<UIRoot>().manualHeight;
		// Width of the UI root in virtual units, keeping the screen's aspect ratio with integer
		// division; e.g. manualHeight 640 on a 1920×1080 screen gives 640*1920/1080 = 1137.
		manualWidth = manualHeight * Screen.width / Screen.height;
		
        // SetPosition applies defaults first and then saved values on top, so a saved layout wins
        // over the defaults.
        SetPosition();
		int count = gameobjectsForSetting.Length;
		while(--count>-1)
		{
			gameobjectsForSetting[count].SetActive(true);
			UIEventListener.Get(gameobjectsForSetting[count]).onPress = OnPressButton;
			
		}
		HideObjectByType();
		OpsitionAfterOpenSetting();
    }

    private void OpsitionAfterOpenSetting()
    {
        BattleFightManager.Inst.isOnSetFightUI = true;
    }
    private void OpsitionAfterCloseSetting()
    {
        BattleFightManager.Inst.isOnSetFightUI = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (coloneObj != null && Input.touchCount > 0)
        {
			
			if(Input.touchCount==1)
			{
				coloneObj.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.touches[0].position);
				CheckLeftOrRight();
			}
			else if(cueSecletedObj!=null)
			{
    	        if (Input.GetTouch(1).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					
					Vector2 nP1 = Input.GetTouch(0).position;
					Vector2 nP2 = Input.GetTouch(1).position;

					// Each moved frame compares the finger spread against the positions from the
					// previous moved frame and steps distance by 0.02, clamped to 0.5..2.
					if(isEnlarge(oldPosition1,oldPosition2,nP1,nP2))
					{
						distance += 0.02f;
						if(distance>2)
						{
							distance =2;
						}
					}
					else
					{
						distance -= 0.02f;
						if(distance<0.5f)
						{
							distance =0.5f;
						}
					}
					oldPosition1 = nP1;
					oldPosition2 = nP2;
				}
			}
        }
		
		// In the Windows editor the copy follows the mouse and takes the current scale directly.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(coloneObj !=null)
			{
				coloneObj.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
				coloneObj.transform.localScale = new Vector3(distance,distance,distance);
				CheckLeftOrRight();
			}
		}

    }

	/// <summary>
	/// Keeps the joystick copy on the left half (x below 0) and the shoot copy on the right half (x
	/// above 0); subtracting x snaps a copy that crosses the centre line to x = 0. Expects
	/// coloneObj to be set.
	/// </summary>
	private void CheckLeftOrRight()
	{
		if(cueSecletedObj!=null)
		{
			if(cueSecletedObj.name == "joybg")
			{
				if(coloneObj.transform.localPosition.x>=0)
				{
					coloneObj.transform.localPosition -= new Vector3(coloneObj.transform.localPosition.x,0,0);
				}
			}
			else if (cueSecletedObj.name == "FightUiShootButton")
			{
				if(coloneObj.transform.localPosition.x<=0)
				{
					coloneObj.transform.localPosition -= new Vector3(coloneObj.transform.localPosition.x,0,0);
				}
			}
		}
		
	}
	private Vector2 oldPosition1;
	private Vector2 oldPosition2;
	
	 void LateUpdate()
    {
        if (cueSecletedObj != null)
        {
            // Moves 10% of the way to distance each frame; e.g. from 1 toward 2 the scale goes
            // 1.1, 1.19, 1.271.
            float a = Mathf.Lerp(cueSecletedObj.transform.localScale.x, distance,0.1f);
            cueSecletedObj.transform.localScale = new Vector3(a, a, a);
        }
    }

    private void OnDestroy()
    {
        OpsitionAfterCloseSetting();
    }
	/// <summary>
	/// Deactivates the objects listed for the current type; other types hide nothing.
	/// </summary>
	private void HideObjectByType()
	{
		if(_type == GameFightUiSettingType.FUI_PVE)
		{
		    int count = hideIbjForPve.Length;
		    while(--count>-1)
		    {
		        hideIbjForPve[count].SetActive(false);
		    }
		}
		else if(_type == GameFightUiSettingType.FUI_PVP)
		{
		    int count = hideIbjForPvp.Length;
		    while(--count>-1)
		    {
		        hideIbjForPvp[count].SetActive(false);
		    }
		}

	}
	private 	static Dictionary<string,int> yy;
	private  static Dictionary<string,int> yz;
	
	private void OnPressButton(GameObject go,bool state)
	{
		if(state)
		{
			if(coloneObj!=null)
			{
				Destroy(coloneObj);
			}
			cueSecletedObj = go;
			// Starting distance from the pressed control's own scale keeps LateUpdate from jumping
			// it to a stale size.
			distance = go.transform.localScale.x;
			coloneObj = (GameObject)Instantiate(go);
			// The copy starts far off to the side at local x 1400 until Update moves it under the
			// pointer.
			coloneObj.transform.localPosition =new Vector3(1400,0,0);
		}
		else
		{
			if(coloneObj!=null)
			{
				// The real control is only moved here, so a drag has no effect on it until the
				// press ends.
				go.transform.position = coloneObj.transform.position;
				Destroy(coloneObj);
			}
		}
	}
	
#region 初始化窗口布局

	/// <summary>
	/// Places each known control at fixed offsets from the screen edges via SetButtonPosition;
	/// names not listed are left where they are.
	/// </summary>
	private void InitButtonPositionDefult(GameObject go)
	{
		switch(go.name)
		{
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
			SetButtonPosition(go,-169,false,-390,true);
			break;
		case "FixingBomb":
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
		default:
			break;
		}
	}
	
	/// <summary>
	/// Reads keys built as type name + object name + "_X", "_Y" or "_Scale"; the position is
	/// restored only when both X and Y exist, and a saved scale is applied to all three axes.
	/// </summary>
	protected void InitButtonPosition(GameObject go)
	{
		string vXName = string.Empty;
		string vYName = string.Empty;
		string vScale = string.Empty;
		
		vXName =  _type.ToString() + go.name + "_X";
		vYName =  _type.ToString() + go.name + "_Y";
		vScale =  _type.ToString() + go.name + "_Scale";
		
		if(PlayerPrefs.HasKey(vXName) && PlayerPrefs.HasKey(vYName))
		{
			go.transform.localPosition = new Vector3(PlayerPrefs.GetInt(vXName),PlayerPrefs.GetInt(vYName),0);
		}
		
		if(PlayerPrefs.HasKey(vScale))
		{
			go.transform.localScale = new Vector3(PlayerPrefs.GetFloat(vScale),PlayerPrefs.GetFloat(vScale),PlayerPrefs.GetFloat(vScale));
		}
	}
	/// <summary>
	/// vX is measured from the left edge when isLeft, else from the right; vY from the top when
	/// isTop, else from the bottom. E.g. joybg (194, left, 194, bottom) with width 1137 and height
	/// 640 lands at x = -568 + 194 = -374, y = -320 + 194 = -126. Scale is reset to 1.
	/// </summary>
	private void SetButtonPosition(GameObject go,int vX,bool isLeft,int vY,bool isTop)
	{
		if(isLeft)
		{	
			vX = -manualWidth/2 +vX;
		}
		else
		{
			vX = manualWidth/2 +vX;
		}
		
		if(isTop)
		{
			vY = manualHeight/2+vY;
		}
		else
		{
			vY = -manualHeight/2+vY;
		}
		
		go.transform.localPosition = new Vector3(vX,vY,0);
		go.transform.localScale = new Vector3(1,1,1);
	}
	/// <summary>
	/// Stores each control's position, truncated to int, and its x scale under the current type's
	/// keys and again under both the PVE and PVP keys, so both layouts receive the same values.
	/// </summary>
	private void SaveGameobjectPosition()
	{
		
		int count = gameobjectsForSetting.Length;
		string vXName = string.Empty;
		string vYName = string.Empty;
		string vScale = string.Empty;
		while(--count>-1)
		{
			vXName = _type.ToString() + gameobjectsForSetting[count].name + "_X";
			vYName = _type.ToString() + gameobjectsForSetting[count].name + "_Y";
			vScale = _type.ToString() + gameobjectsForSetting[count].name + "_Scale";
			
			PlayerPrefs.SetInt(vXName,(int)gameobjectsForSetting[count].transform.localPosition.x);
			PlayerPrefs.SetInt(vYName,(int)gameobjectsForSetting[count].transform.localPosition.y);
			PlayerPrefs.SetFloat(vScale,gameobjectsForSetting[count].transform.localScale.x);
			
			
			vXName = GameFightUiSettingType.FUI_PVE.ToString() + gameobjectsForSetting[count].name + "_X";
			vYName = GameFightUiSettingType.FUI_PVE.ToString() + gameobjectsForSetting[count].name + "_Y";
			vScale = GameFightUiSettingType.FUI_PVE.ToString() + gameobjectsForSetting[count].name + "_Scale";
			
			PlayerPrefs.SetInt(vXName,(int)gameobjectsForSetting[count].transform.localPosition.x);
			PlayerPrefs.SetInt(vYName,(int)gameobjectsForSetting[count].transform.localPosition.y);
			PlayerPrefs.SetFloat(vScale,gameobjectsForSetting[count].transform.localScale.x);
			
			
			vXName =  GameFightUiSettingType.FUI_PVP.ToString() + gameobjectsForSetting[count].name + "_X";
			vYName =  GameFightUiSettingType.FUI_PVP.ToString() + gameobjectsForSetting[count].name + "_Y";
			vScale = GameFightUiSettingType.FUI_PVP.ToString() + gameobjectsForSetting[count].name + "_Scale";
			
			PlayerPrefs.SetInt(vXName,(int)gameobjectsForSetting[count].transform.localPosition.x);
			PlayerPrefs.SetInt(vYName,(int)gameobjectsForSetting[count].transform.localPosition.y);
			PlayerPrefs.SetFloat(vScale,gameobjectsForSetting[count].transform.localScale.x);
			
		}
	}
	
	private void SetPosition()
	{
		
		int i=gameobjectsForSetting.Length;
		while(--i>-1)
		{
			InitButtonPositionDefult(gameobjectsForSetting[i]);
		}
		i = gameobjectsForSetting.Length;
		while(--i>-1)
		{
			InitButtonPosition(gameobjectsForSetting[i]);
		}
    }
	
#endregion

#region 保存
	public void ClickButton(GameObject go)
	{
		bool ifClose = false;
		bool ifClear = false;
		switch(go.name)
		{
		case "SaveButton":
			SaveGameobjectPosition();
			ifClose = true;
			break;	
		// Restores default positions and deletes the saved X/Y and scale for the current type. The layout
		// screen stays open.
		case "DefultButton":
			int count = gameobjectsForSetting.Length;
			while(--count>-1)
			{
				InitButtonPositionDefult(gameobjectsForSetting[count]);
			}
			distance = 1;
			ifClear = true;
			break;	
		case "ExitButton":
			ifClose = true;
			break;
		default:
			break;
		}
		
		if(ifClear)
		{
			// Clear removes only the current type's keys, so the other type keeps what
			// SaveGameobjectPosition last wrote.
			Clear();
		}
		if(ifClose)
		{
			// Expects an object tagged FightUI with a GameFightUiCommonCtrl; if none is found,
			// GetComponent on the null result throws before this object is destroyed.
			GameObject obj =  GameObject.FindWithTag("FightUI");
			GameFightUiCommonCtrl gameobj = obj.GetComponent<GameFightUiCommonCtrl>();
			gameobj.closeFUISetting();
			Destroy(this.gameObject);
			
		}
	}
	
	private void Clear()
	{
		int count = gameobjectsForSetting.Length;
		while(--count>-1)
		{
			PlayerPrefs.DeleteKey(_type.ToString() + gameobjectsForSetting[count].name + "_X");
			PlayerPrefs.DeleteKey(_type.ToString() + gameobjectsForSetting[count].name + "_Y");
			PlayerPrefs.DeleteKey(_type.ToString() + gameobjectsForSetting[count].name + "_Scale");
		}
	}
	
	
#endregion
	
	/// <summary>
	/// Compares the distance between the old touch pair with that of the new pair; true means the
	/// fingers spread apart.
	/// </summary>
	private bool isEnlarge(Vector2 oP1,Vector2 oP2,Vector2 nP1,Vector2 nP2)
	{
		float distance1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
	    float distance2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
	    if(distance1 < distance2)
		{
			return true;//方法说明当然应该是返回 true 为放大，返回false 为缩小。
		}
		return false;
	}
}
