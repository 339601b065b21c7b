/*
 * Slides a strip of sort buttons sideways and records the chosen sort type. SortButton moves the
 * strip between x = Screen.width / 2 and that value minus MoveRange; Update animates the move at
 * MoveRange units per second. Numbered buttons set type and ask parent objects to RefreshView.
 * ReSetSortType snaps the strip back to the right stop, checks button 0 and sets type to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseEquipSortManager : BaseWin {

	public int type;
	private bool isMove;
	/// <summary>
	/// True means the next slide goes left, and each finished slide flips it.
	/// </summary>
	private bool isTo = true;
	/// <summary>
	/// Serves as both distance and speed, so each slide takes about one second.
	/// </summary>
	private float MoveRange = 163;
	private GameObject ButtonsGameObject;
	// Use this for initialization

	private static Dictionary<string,int> oj;

	void Start () {
		ButtonsGameObject = getGameObjForEvent(m_selfTransform,"ButtonsGameObject");
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/SortButton")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/0")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/2")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/3")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/4")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/5")).onClick = OnClickButton;
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"ButtonsGameObject/6")).onClick = OnClickButton;
	}

	// Update is called once per frame
	void Update () {
		if(isMove)
		{
			if(!isTo)
			{
				ButtonsGameObject.transform.localPosition = new Vector3(ButtonsGameObject.transform.localPosition.x + MoveRange * Time.deltaTime,0,0);
				// Screen.width / 2 is integer division. Example: a width of 1280 gives a right
				// stop of 640 and a left stop of 477.
				if(ButtonsGameObject.transform.localPosition.x >= Screen.width / 2)
				{
					ButtonsGameObject.transform.localPosition = new Vector3(Screen.width / 2,0,0);
					isMove = false;
					isTo = !isTo;
				}
			}
			else
			{
				ButtonsGameObject.transform.localPosition = new Vector3(ButtonsGameObject.transform.localPosition.x - MoveRange * Time.deltaTime,0,0);
				// The overshoot from the last frame is clamped to the exact stop.
				if(ButtonsGameObject.transform.localPosition.x <= Screen.width / 2 - MoveRange)
				{
					ButtonsGameObject.transform.localPosition = new Vector3(Screen.width / 2 - MoveRange,0,0);
					isMove = false;
					isTo = !isTo;
				}
			}
		}
	}
	#region//按键事件
	void OnClickButton(GameObject go){
		switch(go.name)
		{
			case "SortButton":
				// Clicks during a slide are ignored.
				if(!isMove)
				{
					isMove = true;
				}
				break;
			default:
				// The button name is parsed as the type; buttons 0 and 2 to 6 are wired.
				type = int.Parse(go.name);
				gameObject.SendMessageUpwards("RefreshView",SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	
	public void ReSetSortType(bool vIsShow)
	{
		isTo = true;
		isMove = false;
		ButtonsGameObject.transform.localPosition = new Vector3(Screen.width / 2,0,0);
		getGameObjForEvent(m_selfTransform,"ButtonsGameObject/0").GetComponent<UIToggle>().Set(true);
		type = 0;
	}
	#endregion//按键事件
}
