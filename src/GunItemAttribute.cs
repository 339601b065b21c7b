/*
 * Displays an item picture, name and description plus two groups of five stat bars, PropertyA and
 * PropertyB. Start finds the children, fills objList and vobjList, and redraws every bar from
 * values already stored. changeItemShow and changeItemShowOrange store one index's value in
 * barValueList or vbarValueList. They then set that bar's progress from the stored label text
 * parsed as a float and copy the text to its LabelValue child. Values stored before Start are kept
 * and drawn once the lists exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class GunItemAttribute : BaseWin
{
	private GameObject _ItemSprite;
	private GameObject _ItemLabName;
	private GameObject _ItemDesLab;
	
	private GameObject _BarHurt;
	private GameObject _BarStabilize;
	private GameObject _BarAccurate;
	private GameObject _BarRange;
	private GameObject _BarWeight;
	private GameObject _Cartrige;
	private GameObject _Durability;

	public string itemSprite;
	public string itemName;
	public string itemLab;
	public int barValue;
	public string labelValue;
	private string _colorLabel = string.Empty;

	/// <summary>
	/// First-group bars, indexed 0 to 4 as hurt, accurate, stabilize, range, weight.
	/// </summary>
	public List<GameObject> objList;
	/// <summary>
	/// 第一的值
	/// </summary>
	public Dictionary<int,barClass> barValueList;

	private GameObject _vBarHurt;
	private GameObject _vBarStabilize;
	private GameObject _vBarAccurate;
	private GameObject _vBarRange;
	private GameObject _vBarWeight;
	public GameObject[] vList;

	public int vbarValue;

	/// <summary>
	/// Second-group bars in the same index order. getItemListOrange appends to this list without
	/// creating it, so it must already exist.
	/// </summary>
	public List<GameObject> vobjList;
	/// <summary>
	/// 第二个橙色的值
	/// </summary>
	public Dictionary<int,barClass> vbarValueList;
	// Use this for initialization
	void Start ()
	{
		m_selfTransform = transform;
		_ItemSprite = getGameObjForEvent (m_selfTransform, "itemSprite");
		_ItemLabName = getGameObjForEvent (m_selfTransform, "LabelName");
		_ItemDesLab = getGameObjForEvent (m_selfTransform, "Label");
		
		getItemList();
		getItemListOrange();
		// Reapplies the public picture, name and description fields now that the child objects are
		// found.
		setGunItemAttribute(this.itemSprite,this.itemName,this.itemLab);

		// These calls use the default barValue -1, which stores nothing, so they only redraw bars
		// from earlier values.
		for(int i=0;i<objList.Count;i++)
		{
			changeItemShow(i);		
		}
		for(int i=0;i<vobjList.Count;i++)
		{
			changeItemShowOrange(i);		
		}

	}

	private void getItemList ()
	{
		// A list that is already filled, e.g. from the inspector, is kept unchanged.
		if (objList != null && objList.Count > 0) {
			return;
		}
		objList = new List<GameObject> ();
		_BarHurt = getGameObjForEvent (m_selfTransform, "PropertyA/barHurt");
		_BarStabilize = getGameObjForEvent (m_selfTransform, "PropertyA/barStabilize");
		_BarAccurate = getGameObjForEvent (m_selfTransform, "PropertyA/barAccurate");
		_BarRange = getGameObjForEvent (m_selfTransform, "PropertyA/barRange");
		_BarWeight = getGameObjForEvent (m_selfTransform, "PropertyA/barWeight");
		// The add order makes index 1 accurate and index 2 stabilize, matching the order
		// EquipInfo.SetBarInfo writes.
		objList.Add (_BarHurt);
		objList.Add (_BarAccurate);
		objList.Add (_BarStabilize);
		objList.Add (_BarRange);
		objList.Add (_BarWeight);
	}

	private void getItemListOrange ()
	{
		_vBarHurt = getGameObjForEvent (m_selfTransform, "PropertyB/barHurt");
		_vBarStabilize = getGameObjForEvent (m_selfTransform, "PropertyB/barStabilize");
		_vBarAccurate = getGameObjForEvent (m_selfTransform, "PropertyB/barAccurate");
		_vBarRange = getGameObjForEvent (m_selfTransform, "PropertyB/barRange");
		_vBarWeight = getGameObjForEvent (m_selfTransform, "PropertyB/barWeight");
		// Unlike getItemList there is no early return, so each call appends five more entries.
		vobjList.Add (_vBarHurt);
		vobjList.Add (_vBarAccurate);
		vobjList.Add (_vBarStabilize);
		vobjList.Add (_vBarRange);
		vobjList.Add (_vBarWeight);	
	}

	public void setGunItemAttribute (string vItemSp, string vItemName, string vItemLab)
	{
		this.itemSprite = vItemSp;
		this.itemName = vItemName;	
		this.itemLab = vItemLab;
		if(_ItemSprite)
		{
			_ItemSprite.GetComponent<UISprite>().spriteName = vItemSp;
		}
		if(_ItemLabName)
		{
			_ItemLabName.GetComponent<UILabel>().text = vItemName;
		}
		if(_ItemDesLab)
		{
			_ItemDesLab.GetComponent<UILabel>().text = vItemLab;
		}
	}
	
	/// <summary>
	/// 获取集合的数量
	/// </summary>
	/// <returns>The list count.</returns>
	public int getListCount()
	{
		if(objList!=null && objList.Count > 0)
		{
			return objList.Count;
		}
		else
		{
			// Before any bars are collected, a fixed count of 12 is returned.
			return 12;
		}
	}
	
	/// <summary>
	/// 改变各项属性值第1个值
	/// </summary>
	/// <param name="vIndex">V index.</param>
	/// <param name="barValue">Bar value.</param>
	/// <param name="labelValue">Label value.</param>
	public void changeItemShow(int vIndex,int barValue=-1,string labelValue ="")
	{
		barClass _barClassobj = new barClass();
		_barClassobj.barValue = barValue;
		_barClassobj.labelValue = labelValue;
		// A barValue of -1 means redraw only; any other value replaces the entry for vIndex. The
		// fill comes from labelValue: "42" gives curProgress 42, and text that does not parse
		// gives 0.
		if(barValue != -1)
		{
			if(barValueList == null)
				barValueList = new Dictionary<int, barClass>();
			if(barValueList.ContainsKey(vIndex))
				barValueList[vIndex] = _barClassobj;
			else
				barValueList.Add(vIndex,_barClassobj);
		}
		if(objList == null || objList.Count <= 0)
			return ;
		ProgressBarManager barObj = objList[vIndex].transform.GetComponent<ProgressBarManager>();
		// The bar is set only when the dictionary holds more entries than vIndex, which matches
		// the keys when indexes are stored from 0 upward.
		if(barObj!=null && barValueList !=null && barValueList.Count >vIndex)
		{
			float barInit = 0f;
			float.TryParse(barValueList[vIndex].labelValue,out barInit);
			barObj.curProgress = barInit;
		}
		// Before any value is stored the dictionary is null, so the label is left as it is.
		if(barValueList == null)
				return ;
		updateLabelShow(objList[vIndex].transform,"LabelValue", barValueList[vIndex].labelValue);
	}
	
	
	
	/// <summary>
	/// 改变各项属性值第2个的值
	/// </summary>
	/// <param name="vIndex">V index.</param>
	/// <param name="barValue">Bar value.</param>
	/// <param name="labelValue">Label value.</param>
	public void changeItemShowOrange(int vIndex,int barValue = -1,string labelValue ="")
	{
		// Mirrors changeItemShow for the second group, using vobjList and vbarValueList.
		barClass _barClassobj = new barClass();
		_barClassobj.barValue = barValue;
		_barClassobj.labelValue = labelValue;
		if(barValue != -1)
		{
			if(vbarValueList == null)
				vbarValueList = new Dictionary<int, barClass>();
			if(vbarValueList.ContainsKey(vIndex))
				vbarValueList[vIndex] = _barClassobj;
			else
				vbarValueList.Add(vIndex,_barClassobj);
		}
		if(vobjList == null || vobjList.Count <= 0)
			return ;
		ProgressBarManager barObj = vobjList[vIndex].transform.GetComponent<ProgressBarManager>();
		if(barObj!=null && vbarValueList !=null && vbarValueList.Count >vIndex)
		{
			float barInit = 0f;
			float.TryParse(vbarValueList[vIndex].labelValue,out barInit);
			barObj.curProgress = barInit;
		}
		if(vbarValueList == null)
				return ;
		updateLabelShow(vobjList[vIndex].transform, "LabelValue", vbarValueList[vIndex].labelValue);
	}

	public void SetBarTozero (int i)
	{
			// Resets only a second-group bar; i must be a valid vobjList index whose object has a
			// ProgressBarManager.
			ProgressBarManager barObj = vobjList [i].transform.GetComponent<ProgressBarManager> ();
			barObj.setBarValue ();
	}

	public void SetBarToActive ()
	{
		
	}

}
