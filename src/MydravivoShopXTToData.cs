/*
 * Collects the secretshop table as a list of MydravivoShopData rows, one per XmlNode passed to
 * dataToMyClass, and finds a row by its sequenceid.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using System.Xml;
using Logic;

public class MydravivoShopXTToData:DataBasicXml {


    #region Data fields & Property

    //数据列
    private List<MydravivoShopData> _list;

    public List<MydravivoShopData> list { get { return _list; } }

    #endregion


    #region Method

    /// <summary>
    /// 构造
    /// </summary>
    public MydravivoShopXTToData()
    {
        _list = new List<MydravivoShopData>();
        GetXmlFromPath("secretshop");
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        MydravivoShopData node = new MydravivoShopData(childxml);
        // Rows go into a list, so repeated rows are all kept and none is rejected.
        _list.Add(node);
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public MydravivoShopData getDataByItemId(string vId)
    {
        MydravivoShopData rankdata;
        int i = _list.Count;
        // The match is on sequenceid, compared as strings. The backward scan returns the last
        // match, or null when there is none.
        while (--i > -1)
        {
            rankdata = _list[i];
            if (rankdata.sequenceid == vId)
            {
                return rankdata;
            }
        }
        return null;
    }
    #endregion

}
