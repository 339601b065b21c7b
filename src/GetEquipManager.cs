/*
 * Popup that shows a newly obtained weapon or accessory. Start wires a click on the popup to hide
 * it and hides it at once, so the popup stays hidden until ShowGetEquip fills it in and
 * reactivates it. The item's name, a fixed cost text, its image and a type icon are looked up by
 * the stored id.
 */
using UnityEngine;

public class GetEquipManager : BaseWin {

	int _id;
	// Use this for initialization
	void Start () {
		Transform selfTransform = m_selfTransform;
		UIEventListener.Get(selfTransform.gameObject).onClick = OnClickThis;
		OnClickThis(selfTransform.gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The id must be stored before checkType, because the show methods read it. The "Sprite" child
	/// is visible only for items that were bought.
	/// </summary>
	private void ShowGetEquip(GetEquipData vData)
	{
		this._id = vData.id;
		this.checkType(vData.type);
		this.checkWay(vData.getWay);
		m_selfTransform.gameObject.SetActive(true);
	}

	void checkType(ShowGetEquipType vType)
	{
		// Types other than weapons and accessories leave the previous contents in place.
		switch(vType)
		{
		case ShowGetEquipType.Weapons:
			ShowGetWeapons();
			break;
		case ShowGetEquipType.Accessories:
			ShowGetAccessories();
			break;
		}
	}

	void checkWay(GetWayType vWay)
	{
		switch(vWay)
		{
		case GetWayType.Buy:
			getGameObjForEvent(m_selfTransform, "Sprite").SetActive(true);
			break;
		default:
			getGameObjForEvent(m_selfTransform, "Sprite").SetActive(false);
			break;
		}

	}

	void ShowGetWeapons()
	{
        DataItemForEquip vData = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(this._id);
		// When no data exists for the id, nothing is updated and the old labels remain.
		if(vData != null)
		{
			updateLabelShow(m_selfTransform,"NameLabel",vData.baseItemData.name);
			updateLabelShow(m_selfTransform,"CostLabel","Cost1000");
            // Weapon images add the quality to the image name: for example, image "rifle" with
            // quality 3 gives sprite "rifle_3". Accessories use the image name unchanged.
            string texname = vData.baseItemData.imageURL + "_" + vData.baseItemData.quality.ToString();
			updateSpriteImage(m_selfTransform, "EquipSprite",texname,false,UITools.UpdateAtlas(texname));
			updateSpriteImage(getGameObjForEvent(m_selfTransform,"NameLabel").transform,"TypeSprite","icon_submachine_gun",false,null);
		}
	}

	void ShowGetAccessories()
	{
        DataItemForEquip vData = GameProData.Inst().ItemsDataManager.GetCurClickFitData(this._id);
		if(vData != null)
		{
			updateLabelShow(m_selfTransform,"NameLabel",vData.baseItemData.name);
			updateLabelShow(m_selfTransform,"CostLabel","Cost1000");
			updateSpriteImage(m_selfTransform, "EquipSprite", vData.baseItemData.imageURL, false,UITools.UpdateAtlas(vData.baseItemData.imageURL));
			updateSpriteImage(getGameObjForEvent(m_selfTransform,"NameLabel").transform,"TypeSprite","icon_submachine_gun",false,null);
		}
		
	}
	#region 按钮事件

	private void OnClickThis(GameObject go)
	{

		m_selfTransform.gameObject.SetActive(false);
	}
	#endregion
}
