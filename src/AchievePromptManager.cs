/*
 * On start, reads a mission id from the first param of its prompt data, looks up that mission in
 * config and shows its title and icon; an unknown id leaves the prompt unchanged.
 */
using UnityEngine;
public class AchievePromptManager : BaseWin
{
	public PromptElem _data;

	// Use this for initialization
	void Start ()
	{
		if (null != _data)
		{
			int vId = (int)_data.param [0];
			Mission mission = XmlsManager.Inst.mission.getDataById (vId);
			if (null == mission)
			{
				return;
			}
			updateLabelShow (m_selfTransform, "NameLabel", mission.title);
			updateSpriteImage (m_selfTransform, "IconSprite", mission.picturename, false, UITools.UpdateAtlas(mission.picturename));
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
