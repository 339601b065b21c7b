/*
 * Turns announcement XML into AnnouncementData records and keeps them in a dictionary keyed by
 * group id. Each record reads its optional child elements in its own constructor.
 * AnnouncementXToData's dataToMyClass override builds one record per node it is given and stores
 * it under groupId, so a later announcement with the same group id replaces an earlier one.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

// 公告活动数据
public class AnnouncementData
{
    private XmlNode _xml;
    //活动分组
    private int _groupid;
    //活动标题
    private string _activityName;
    //图片名称
    private string _picturename;
    //图片地址
    private string _picurl;
    //按钮名称
    private string _button;
    //按钮url
    private string _buttonurl;
    //描述
    private string _des;


    /// <summary>
    /// A null node leaves every field at its default, which is 0 for the group id and null for the
    /// strings. Each element is read only if present, and groupid text that is not an integer makes
    /// int.Parse throw FormatException.
    /// </summary>
    public AnnouncementData(XmlNode vXml= null)
    {
        if (vXml == null) return;
        _xml = vXml;

        if (_xml.SelectSingleNode("groupid") != null) _groupid = int.Parse(_xml.SelectSingleNode("groupid").InnerText);
        if (_xml.SelectSingleNode("activityname") != null) _activityName = _xml.SelectSingleNode("activityname").InnerText;
        if (_xml.SelectSingleNode("picturename") != null) _picturename = _xml.SelectSingleNode("picturename").InnerText;
        if (_xml.SelectSingleNode("picurl") != null) _picurl = _xml.SelectSingleNode("picurl").InnerText;
        if (_xml.SelectSingleNode("button") != null) _button = _xml.SelectSingleNode("button").InnerText;
        if (_xml.SelectSingleNode("buttonurl") != null) _buttonurl = _xml.SelectSingleNode("buttonurl").InnerText;
        if (_xml.SelectSingleNode("des") != null) _des = _xml.SelectSingleNode("des").InnerText;
    }

    public int groupId { get { return _groupid; } }
    public string activityName { get { return _activityName; } }
    public string picturename { get { return _picturename; } }
    public string picurl { get { return _picurl; } }
    public string buttonName { get { return _button; } }
    public string buttonUrl { get { return _buttonurl; } }
    public string des { get { return _des; } }

}

public class AnnouncementXToData : DataBasicXml
{
    private Dictionary<int, AnnouncementData> _list;

    public AnnouncementXToData()
    {
        _list = new Dictionary<int, AnnouncementData>();
        GetXmlFromPath("announcement");
    }

    public Dictionary<int, AnnouncementData> list { get { return _list; } }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        AnnouncementData temp = new AnnouncementData(childxml);
        // This uses indexer assignment, not Add, so a repeated group id overwrites the earlier
        // record instead of throwing. A node without groupid is stored under key 0.
        _list[temp.groupId] = temp;
    }

    //通过针对ID就可以调数据
    public AnnouncementData getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }

}
