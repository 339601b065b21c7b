/*
 * Fills a completed-task cell with the name and icon of the task whose id is the GameObject's
 * name, read once at Start from the shared task manager; no task with that id means nothing is
 * drawn.
 */
using UnityEngine;

public class ComplateContentItemManager : BaseWin
{
	private int id;
	private DataTask _data;
	
	public StarObjectManager starManager;
	
	void Start ()
	{
		id = int.Parse(gameObject.name);
		
		_data = GameProData.Inst().taskManager.GetDataByID(id);
		
		if(_data != null)
		{
			updateLabelShow(m_selfTransform,"nameLabel",_data.name);
			updateSpriteImage(m_selfTransform,"iconSprite",_data.picurl,false);
		}
	}

	void Update ()
	{
	}
}
