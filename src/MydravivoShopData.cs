/*
 * Wraps one shop row read from an XmlNode, copying the text of named child elements into string
 * fields that are read-only afterwards. No value is converted, so ids and counts stay as text for
 * callers to parse.
 */
using UnityEngine;
using System.Xml;
using Logic;

public class MydravivoShopData {

    #region Data fields

    /// <summary>
    /// xmlNode
    /// </summary>
    private XmlNode _xml;

    /// <summary>
    /// Id
    /// </summary>
    private string _sequenceid;

    /// <summary>
    /// 商店ID
    /// </summary>
    private string _shopid;

    /// <summary>
    /// 物品ID
    /// </summary>
    private string _itemid;

    /// <summary>
    /// 名字
    /// </summary>
    private string _name;

    /// <summary>
    /// 物品数量
    /// </summary>
    private string _combinum;

    /// <summary>
    /// 货币类型
    /// </summary>
    private string _buypay;


    /// <summary>
    /// 备注
    /// </summary>
    private string _mark;

    #endregion


    #region Property Methos
    #region Method

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="vXml"></param>
    public MydravivoShopData(XmlNode vXml = null)
    {
        // With no node every field stays null, which gives an empty row rather than an exception.
        if (vXml == null)
        {
            return;
        }
        _xml = vXml;
        // Each child is looked up by name with SelectSingleNode. A missing child leaves its field
        // null, and if a name repeats only the first match is taken.
        if (_xml.SelectSingleNode("sequenceid") != null)
        {
            _sequenceid = _xml.SelectSingleNode("sequenceid").InnerText;
        }

        if (_xml.SelectSingleNode("shopid") != null)
        {
            _shopid = _xml.SelectSingleNode("shopid").InnerText;
        }

        if (_xml.SelectSingleNode("itemid") != null)
        {
            _itemid = _xml.SelectSingleNode("itemid").InnerText;
        }

        if (_xml.SelectSingleNode("name") != null)
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }

        if (_xml.SelectSingleNode("combinum") != null)
        {
            // combinum is kept as raw text, so an empty element gives an empty string, not zero.
            _combinum = _xml.SelectSingleNode("combinum").InnerText;
        }

        if (_xml.SelectSingleNode("buypay") != null)
        {
            // buypay is stored unparsed; an absent node leaves it null.
            _buypay = _xml.SelectSingleNode("buypay").InnerText;
        }

        if (_xml.SelectSingleNode("mark") != null)
        {
            _mark = _xml.SelectSingleNode("mark").InnerText;
        }
    }

    #endregion


    #region Getter & Setter

    /// <summary>
    /// id
    /// </summary>
    public string sequenceid
    {
        // Getters only, so values are fixed once the constructor returns.
        get { return _sequenceid; }
    }
    /// <summary>
    /// 商店ID
    /// </summary>
    public string shopid
    {
        get { return _shopid; }
    }

    /// <summary>
    /// 物品ID
    /// </summary>
    public string itemid
    {
        get { return _itemid; }
    }

    /// <summary>
    /// 名字
    /// </summary>
    public string name
    {
        get { return _name; }
    }

    /// <summary>
    /// 物品数量
    /// </summary>
    public string combinum
    {
        get { return _combinum; }
    }

    /// <summary>
    /// 货币类型
    /// </summary>
    public string buypay
    {
        get { return _buypay; }
    }


    /// <summary>
    /// 备注
    ///</summary>
    public string mark
    {
        get { return _mark; }
    }

    #endregion


    #endregion
}
