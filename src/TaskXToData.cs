/*
 * Holds task definitions in two forms: TaskData reads its fields from one XML node, and
 * MissionXToData loads Mission rows and indexes them twice, by id and by type. MissionXToData
 * fills both dictionaries in each row handler, so getDataById and GetDictionaryData see the same
 * objects. Rows arrive either as parsed elements through OnParseElement or as nodes through
 * dataToMyClass.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

/// <summary>
/// Numeric fields are parsed with int.Parse, so any element that is present but whose text is not a
/// whole number throws FormatException from the constructor.
/// </summary>
public class TaskData
{
    private XmlNode _xml;

    private int _id;
    private int _groupId;

    private int client;

    private int _type;
    private int _behavior;

    private int _data1;
    private int _data2;
    private int _data3;

    /// <summary>
    /// String fields start out empty, so missing elements read as "" rather than null; url and
    /// coordinates have no initializer and stay null when their elements are absent.
    /// </summary>
    private string _ptitle = string.Empty;

    private int _star;

    private int _premission;

    private int _next;

    private int _trigger;

    private int _triggerdata;

    private int _repeat;

    private TaskRewardStruct _taskRewardStruct;

    private int wanted;

    private int show;

    private int conceal;

    private string _picturename = string.Empty;

    private string _title = string.Empty;

    private string _des = string.Empty;

    private string url;

    private string coordinates;

    public TaskData(XmlNode vXml = null)
    {
        // Without a node, every field keeps its default: 0 for numbers and empty for the
        // initialized strings.
        if (vXml == null)
            return;
        _xml = vXml;
        // Each element is looked up twice, once to test for it and once to read it; an absent
        // element leaves its field unchanged.
        if (_xml.SelectSingleNode("id") != null)
        {
            _id = int.Parse(_xml.SelectSingleNode("id").InnerText);
        }
        if(_xml.SelectSingleNode("type") != null)
        {
            _type = int.Parse(_xml.SelectSingleNode("type").InnerText);
        }
        // The XML element is named group, and its value fills GroupId.
        if (_xml.SelectSingleNode("group") != null)
        {
            _groupId = int.Parse(_xml.SelectSingleNode("group").InnerText);
        }

        if (_xml.SelectSingleNode("behavior") != null)
        {
            _behavior = int.Parse(_xml.SelectSingleNode("behavior").InnerText);
        }

        if (_xml.SelectSingleNode("data1") != null)
        {
            _data1 = int.Parse(_xml.SelectSingleNode("data1").InnerText);
        }
        if (_xml.SelectSingleNode("data2") != null)
        {
            _data2 = int.Parse(_xml.SelectSingleNode("data2").InnerText);
        }
        if (_xml.SelectSingleNode("data3") != null)
        {
            _data3 = int.Parse(_xml.SelectSingleNode("data3").InnerText);
        }

        if(_xml.SelectSingleNode("premission") != null)
        {
            _premission = int.Parse(_xml.SelectSingleNode("premission").InnerText);
        }

        if(_xml.SelectSingleNode("next") != null)
        {
            _next = int.Parse(_xml.SelectSingleNode("next").InnerText);
        }

        if (_xml.SelectSingleNode("trigger") != null)
        {
            _trigger = int.Parse(_xml.SelectSingleNode("trigger").InnerText);
        }

        if (_xml.SelectSingleNode("triggerdata") != null)
        {
            _triggerdata = int.Parse(_xml.SelectSingleNode("triggerdata").InnerText);
        }

        if (_xml.SelectSingleNode("repeat") != null)
        {
            _repeat = int.Parse(_xml.SelectSingleNode("repeat").InnerText);
        }

        // Star is the last decimal digit of the id, so id 1023 gives star 3. This runs after the
        // id is read, so a row with no id gets star 0.
        _star = _id % 10;
        if (_xml.SelectSingleNode("ptitle") != null)
        {
            _ptitle = _xml.SelectSingleNode("ptitle").InnerText;
        }
        if (_xml.SelectSingleNode("wanted") != null)
        {
            wanted = int.Parse(_xml.SelectSingleNode("wanted").InnerText);
        }
        if (_xml.SelectSingleNode("show") != null)
        {
            show = int.Parse(_xml.SelectSingleNode("show").InnerText);
        }
        if (_xml.SelectSingleNode("conceal") != null)
        {
            conceal = int.Parse(_xml.SelectSingleNode("conceal").InnerText);
        }
        if (_xml.SelectSingleNode("picturename") != null)
        {
            _picturename = _xml.SelectSingleNode("picturename").InnerText;
        }
        if (_xml.SelectSingleNode("title") != null)
        {
            _title = _xml.SelectSingleNode("title").InnerText;
        }

        if (_xml.SelectSingleNode("des") != null)
        {
            _des = _xml.SelectSingleNode("des").InnerText;
        }
        if (_xml.SelectSingleNode("url") != null)
        {
            url = _xml.SelectSingleNode("url").InnerText;
        }
        if (_xml.SelectSingleNode("coordinates") != null)
        {
            coordinates = _xml.SelectSingleNode("coordinates").InnerText;
        }


    }


    public int GroupId { get { return _groupId; } }
    public int Client { get { return client; } }
    public TaskRewardStruct TaskRewardStruct { get { return _taskRewardStruct; } }
    public int Wanted { get { return wanted; } }
    public int Show { get { return show; } }
    public int Conceal { get { return conceal; } }
    public string Url { get { return url; } }
    public string Coordinates { get { return coordinates; } }

    public int id{ get { return _id; }}

    public int type { get { return _type; } }

    public int behavior { get { return _behavior;} }

    public int data1 { get { return _data1; } }

    public int data2 { get { return _data2; } }

    public int data3 { get { return _data3; } }

    public int star { get { return _star; } }

    public int premission { get { return _premission; } }

    public int next { get { return _next; } }

    public int trigger { get { return _trigger; } }

    public int triggerdata {get { return _triggerdata; } }

    public int repeat { get { return _repeat; } }

    public string ptitle { get { return _ptitle; } }

    public string picturename { get { return _picturename; } }

    public string title { get { return _title; } }

    /// <summary>
    /// Returns the text of the des element.
    /// </summary>
    public string msg { get { return _des; } }
}

public class MissionXToData : DataBasicXml
{
    /// <summary>
    /// Holds every Mission by id; typeList groups the same objects by type and then by id.
    /// </summary>
    private Dictionary<int, Mission> _list;
    private Dictionary<int, Dictionary<int, Mission>> typeList;
    public MissionXToData()
    {
        _list = new Dictionary<int, Mission>();
        typeList = new Dictionary<int, Dictionary<int, Mission>>();
        GetXmlFromPath("mission");
        this.LoadXmlDataToDic<Mission>(XmlsManager.Xml.mission, OnParseElement);
    }

    public Dictionary<int, Mission> list { get { return _list; } }

    /// <summary>
    /// Both row handlers do the same work and must stay in step. An id seen twice makes Add throw
    /// on _list before typeList is touched.
    /// </summary>
    protected override void OnParseElement(ScriptableBase elem)
    {
        Mission tTaskData = elem as Mission;
        _list.Add(tTaskData.id, tTaskData);

        // The per-type dictionary is created on first use; for example, missions 10 and 11 of type
        // 2 end up in typeList[2] under keys 10 and 11.
        if (typeList.ContainsKey(tTaskData.type) == false)
            typeList.Add(tTaskData.type, new Dictionary<int, Mission>());
        typeList[tTaskData.type].Add(tTaskData.id, tTaskData);
    }

    /// <summary>
    /// Parses the node into a new Mission and indexes it the same way OnParseElement does, after
    /// the base call.
    /// </summary>
    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);
        Mission tTaskData = new Mission();
        tTaskData.Parse(childxml);
        _list.Add(tTaskData.id, tTaskData);

        if (typeList.ContainsKey(tTaskData.type) == false)
            typeList.Add(tTaskData.type, new Dictionary<int, Mission>());
        typeList[tTaskData.type].Add(tTaskData.id, tTaskData);
    }

    /// <summary>
    /// Returns null when no Mission has that id.
    /// </summary>
    public Mission getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
            return _list[vId];
        return null;
    }

    /// <summary>
    /// For a known type this returns the live inner dictionary. For an unknown type it returns a
    /// new empty dictionary that is not stored, so adding to it changes nothing here.
    /// </summary>
    public Dictionary<int, Mission> GetDictionaryData(int vType)
    {
        if (typeList.ContainsKey(vType))
            return typeList[vType];
        return new Dictionary<int, Mission>();
    }
}
