/*
 * Shows a running task's title, description, progress and icon; the task is the one whose id is
 * the GameObject's name, taken from the shared task manager. A click on the child opsitionLabel
 * sends ClickRuningItem upwards with that task.
 */
using UnityEngine;

public class RuningContentItemManager : BaseWin
{
	public StarObjectManager _starManager;
	
	private int id;
	private DataTask _data;
	
	void Start ()
	{
		id = int.Parse(gameObject.name);
		
		_data = GameProData.Inst().taskManager.GetDataByID(id);
		
		RefreshView();
		
		UIEventListener.Get(getGameObjForEvent(m_selfTransform,"opsitionLabel")).onClick = OnClickButton;
	}
	
	
	
	private void RefreshView()
	{
		if(_data != null)
		{
			updateLabelShow(m_selfTransform,"titleLabel",_data.name);
			
			updateLabelShow(m_selfTransform,"msgLabel",_data.desc);

			// Produces text such as "progress 3/10" from curnumber and totlenumber.
			updateLabelShow(m_selfTransform,"progressLabel","progress "+_data.curnumber.ToString()+"/"+_data.totlenumber.ToString());
			
			updateSpriteImage(m_selfTransform,"iconSprite",_data.picurl,false);
		}
	}
	
	
	
	
	
	void Update ()
	{
	}
	
	private void OnClickButton(GameObject go)
	{
		if(go.name == "opsitionLabel")
		{	
			gameObject.SendMessageUpwards("ClickRuningItem",_data,SendMessageOptions.DontRequireReceiver);
		}
	}
}
