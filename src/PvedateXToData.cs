/*
 * Loads stage records (Pvedate) and groups them into big chapters as they arrive. Every record,
 * whether from OnParseElement or dataToMyClass, goes through AddPvedate. AddPvedate stores the
 * record by id, derives its big chapter id from digits of that id, appends it to the chapter's
 * sub-task string, and records load order for GetNextId. The first record added is also registered
 * as a small chapter with the plot manager held by GameProData.
 */
using System.Collections.Generic;
using System.Xml;

// 大章节数据
public class BigChapterData
{
    public int _id;
    public int _openBySmallId;
    public string _name = string.Empty;
    public string _msg = string.Empty;
    public string _subTask = string.Empty;
    /// <summary>
    /// Defaults to 1, and AddPvedate never changes it.
    /// </summary>
    public int _isDefultOpen = 1;

    public BigChapterData() { }
}

public class PvedateXToData : DataBasicXml
{
    private Dictionary<int, Pvedate> _list;
    public Dictionary<int, BigChapterData> bigChapterLsit;
    /// <summary>
    /// True until the first record has been added; it guards the one-time plot manager
    /// registration.
    /// </summary>
    private bool isInit = true;
    private List<int> idList = new List<int>();

    public PvedateXToData()
    {
        _list = new Dictionary<int, Pvedate>();
        bigChapterLsit = new Dictionary<int, BigChapterData>();
        LoadXmlDataToDic<Pvedate>(XmlsManager.Xml.pvedate, new Callback<Pvedate>(OnParseElement));
    }

    public Dictionary<int, Pvedate> list { get { return _list; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        AddPvedate(elem as Pvedate);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Pvedate temp = new Pvedate();
        temp.Parse(childxml);
        AddPvedate(temp);
    }

    // 登记小章节, 并归入所属大章节
    private void AddPvedate(Pvedate temp)
    {
        _list.Add(temp.id, temp);

        // Takes the hundreds and thousands digits of the id. For 10203, 10203 % 10000 = 203 and
        // 203 / 100 = 2 in integer division, so stage 10203 belongs to big chapter 2.
        int bigId = temp.id % 10000 / 100;
        if (!bigChapterLsit.ContainsKey(bigId))
        {
            BigChapterData bigData = new BigChapterData();
            bigData._id = bigId;
            bigData._name = temp.sectionname.ToString();
            // The first stage seen for a chapter becomes its opener and supplies the chapter name.
            bigData._openBySmallId = temp.id;
            bigData._subTask = temp.id.ToString();
            bigChapterLsit.Add(bigId, bigData);
        }
        else
        {
            BigChapterData bigData = bigChapterLsit[bigId];
            // Later stages are joined with '='; after 10203 and 10205 are added, _subTask is
            // "10203=10205".
            bigData._subTask = bigData._subTask + "=" + temp.id.ToString();
        }

        if (isInit)
        {
            DataSmallChapter smallChapter = new DataSmallChapter();
            smallChapter.id = temp.id;
            smallChapter.mapStr = temp.map;
            GameProData.Inst().pvePlotManager.AddOrRefreshData(smallChapter);
            isInit = false;
        }

        idList.Add(temp.id);
    }

    public Pvedate getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }

    public BigChapterData getBigDataById(int vId)
    {
        if (bigChapterLsit.ContainsKey(vId))
        {
            return bigChapterLsit[vId];
        }
        return null;
    }

    /// <summary>
    /// Returns the id after vId in load order. It returns 0 when vId is unknown, or when vId is
    /// the last id. For example, with [101,102,103], GetNextId(102) = 103
    /// and GetNextId(103) = 0.
    /// </summary>
    public int GetNextId(int vId)
    {
        int index = idList.IndexOf(vId);
        if (index != -1)
        {
            index++;
            if (index >= idList.Count)
                return 0;
            return idList[index];
        }
        return 0;
    }
}
