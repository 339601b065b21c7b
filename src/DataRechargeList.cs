/*
 * Keeps the catalogue of recharge offers, indexed both by id and by recharge type. It also tracks
 * which offer was last clicked. The constructor seeds it through onTestAddRecharge, so a new
 * instance always starts with five type-0 offers. addItem keeps the two dictionaries in step, and
 * getListWithType returns the shared per-type list, or null for an unknown type.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 充值管理类
/// </summary>
public class DataRechargeList
{
    // 当前点击的 充值 id
    int clickRechargeIndex = 0;

    // 数据列表
    Dictionary<int, DataRechargeAIP> _list = new Dictionary<int,DataRechargeAIP>();
    Dictionary<int, List<DataRechargeAIP>> listByType = new Dictionary<int, List<DataRechargeAIP>>();

    //当前的选择索引
    public int curChooseRechargeID = -1;

    // 构造函数
    public DataRechargeList()
    {
        onTestAddRecharge();
    }

    public int ClickRechargeIndex
    {
        get{ return clickRechargeIndex; }
    }

    // 设置点击的id
    public int GetChangeChooseID(int id)
    {
        // Swaps in the new id and returns the old one; with 2 stored, calling with 4 stores 4 and
        // returns 2.
        int ret = clickRechargeIndex;

        clickRechargeIndex = id;

        return ret;
    }

    // 获取list
    public List<DataRechargeAIP> getListWithType(int RechargeType)
    {
        if (listByType.ContainsKey(RechargeType))
        {
            return listByType[RechargeType];
        }
        return null;
    }

    /// <summary>
    /// 增加充值贩卖的项
    /// </summary>
    public void addItem(DataRechargeAIP item)
    {
        // Dictionary.Add throws on a repeated id, so each id can be added only once, and it is
        // rejected before the type list is touched.
        _list.Add(item.id, item);

        List<DataRechargeAIP> list = null;
        if (listByType.ContainsKey(item.RechargeType))
        {
            list = listByType[item.RechargeType];
        }

        // The first item of a recharge type creates that type's list, and later items append to it
        // in insertion order.
        if (list == null)
        {
            list = new List<DataRechargeAIP>();
        }

        list.Add(item);
        listByType[item.RechargeType] = list;
    }

    /// <summary>
    /// 临时增加数据
    /// </summary>
    public void onTestAddRecharge()
    {
        string[] urlImg = new string[] { "icon_pilegem1", "icon_pilegem2", "icon_pilegem3", "icon_pilegem4", "icon_pilegem5" };
        // The arrays match by position: i = 2 gives id 2, price 600, count 1800 and the third
        // image name.
        int[] count = new int[] { 200, 400, 600, 800, 999 };
        int[] goldcount = new int[] { 200, 600, 1800, 3600, 7200 };
        for (int i = 0; i < urlImg.Length; i++)
        {
            DataRechargeAIP da = new DataRechargeAIP();
            da.CntExchange = goldcount[i];
            da.PriceExchange = count[i];
            da.id = i;
            da.RechargeType = 0;
            da.urlImage = urlImg[i];


            addItem(da);
        }

    }
}
