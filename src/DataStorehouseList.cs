/*
 * Stores equipment items by id and, in parallel, grouped by equipSoft, and tracks the chosen item
 * through a name whose part after '_' is its id. getItemByID seeds a fixed set of items when the
 * store is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataStorehouseList
{
    private Dictionary<int, DataEquipItem> list = new Dictionary<int, DataEquipItem>();
    private Dictionary<int, List<DataEquipItem>> listByType = new Dictionary<int, List<DataEquipItem>>(); // 根据装备类型分类
    public string curChooseEquipName = string.Empty;                                                       // 当前选中装备的名称
    public int curChooseEquipID = -1;

    public string CurChooseEquipName
    {
        get { return curChooseEquipName; }
        set
        {
            curChooseEquipName = value; 
            if(curChooseEquipName == string.Empty)
            {
                curChooseEquipID = -1;
            }
            else
            {
                // The id is the second '_'-separated part: "gun_10501" gives 10501; a name without
                // '_', or with a non-numeric part there, throws.
                string[] strName = curChooseEquipName.Split('_');
                curChooseEquipID = Convert.ToInt32(strName[1]);
            }
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException when no item with curChooseEquipID is stored, including the -1
    /// of an empty name.
    /// </summary>
    public DataEquipItem curChooseEquipData
    {
         get { return list[curChooseEquipID]; }
    }

    public void addItem(DataEquipItem item)
    {
        if(item == null)
            return;
        // Dictionary.Add throws on a duplicate id before the type list is touched, so both
        // collections stay in step.
        list.Add(item.id, item);


        List<DataEquipItem> curTypeList = null;
        if(listByType.ContainsKey(item.equipSoft))
        {
            curTypeList = listByType[item.equipSoft];
        }
        if(curTypeList == null)
        {
            curTypeList = new List<DataEquipItem>();
        }
        curTypeList.Add(item);
        listByType[item.equipSoft] = curTypeList;

    }

    public void updateItem(int itemID)
    {
    }

    public DataEquipItem getItemByID(int id)
    {
        if(list.Count == 0)
        {
            onTestAddEquip();
        }
        if (list.ContainsKey(id))
        {
            return list[id];
        }

        return null;
    }

    public List<DataEquipItem> getListWithType(int equipType)
    {
        if (listByType.ContainsKey(equipType))
        {
            return listByType[equipType];
        }

        return null;
    }


    public void onTestAddEquip()
    {
        // Skipped once seven or more items exist; ids the weapon table cannot convert come back
        // null, and addItem ignores them.
        if(list.Count >= 7)     //测试逻辑，不影响实际
            return;
        int[] test ={10501, 10301, 10401, 10601, 10101, 10102 };
        for(int i = 0; i < test.Length; ++i)
        {
            DataEquipItem item = XmlsManager.Inst._weaponsData.getDataByIdToDataEquipItem(test[i]);
            addItem(item);
        }
    }
}
