/*
 * Reads the rankpoint table. qualifyingXToData keeps one qualifyingdata per row, keyed by id, and
 * turns a score into a tier name. qualifyingdata parses one XmlNode row, converting numeric
 * children with int.Parse and leaving absent ones at 0 or null.
 */
using System.Xml;
using System.Collections.Generic;
using Logic;

public class qualifyingXToData : DataBasicXml {


    #region field

    //数据列
    private Dictionary<int, qualifyingdata> _list;

    public Dictionary<int, qualifyingdata> list { get { return _list; } }

    #endregion


    #region Method

    /// <summary>
    /// 构造
    /// </summary>
    public qualifyingXToData()
    {
        _list = new Dictionary<int, qualifyingdata>();
        GetXmlFromPath("rankpoint");
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        qualifyingdata rankdata = new qualifyingdata(childxml);
        // Add throws if two rows share an id, and every row that lacks an id node gets id 0.
        _list.Add(rankdata.id, rankdata);
    }


    /// <summary>
    /// 根据基础模块Id取得对应基础模块数据
    /// </summary>
    /// <param name="vId"></param>
    /// <returns></returns>
    public qualifyingdata getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }


    /// <summary>
    /// 根据积分取得段位名称
    /// </summary>
    /// <param name="Score"></param>
    /// <returns></returns>
    public string getDataTitle(int Score)
    {
        qualifyingdata rankdata = null;

        foreach (KeyValuePair<int, qualifyingdata> sdr2 in _list)
        {
            rankdata = sdr2.Value;
            if (rankdata != null)
            {
                // Only an upper bound is checked: the first entry in dictionary enumeration order
                // whose point is at least the score wins. Example: with points 100 then 300, a
                // score of 150 skips the first and returns the second's name. A score above every
                // point gives an empty string.
                if (Score <= rankdata.point)
                {
                    return rankdata.name;
                }
            }
        }
        return string.Empty;
    }
    #endregion

}



/// <summary>
/// 排位积分数据
/// </summary>
public class qualifyingdata
{
    /// <summary>
    /// xmlNode
    /// </summary>
    private XmlNode _xml;

    /// <summary>
    /// ID
    /// </summary>
    private int _id;

    /// <summary>
    /// 名字
    /// </summary>
    private string _name;

    /// <summary>
    /// 图标
    /// </summary>
    private string _imageIcon;

    /// <summary>
    /// 需求积分
    /// </summary>
    private int _point;

    /// <summary>
    /// 击杀积分
    /// </summary>
    private int _Kpoint;

    /// <summary>
    ///物品列
    /// </summary>
    private int _itemId;

    /// <summary>
    ///数量
    /// </summary>
    private int _num;

    #region Method

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="vXml"></param>
    public qualifyingdata(XmlNode vXml = null)
    {
        // A null node leaves all ints at 0 and all strings at null.
        if (vXml == null)
        {
            return;
        }
        _xml = vXml;
        if (_xml.SelectSingleNode("id") != null)
        {
            // int.Parse throws a FormatException on non-numeric text, including an empty id
            // element, so one bad row stops this row's construction.
            _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        }

        if (_xml.SelectSingleNode("name") != null)
        {
            _name = _xml.SelectSingleNode("name").InnerText;
        }

        if (_xml.SelectSingleNode("picture") != null)
        {
            // The picture child is stored as imageIcon.
            _imageIcon = _xml.SelectSingleNode("picture").InnerText;
        }

        if (_xml.SelectSingleNode("point") != null)
        {
            // point is the score ceiling that getDataTitle tests against.
            _point = int.Parse(_xml.SelectSingleNode("point").InnerText);
        }

        if (_xml.SelectSingleNode("kpoint") != null)
        {
            // Read from the lowercase kpoint child into _Kpoint.
            _Kpoint = int.Parse(_xml.SelectSingleNode("kpoint").InnerText);
        }

        if (_xml.SelectSingleNode("itemid") != null)
        {
            _itemId = int.Parse(_xml.SelectSingleNode("itemid").InnerText);
        }

        if (_xml.SelectSingleNode("num") != null)
        {
            // num stays 0 when the node is absent.
            _num = int.Parse(_xml.SelectSingleNode("num").InnerText);
        }

    }

    #endregion

    #region Getter & Setter

    /// <summary>
    /// id
    /// </summary>
    public int id
    {
        // Read-only with no setters, so rows cannot change after parsing.
        get { return _id; }
    }

    /// <summary>
    /// 名字
    /// </summary>
    public string name
    {
        get { return _name; }
    }

    /// <summary>
    /// 图标
    /// </summary>
    public string imageIcon
    {
        get { return _imageIcon; }
    }
    /// <summary>
    /// 积分
    /// </summary>
    public int point
    {
        get { return _point; }
    }

    /// <summary>
    /// 击杀积分
    /// </summary>
    public int Kpoint
    {
        get { return _Kpoint; }
    }

    /// <summary>
    /// 物品
    /// </summary>
    public int itemId
    {
        get { return _itemId; }
    }

    /// <summary>
    /// 数量
    /// </summary>
    public int num
    {
        get { return _num; }
    }

    #endregion


}
