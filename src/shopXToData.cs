/*
 * Holds the shop table as a dictionary of shopData keyed by sequenceid. It offers a lookup by id,
 * a copy of all rows as a list, and a filter by currency type that compares buypay with a BuyType
 * value.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Xml;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 商店数据
/// </summary>
public class shopXToData : DataBasicXml
{


    #region Data fields

    //数据列
    private Dictionary<int, shopData> _list;

    public Dictionary<int, shopData> list { get { return _list; } }
    #endregion

    #region Method

    /// <summary>
    /// 构造
    /// </summary>
    public shopXToData()
    {
        _list = new Dictionary<int, shopData>();
        GetXmlFromPath("shop");
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        shopData rankdata = new shopData(childxml);
        // Indexer assignment, so rows sharing a sequenceid replace one another and the last one
        // stays. Rows with no sequenceid all share key 0.
        _list[rankdata.sequenceid] = rankdata;
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public shopData getDataById(int vId)
    {
        // Returns null for an unknown sequenceid.
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }

    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public DataShop getDataByIdToDataEquipItem(int vId)
    {
        shopData rankdata = getDataById(vId);
        if (rankdata == null)
        {
            return null;
        }
        return new DataShop();
    }

    /// <summary>
    /// 将全部商店数据转为列表
    /// </summary>
    /// <returns></returns>
    public List<shopData> getDataByDicToList()
    {
        shopData rankdata = null;
        List<shopData> DataList = new List<shopData>();

        // Builds a fresh list on each call, so callers may change it without touching the
        // dictionary; the rows themselves are shared.
        foreach (KeyValuePair<int, shopData> sdr2 in list)
        {
            rankdata = sdr2.Value;
            DataList.Add(rankdata);
        }

        rankdata = null;
        return DataList;
    }


    /// <summary>
    /// 获取对应类型的Data数据
    /// </summary>
    /// <param name="type">商城类型</param>
    /// <returns></returns>
    public List<shopData> GetDataByType(BuyType type)
    {
        shopData rankdata = null;
        List<shopData> DataList = new List<shopData>();

        foreach (KeyValuePair<int, shopData> sdr2 in list)
        {
            rankdata = sdr2.Value;
            // buypay is parsed for each row on every call. A row whose buypay is missing (null) or
            // not an integer makes int.Parse throw, and the whole call fails. Example: a type
            // whose integer value is 2 keeps the rows whose buypay is "2".
            if (int.Parse(rankdata.buypay) == (int)type)
            {
                DataList.Add(rankdata);
            }
        }

        rankdata = null;
        return DataList;
    }


    public void GetLocalDic()
    {
        foreach (shopData rankdata in list.Values)
        {
            DataItemBase dib = null;
            int wpId = int.Parse(rankdata.itemid);
            WeaponType type = GameStaticData.GetWeaponType(wpId);
            if (dib != null && type != WeaponType.item)
            {
                continue;
            }
        }
    }
    #endregion

}
