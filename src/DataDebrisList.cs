/*
 * Keeps the player's equipment and fragments by id, plus sorted id buckets for showing them as
 * lists. Each bucket key is "quality_subclass", taken from curItemData.sarType and equipType, and
 * each bucket holds ids in ascending order. The add methods store the item first and then insert
 * its id into its bucket. The Get list methods join buckets from quality 5 down to 0, and by type
 * within each quality. Removals also append an UpdataItem to updateItemList with isRemove set, and
 * a click id can be stored with GetChangeChooseID.
 */
using System;
using System.Collections.Generic;

public class DataDebrisList {
    protected Dictionary<int, DataEquipItem> equipDataList;
    protected Dictionary<int,DataEquipItem> FragmentList;
    //排序列表
    protected Dictionary<string, List<int>> sortListForTotal;
    /// <summary>
    /// Same "quality_subclass" buckets as sortListForTotal, but for FragmentList.
    /// </summary>
    protected Dictionary<string, List<int>> sortListForFragmentTotal;
    
	protected int clickEquipId;// 当前点击的equip的id
    //用于刷新列表数据 
    public bool isUpdate;
    /// <summary>
    /// Each removal appends an entry with isRemove set to true.
    /// </summary>
    public List<UpdataItem> updateItemList ;

    protected int maxShowItemCount = 200;
    protected int maxEquipType = 11;
    protected int maxStarType = 5;

    // 表中最大
    protected int maxSaveCount = 8;

    public DataDebrisList()
    {
        // Replaces the field's starting value of 8, so a new list holds 30.
        this.maxSaveCount = 30;
        this.equipDataList = new Dictionary<int, DataEquipItem>();
        this.FragmentList = new Dictionary<int, DataEquipItem>();
        this.sortListForTotal = new Dictionary<string, List<int>>();
        this.sortListForFragmentTotal = new Dictionary<string, List<int>>();
        this.updateItemList = new List<UpdataItem>();
    }

	/// <summary>
	/// Adds the or refresh equip.
	/// </summary>
	/// <param name="vEquip">V equip.</param>
    public void AddOrRefreshEquip(DataEquipItem vEquip)
    {
        //这里给list加入物品,并对这些进行排序sortList,牵涉到同种类型的物品的排序规则
        equipDataList[vEquip.id] = vEquip;
        // The dictionary entry is replaced before sorting, so the bucket key comes from the newest
        // data. The id is only added to that bucket, not taken out of any earlier one.
        this.SortGunForTotal(vEquip.id);
    }
	/// <summary>
	/// Adds the fragment.
	/// </summary>
	/// <param name="vEquip">V equip.</param>
    public void AddFragment(DataEquipItem vEquip)
    {//添加碎片
        // A repeated fragment id only raises the count on the stored object, and the passed object
        // is dropped. A new id is stored with HaveNumber set to 1.
        if (this.FragmentList.ContainsKey(vEquip.id))
        {
            FragmentList[vEquip.id].HaveNumber++;
        }
        else
        {
            FragmentList[vEquip.id] = vEquip;
            FragmentList[vEquip.id].HaveNumber = 1;
        }
        // Runs for repeats too, and the equality check in the sort keeps the id from being added
        // to the bucket twice.
        this.SortFragmentForTotal(vEquip.id);
    }
	
	/// <summary>
	/// Removes the equip item.
	/// </summary>
	/// <param name="equipId">Equip identifier.</param>
	public void RemoveEquipItem(int equipId)
	{
		DataEquipItem dei;
		// Unknown ids and null entries are ignored, and nothing is queued for them.
		if(!this.equipDataList.TryGetValue(equipId, out dei) || dei == null)
			return ;
		
		this.equipDataList.Remove(dei.id);
		List<int> equipIdList = null; //注意这里是赋值
		//删除List里相应的东西
		string key = dei.curItemData.sarType+"_"+dei.equipType;
		if(this.sortListForTotal.ContainsKey(key))
		{
			equipIdList = this.sortListForTotal[key];
		}
		
		equipIdList.Remove(equipId);
		this.sortListForTotal[key] = equipIdList;
		//加入刷新数据队列
		UpdataItem ut = new UpdataItem();
		ut.itemID = equipId;
		ut.isRemove = true;
		this.updateItemList.Add(ut);
	}
	
	/// <summary>
	/// Removes the equip item.
	/// </summary>
	/// <param name="_equipIdList">_equip identifier list.</param>
	public void RemoveEquipItem(int[] _equipIdList)
	{
		// Removes the ids one by one in array order, and each removal queues its own UpdataItem.
		for (int i = 0; i < _equipIdList.Length; i++) {
			this.RemoveEquipItem(_equipIdList[i]);
		}
	}


    /// <summary>
    /// Returns the previous click id and stores the new one.
    /// </summary>
    public int GetChangeChooseID(int id)
    {
        int temp = this.clickEquipId;
        this.clickEquipId = id;
        return temp;
    }
    public int GetCurClickEquipID
    {
        get
        {
            return this.clickEquipId;
        }
    }

	/// <summary>
	/// Gets the equip data by I.
	/// </summary>
	/// <returns>The equip data by I.</returns>
	/// <param name="id">Identifier.</param>
    public DataEquipItem GetEquipDataByID(int id)
    {
        // Returns null for an unknown id instead of throwing.
        if (this.equipDataList.ContainsKey(id))
        {
            return this.equipDataList[id];
        }
        return null;
    }
    public DataEquipItem GetFragmentByID(int id)
    {
        if (this.FragmentList.ContainsKey(id))
        {
            return this.FragmentList[id];
        }
        return null;
    }
    
    public DataEquipItem GetCurClickFragmentData()
    {
        if (this.FragmentList.ContainsKey(this.clickEquipId))
        {
            return this.FragmentList[this.clickEquipId];
        }
        return null;
    }
	
	/// <summary>
	/// Gets the current click equip data.
	/// </summary>
	/// <returns>The current click equip data.</returns>
	public DataEquipItem GetCurClickEquipData()
	{
		if (this.equipDataList.ContainsKey(this.clickEquipId))
		{
			return this.equipDataList[this.clickEquipId];
		}
		return null;
	}

	/// <summary>
	/// Gets the list for total.
	/// </summary>
	/// <returns>The list for total.</returns>
	public List<int> GetListForTotal()
    {
        List<int> tempEquipIDList = new List<int>();
        string key = String.Empty;
        // Goes from quality 5 down to 0, then type 0 to 10, then ascending id. For example,
        // buckets 5_3=[9], 2_0=[4,7] and 2_1=[1] give [9,4,7,1]. Buckets with a quality or type
        // outside these ranges are never returned.
        for (int i = maxStarType; i > -1 ; i--)
        {
			for ( int j = 0; j < maxEquipType; j++){
				key = i+"_"+j;
				if(!this.sortListForTotal.ContainsKey(key))
					continue;

				tempEquipIDList.AddRange(this.sortListForTotal[key]);
			}
        }
        return tempEquipIDList;
    }
    /// <summary>
    /// Same order as GetListForTotal, but taken from the fragment buckets.
    /// </summary>
    public List<int> GetFragmentForTotal()
    {
        List<int> tempEquipIDList = new List<int>();
        string key = String.Empty;
        for (int i = maxStarType; i > -1; i--)
        {
            for (int j = 0; j < maxEquipType; j++)
            {
                key = i + "_" + j;
                if (!this.sortListForFragmentTotal.ContainsKey(key))
                    continue;

                tempEquipIDList.AddRange(this.sortListForFragmentTotal[key]);
            }
        }
        return tempEquipIDList;
    }
	/// <summary>
	/// Gets the list for type.
	/// </summary>
	/// <returns>The list for type.</returns>
	/// <param name="equipType">Equip type.</param>
    public List<int> GetListForType(int equipType)
    {
        List<int> tempEquipIDList = new List<int>();
        string key = String.Empty;
        // Only one type, over qualities 5 down to 0, so higher quality comes first.
        for (int i = maxStarType; i > -1 ; i--)
        {
			key = i+"_"+equipType;
			if(!this.sortListForTotal.ContainsKey(key))
				continue;
			
			tempEquipIDList.AddRange(this.sortListForTotal[key]);
        }
        return tempEquipIDList;
    }
	/// <summary>
	/// Gets the gun list for type.
	/// </summary>
	/// <returns>The gun list for type.</returns>
	/// <param name="equipTypeIDList">Equip type I.</param>
    public List<int> GetGunListForType(int[] equipTypeIDList)
    {
		List<int> tempEquipIDList = new List<int>();
		string key = String.Empty;
		for (int i = maxStarType; i > -1 ; i--)
		{
			// Within each quality, types follow the order of the array. For example, [2,1] gives
			// 5_2, 5_1, 4_2, 4_1 and so on.
			for(int j = 0; j < equipTypeIDList.Length; j++)
			{
				key = i+"_"+equipTypeIDList[j];
				if(!this.sortListForTotal.ContainsKey(key))
					continue;
				
				tempEquipIDList.AddRange(this.sortListForTotal[key]);
			}
		}
		return tempEquipIDList;
    }

	/// <summary>
	/// Sorts the gun for total.
	/// </summary>
	/// <param name="_equipID">_equip I.</param>
    private void SortGunForTotal(int _equipID)
    {
		// The entry was just stored by AddOrRefreshEquip, so the indexer finds it.
		DataEquipItem vDataEquip = this.equipDataList[_equipID];
		if (vDataEquip == null){
			return;
		}
		//先放入对应类型的列表中
		List<int> sortList = null;
		// AddOrRefreshEquip calls this again for an id that already exists; an id already in its
		// bucket is not added again.
		string key = vDataEquip.curItemData.sarType+"_"+vDataEquip.equipType;//同种类型的武器
		if(this.sortListForTotal.ContainsKey(key))
		{
			sortList = this.sortListForTotal[key];
		}
		
		if(sortList == null)
		{
			sortList = new List<int>();
			sortList.Add(_equipID);
			this.sortListForTotal[key] = sortList;
			return;
		}
		// Larger than the last id, so it is appended without a scan. For example, adding 12 to
		// [3,7,9] gives [3,7,9,12].
		if(_equipID > sortList[sortList.Count - 1])
		{
			sortList.Add(_equipID);
			this.sortListForTotal[key] = sortList;
			return;
		}
		// Otherwise it is inserted before the first larger id. For example, adding 5 to [3,7,9]
		// gives [3,5,7,9], and adding 7 returns with no change.
		for(int i = 0; i < sortList.Count; i++)
		{
			if(_equipID == sortList[i])
				return;
			if(_equipID < sortList[i])
			{
				sortList.Insert(i, _equipID);
				this.sortListForTotal[key] = sortList;
				return;
			}
		}
    }
    /// <summary>
    /// Same ordered insert as SortGunForTotal, but for fragments.
    /// </summary>
    private void SortFragmentForTotal(int _FragmentID)
    {//相当于GRID排序 碎片
        DataEquipItem vDataEquip = this.FragmentList[_FragmentID];
        if (vDataEquip == null)
        {
            return;
        }
        //先放入对应类型的列表中
        List<int> sortList = new List<int>(); 
        string key = vDataEquip.curItemData.sarType + "_" + vDataEquip.equipType;//同种类型的武器
        
        if (this.sortListForFragmentTotal.ContainsKey(key))
        {
            sortList = this.sortListForFragmentTotal[key];
        }
        else//集合不存在
        {
            sortList.Add(_FragmentID);
            this.sortListForFragmentTotal[key] = sortList;
            return;
        }
        if (_FragmentID > sortList[sortList.Count - 1])
        {
            sortList.Add(_FragmentID);
            this.sortListForFragmentTotal[key] = sortList;
            return;
        }
        for (int i = 0; i < sortList.Count; i++)
        {
            if (_FragmentID == sortList[i])
                return;
            if (_FragmentID < sortList[i])
            {
                sortList.Insert(i, _FragmentID);
                this.sortListForFragmentTotal[key] = sortList;
                return;
            }
        }
    }
}
/// <summary>
/// One entry in updateItemList, giving the item id and whether it was removed.
/// </summary>
public class UpdataItem
{
    public int itemID;
    
    public bool isRemove;
}
