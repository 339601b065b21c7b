/*
 * Builds the attribute rows of a UAV info panel. Init first resolves a container record, either
 * from a server equipment entry or directly from a config id, and then looks up that container's
 * UI stat record. It destroys the rows left by the previous call, formats ten "label|value"
 * strings and passes each one to SetUAVAttr, which instantiates a row in the PvE or PvP grid. The
 * rows are kept in attrList so that the next Init can remove them. The skill widgets are hidden
 * first and filled again only when the stat record has a second skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class UAVAttribute : MonoBehaviour
{
	public UIGrid PvpGrid;
	public UIGrid PveGrid;
	public GameObject AttrItemPrefabs;

	public UISprite skill1;
	public UILabel skilldes1;

	protected List<GameObject> attrList = new List<GameObject>();

	public void Init(int Id, ContrastPanelType type = ContrastPanelType.SHOPTYPE)
	{
		CSEquipData serverdata = null;
		Uavcontainer data = null;
		Uavui uavui = null;
		AttrItemPrefabs.SetActive(false);

		// In warehouse mode Id is a server equipment id: the config id comes from its vXmlId and
		// its gunLevel becomes the level. In every other mode Id is already a config id.
		if(type == ContrastPanelType.WAREHOUNSETYPE)
		{
			serverdata = ServerEquipData.Inst().GetCsEquipDataById(Id);
			if(serverdata != null)
			{
				data = XmlsManager.Inst.UavContainerData.GetDataByID(serverdata.vXmlId);
			}
		}
		else 
		{
			data = XmlsManager.Inst.UavContainerData.GetDataByID(Id);
		}

		if(data!= null)
		{
			uavui = XmlsManager.Inst.uavui.GetDataByID(data.uiid);
		}

		// Old rows are destroyed before the null check, so an unknown id leaves both grids empty.
		if(attrList.Count > 0)
		{
			for (int i = 0; i < attrList.Count; i++)
			{
				UnityEngine.Object.DestroyImmediate(attrList[i]);
			}
			attrList.Clear();
		} 

		if(uavui == null)
		{
			return;
		}

		const int length = 10;
		const int pveLength = 6;


		var lastLevel = serverdata == null?1:serverdata.gunLevel;


		string[] arrt = new string[length];
		// Level-scaled values are divided as integers, so fractions are dropped: a hurt value of
		// 157 is shown as 15. Range is divided by 100, and the clip count is shown unscaled.
		arrt[0] = string.Format("{0}|{1}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), GetPveAttr(lastLevel, uavui.hurt, uavui.hurtup) /10);
		arrt[1] = string.Format("{0}|{1}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), GetPveAttr(lastLevel, uavui.hp, uavui.hpup) /10);
		arrt[2] = string.Format("{0}|{1}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_RANGE), GetPveAttr(lastLevel, uavui.range, uavui.rangeup) /100);
		arrt[3] = string.Format("{0}|{1}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), GetPveAttr(lastLevel, uavui.maxclipnum , uavui.maxclipnumup));
		// The percent rows divide by 1000f and use the P format, so a stored 50 becomes 0.05,
		// shown as 5 percent with two decimals in the current culture's style.
		arrt[4] = string.Format("{0}|{1:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HPPLUS), GetPveAttr(lastLevel, uavui.hpplus, uavui.hpplusup) /1000f);
		arrt[5] = string.Format("{0}|{1:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURTPLUS), GetPveAttr(lastLevel, uavui.hurtplus, uavui.hurtplusup) / 1000f);
		// The PvP rows are not level-scaled. They divide the fixed config value by 10000 and add
		// an explicit sign, so 250 is shown as "+2.50 %"-style text.
		arrt[6] = string.Format("{0}|{1}{2:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPDAMAGE), "+", uavui.pvpdamage  / 10000f);
		arrt[7] = string.Format("{0}|{1}{2:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT), "-", uavui.pvpweight  / 10000f);
		arrt[8] = string.Format("{0}|{1}{2:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPFSPEED), "+", uavui.pvpfspeed  / 10000f);
		arrt[9] = string.Format("{0}|{1}{2:P}", LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPHP), "+", uavui.pvphp  / 10000f);


		for (int i = 0; i < length; i++)
		{
			GameObject item = null;

			// The first six rows (PvE) go to PveGrid and the last four (PvP) to PvpGrid.
			if(i < pveLength)
			{
				item = SetUAVAttr(PveGrid, AttrItemPrefabs, arrt[i]);
			}
			else 
			{
				item = SetUAVAttr(PvpGrid, AttrItemPrefabs, arrt[i]);
			}

			item.SetActive(true);
			attrList.Add(item);
		}


		if(skill1 != null)
		{
			skill1.gameObject.SetActive(false);
		}

		if(skilldes1 != null)
		{
			skilldes1.gameObject.SetActive(false);
		}

		// The record's skill2 is shown in the widget named skill1.
		if(skill1 != null && uavui.skill2 >0)
		{
			EquipTool.SetUAVSkill(uavui.skill2, skill1, skilldes1);
		}

	}

	int GetPveAttr(int lastLevel, int lastBase, int lastUp)
	{
		return UavTool.GetAttrValue(lastLevel, lastBase, lastUp);
	}

	/// <summary>
	/// The data string is split on '|': part 0 fills the Name label, part 1 fills curValue, and an
	/// optional part 2 fills nextValue. The prefab must have children with those names.
	/// </summary>
	public GameObject SetUAVAttr(UIGrid Parent, GameObject ItemPrefabs, string data)
	{
		string[] split = data.Split('|');
		
		GameObject go = UnityEngine.Object.Instantiate(ItemPrefabs) as GameObject;
		go.transform.SetParent(Parent.transform, false);
		Parent.GetComponent<UIGrid>().enabled = true;
		
		go.transform.Find("Name").GetComponent<UILabel>().text = split[0];
		go.transform.Find("curValue").GetComponent<UILabel>().text = split[1];
		if (split.Length > 2)
		{
			go.transform.Find("nextValue").GetComponent<UILabel>().text = split[2];
		}

		return go;
	}

}
