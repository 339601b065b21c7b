/*
 * Shows a detail panel for one static id: the name colored by quality, the icon at native size, a
 * skill-quality sprite for UAV skill materials only, and the item's description and source. Close
 * hides the panel and shows the UAV manager view again.
 */
using UnityEngine;

public class UIUAVDetails : MonoBehaviour
{
	[SerializeField]
	private UILabel Name;
    [SerializeField]
    private UISprite Icon;
	[SerializeField]
	private UISprite SkillQuality;
	[SerializeField]
	private UILabel Desc;
    [SerializeField]
    private UILabel Source;
	#region 方法

	public void Show(int id)
	{
		gameObject.SetActive(true);
		Refresh(id);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Refresh(int id)
	{
		Uibase baseData = new Uibase();
		EquipTool.GetUIBaseByID(id, ref baseData);
		// An unknown id leaves the panel active but still showing its previous content.
		if(baseData.id <= 0)
		{
			return;
		}
		Item itemData = XmlsManager.Inst.item.GetItemDataById(baseData.id);
        Name.text = UIHandle.GetWeaponQualityColor(baseData.quality, baseData.name);
        Icon.spriteName = baseData.spriteid;
        Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);
        Icon.MakePixelPerfect();
		// Set to empty for other types so an earlier skill sprite does not linger.
		string skillQuality = string.Empty;
		if (baseData.type == CUSTOMTYPE.UAVSKILLMATERIAL)
		{
			skillQuality = UITools.GetSpriteBySkill(baseData.quality);
		}
		SkillQuality.spriteName = skillQuality;
        Desc.text = itemData.description;
        Source.text = itemData.source;
	}

    public void Close()
    {

        Hide();
        WinUAV.Inst.Manager.Show();
      
    }
	#endregion
}
