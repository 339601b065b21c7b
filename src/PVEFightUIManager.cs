/*
 * Shows a PVE fight's name and time and the first-aid and RPG prop buttons. Setters store the
 * strings, write any assigned labels and raise isRefresh, and Update rewrites both labels on the
 * next frame before clearing the flag. Start finds the GameFightUiManager on the object tagged
 * Network, and UsePveProp passes prop ids to it.
 */
using UnityEngine;

public class PVEFightUIManager:BaseWin
{
	public 	UILabel PveNameLabel;
	public 	UILabel PveTimeLabel;
	
	public PvePropUseManager FirstAidKit;
	public PvePropUseManager RpgKit;
	
	private GameObject PveTotkeBgSprite;
	
	private GameFightUiManager uiManager;
	
	private string _pveName = string.Empty;
	private string _pveTime = string.Empty;
	
	private bool isRefresh = true;
	
	/// <summary>
	/// Cleared by SetisShowProps; while false, SetPvePropShow ignores any data for that kit.
	/// </summary>
	private bool isShowPropsRpgKit = true;
	private bool isShowPropsFirstAidKit = true;
	
	// Use this for initialization
	void Start () 
	{
		uiManager = GameObject.FindWithTag("Network").GetComponent<GameFightUiManager>() ;
		SetPveNameLabel(_pveName);
		SetPveTimeLabel(_pveTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isRefresh)
		{
			SetPveNameLabel(_pveName);
			SetPveTimeLabel(_pveTime);
			isRefresh = false;
		}
	}
	public void SetPveNameLabel(string vName)
	{
		// A non-empty name shows the background sprite; an empty one leaves the sprite as it was
		// rather than hiding it.
		if(vName != string.Empty)
		{
			SetPveTotkeBgSprite(true);
		}
		
		_pveName = vName;
		if(PveNameLabel != null)
		{
			PveNameLabel.text = vName;
		}
		isRefresh = true;
	}
	
	public void SetPveTotkeBgSprite(bool vIsShow)
	{
		if(PveTotkeBgSprite == null)
		{
			// Found by child name on first use and cached for later calls.
			PveTotkeBgSprite = getGameObjForEvent(m_selfTransform,"PveTotkeBgSprite");
		}
		
		PveTotkeBgSprite.SetActive(vIsShow);
	}
	
	public void SetPveTimeLabel(string vTime)
	{
		_pveTime = vTime;
		if(PveTimeLabel != null)
		{
			PveTimeLabel.text = vTime;
		}
		isRefresh = true;
	}
	
	void OnDestroy()
	{
	}
	
	private void UsePveProp(int vId)
	{
		// Null until Start has found the manager, so calls made before then do nothing.
		if(uiManager != null)
		{
			uiManager.UsePvePropById(vId);
		}
	}
	
	public void SetPvePropShow(PvePropUseDataType vType, PvePropUseData vData)
	{
		if(vType == PvePropUseDataType.FirstAid)
		{
			if(FirstAidKit != null)
			{
				if(isShowPropsFirstAidKit)
				{
					if(!FirstAidKit.gameObject.activeSelf)
					{
						FirstAidKit.gameObject.SetActive(true);
					}
					
					FirstAidKit.Refresh(vData);
					// A count of zero or less shows the kit's DarkSprite child; any positive count
					// hides it.
					if(vData.num <= 0)
					{
						getGameObjForEvent(FirstAidKit.transform,"DarkSprite").SetActive(true);
					}
					else
					{
						getGameObjForEvent(FirstAidKit.transform,"DarkSprite").SetActive(false);
					}
				}
				
			}
		}
		else if(vType == PvePropUseDataType.RPG)
		{
			if(RpgKit != null)
			{
				if(isShowPropsRpgKit)
				{
					if(!RpgKit.gameObject.activeSelf)
					{
						RpgKit.gameObject.SetActive(true);
					}
					RpgKit.Refresh(vData);
					if(vData.num <= 0)
					{
						getGameObjForEvent(RpgKit.transform,"DarkSprite").SetActive(true);
					}
					else
					{
						getGameObjForEvent(RpgKit.transform,"DarkSprite").SetActive(false);
					}
				}				
			}
		}
		
		
	}
	
	public void SetisShowProps(bool vIsShow, int vType)
	{
		// Type 1 selects the RPG kit; every other value selects the first-aid kit.
		if(vType == 1)
		{
			isShowPropsRpgKit = vIsShow;
			RpgKit.gameObject.SetActive(isShowPropsRpgKit);
		}
		else
		{
			isShowPropsFirstAidKit = vIsShow;
			FirstAidKit.gameObject.SetActive(isShowPropsFirstAidKit);
		}
	}
}
