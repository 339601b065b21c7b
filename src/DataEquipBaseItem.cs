/*
 * Holds the data for one equipment item around a DataItemBase record, plus the item's id and stack
 * number. curItemData falls back to baseItemData until it is set, while the read-only properties
 * always read baseItemData. DataEquipBaseList indexes these items by id and by equipType, and
 * DataEquipItem adds the equipped state and fragment counts.
 */
using System.Collections.Generic;
using System;

//装备物品类型-------------------------------
public class DataEquipBaseItem
{//获取物品的基本数据
    /// <summary>
    /// 修改id
    /// </summary>
	public int id;
    /// <summary>
    /// 从dataItemBase阉割出来的数据类型
    /// </summary>
    private DataItemBase _curItemData;
	/// <summary>
	/// SetBaseItemData sets this, and it defaults to 0.
	/// </summary>
	public int number;//数量，叠加用

    public DataItemBase baseItemData = new DataItemBase();
    public DataEquipBaseItem(){
	}
	#region 改写baseItemData
    public DataItemBase curItemData
    {
        get
        {
            // The first read without an explicit value stores baseItemData here. After that,
            // replacing baseItemData doesn't change curItemData. Setting null brings the fallback
            // back.
            if(_curItemData==null){
                _curItemData = baseItemData;
            }
            return _curItemData;
        }
        set
        {
            _curItemData=value;
        }
    }

    public void SetBaseItemData(DataItemBase data,int number=0)
    {
        // Doesn't touch _curItemData, so a curItemData that was already read or set keeps its old
        // record.
        this.baseItemData = data;
        this.number = number;
    }
    #endregion
    /// <summary>
    /// 改写getid
    /// </summary>
    public int serverId{
        // Reads and writes the same value as id.
        get{
            return id;
        }
        set{
            id = value;
        }
    }

    #region ===DataItemBase 的属性===
    public int equipType
    {
        get
        {
            // Converts the subclass value to an int, which the sort buckets and listByType use as
            // the type key.
            return System.Convert.ToInt32(this.baseItemData.subclass);
        }
    }
    public int sarType
    {
        get{
            return this.baseItemData.quality;
        }
    }
    public int equipSoft
    {
        get{
            return this.baseItemData.weaponsoft;
        }
    }
    public string imageURL
    {
        get
        {
            return this.baseItemData.imageURL;
        }
    }

    public string icon
    {
        get
        {
            return this.baseItemData.icon;
        }
    }

    public bool isAim
	{
	    get
	    {
            // Any nonzero zoomin counts as true.
            if (baseItemData.zoomin == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
	    }
	}
	public int ClassType
	{
		get
		{
			return this.baseItemData.classType;
		}
	}

    public string spriteName
    {
        get
        {
            return this.baseItemData.spriteName;
        }
    }
    #endregion

}
//装备基本数据列表-----------------------------------------------
public class DataEquipBaseList
{
    private Dictionary<int,DataEquipBaseItem> list = new Dictionary<int, DataEquipBaseItem>();
    private Dictionary<int,List<DataEquipBaseItem>> listByType = new Dictionary<int, List<DataEquipBaseItem>>();
    public DataEquipBaseList()
    {   
    }
	/// <summary>
	/// Adds the item of a player .
	/// </summary>
	/// <param name="item">Item.</param>
    public void addBaseItem(DataEquipBaseItem item)
    {
        // Dictionary.Add throws on a duplicate id before listByType is touched, so a rejected item
        // is in neither index.
        list.Add(item.id, item);
		
        List<DataEquipBaseItem> changeItemList = null;
        // Items are grouped by equipType and kept in the order they were added.
        if(listByType.ContainsKey(item.equipType))
        {
            changeItemList = listByType[item.equipType];
        }

        if(changeItemList == null)
        {
            changeItemList = new List<DataEquipBaseItem>();
        }
		
        changeItemList.Add(item);
		
        listByType[item.equipType] = changeItemList; 
    }

	/// <summary>
	/// Gets the base item by I.
	/// </summary>
	/// <returns>The base item by I.</returns>
	/// <param name="id">Identifier.</param>
    public DataEquipBaseItem getBaseItemByID(int id)
    {
		
        // Uses the indexer, so an unknown id throws KeyNotFoundException.
        return list[id];
    }
	/// <summary>
	/// Gets the list with type.
	/// </summary>
	/// <returns>The list with type.</returns>
	/// <param name="equipType">Equip type.</param>
    public List<DataEquipBaseItem> getListWithType(int equipType)
    {
        // Returns the stored list itself, so changes the caller makes are seen by later calls. An
        // unknown type throws.
        return listByType[equipType];
    }
}
//具体的装备类型
public class DataEquipItem : DataEquipBaseItem
{
	public int equipState;//是否已装备
    /// <summary>
    /// DataDebrisList.AddFragment raises this by one for each repeated fragment id, starting from
    /// 1.
    /// </summary>
    public int HaveNumber;
    public int NeedNumber;

}
