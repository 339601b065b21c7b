/*
 * Represents one shop row read from an XmlNode. The constructor copies each known child element
 * into a field. sequenceid, shopid and presentprice are parsed to int, and the rest stay as raw
 * text, so price, count and limit values must be parsed by whoever reads them. Every value is
 * exposed through a read-only property.
 */
using UnityEngine;
using System.Xml;
using Logic;

public class shopData 
{
    #region Data fields
    /// <summary>
    /// 源xml
    /// </summary>
    private XmlNode _xml;
    /// <summary>
    /// Id
    /// </summary>
    private int _sequenceid;

    /// <summary>
    /// 商店Id
    /// </summary>
    private int _shopid;

    /// <summary>
    /// 物品Id
    /// </summary>
    private string _itemid;

    /// <summary>
    /// 数量
    /// </summary>
    private string _combinum;

    /// <summary>
    /// 货币类型
    /// </summary>
    private string _buypay;

    /// <summary>
    /// Raw payitemid text, left null when the row has no payitemid child.
    /// </summary>
    private string _payitemid;
   
    /// <summary>
    /// Raw text of the value child, null when absent.
    /// </summary>
    private string _value;

    /// <summary>
    /// 购买单价
    /// </summary>
    private string _buyprice;

    /// <summary>
    /// 赠送数量
    /// </summary>
    private int _presentprice;

    /// <summary>
    /// 限制类型
    /// </summary>
    private string _constrainttype;

    /// <summary>
    /// 限制数量
    /// </summary>
    private string _constraintvalue;

    /// <summary>
    /// 随时间限制
    /// </summary>
    private string _rate;

    /// <summary>
    /// 是否有时间限制
    /// </summary>
    private string _enabled;

    /// <summary>
    /// 备注
    /// </summary>
    private string _mark;
    #endregion


    #region Method
    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="vXml"></param>
    public shopData(XmlNode vXml = null)
    {
        // With no node, ints stay 0 and strings stay null.
        if (vXml == null)
        {
            return;
        }
        _xml = vXml;
        // Each child is fetched twice by name, once to test and once to read. SelectSingleNode
        // takes the first match if a name repeats.
        if (_xml.SelectSingleNode("sequenceid") != null)
        {
            // int.Parse throws a FormatException on empty or non-numeric text. A missing
            // sequenceid leaves 0, which shopXToData then uses as the dictionary key.
            _sequenceid = int.Parse(_xml.SelectSingleNode("sequenceid").InnerText);
        }

        if (_xml.SelectSingleNode("shopid") != null)
        {
            _shopid = int.Parse(_xml.SelectSingleNode("shopid").InnerText);
        }
        
        if (_xml.SelectSingleNode("itemid") != null)
        {
            // Kept as text; callers that need the number parse it themselves.
            _itemid = _xml.SelectSingleNode("itemid").InnerText;
        }

        if (_xml.SelectSingleNode("combinum") != null)
        {
            _combinum = _xml.SelectSingleNode("combinum").InnerText;
        }

        if (_xml.SelectSingleNode("buypay") != null)
        {
            // buypay stays text here. shopXToData.GetDataByType parses it and compares it with a
            // BuyType value, so for that call it must hold an integer.
            _buypay = _xml.SelectSingleNode("buypay").InnerText;
        }

        if (_xml.SelectSingleNode("payitemid") != null)
        {
            _payitemid = _xml.SelectSingleNode("payitemid").InnerText;
        }

        if (_xml.SelectSingleNode("value") != null)
        {
            _value = _xml.SelectSingleNode("value").InnerText;
        }
        
        if (_xml.SelectSingleNode("buyprice") != null)
        {
            // buyprice is raw text, so a price such as "10" cannot be used in arithmetic until it
            // is parsed.
            _buyprice = _xml.SelectSingleNode("buyprice").InnerText;
        }

        if (_xml.SelectSingleNode("presentprice") != null)
        {
            // presentprice is the one count parsed here, so a non-numeric value fails at load
            // rather than later.
            _presentprice = int.Parse(_xml.SelectSingleNode("presentprice").InnerText);
        }

        if (_xml.SelectSingleNode("constrainttype") != null)
        {
            _constrainttype = _xml.SelectSingleNode("constrainttype").InnerText;
        }

        if (_xml.SelectSingleNode("constraintvalue") != null)
        {
            _constraintvalue = _xml.SelectSingleNode("constraintvalue").InnerText;
        }
        
        if (_xml.SelectSingleNode("rate") != null)
        {
            _rate = _xml.SelectSingleNode("rate").InnerText;
        }

        if (_xml.SelectSingleNode("enabled") != null)
        {
            // Kept as text with no flag conversion, so "0" and "false" are both non-empty strings.
            _enabled = _xml.SelectSingleNode("enabled").InnerText;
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
    public int sequenceid
    {
        // Properties are getters only, so rows are fixed after construction.
        get { return _sequenceid; }
    }

    /// <summary>
    /// 商店Id
    /// </summary>
    public int shopid
    {
        get { return _shopid; }
    }
    /// <summary>
    /// 物品Id
    /// </summary>
    public string itemid
    {
        get { return _itemid; }
    }
    /// <summary>
    /// 数量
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

    public string payitemid
    {
        get { return _payitemid; }
    }

    public string value
    {
        get { return _value; }
    }

    /// <summary>
    /// 购买单价
    /// </summary>
    public string buyprice
    {
        get { return _buyprice; }
    }
    
    /// <summary>
    /// 赠送数量
    /// </summary>
    public int Presentprice
    {
        // This property is capitalised as Presentprice, unlike the lowercase names around it.
        get { return _presentprice; }
    }

    /// <summary>
    /// 限制类型
    /// </summary>
    public string constrainttype
    {
        get { return _constrainttype; }
    }
    
    /// <summary>
    /// 限制数量
    /// </summary>
    public string constraintvalue
    {
        get { return _constraintvalue; }
    }
    
    /// <summary>
    /// 随时间限制
    /// </summary>
    public string rate
    {
        get { return _rate; }
    }
    /// <summary>
    /// 是否有时间限制
    /// </summary>
    public string enabled
    {
        get { return _enabled; }
    }
    

    /// <summary>
    /// 备注
    ///</summary>
    public string mark
    {
        get { return _mark; }
    }
    #endregion

}
