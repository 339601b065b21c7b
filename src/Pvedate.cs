/*
 * Loads one record of 29 values from XML child elements or from a PvedateScript asset, and exposes
 * them read-only. The record starts with eight head fields (id, sectionname, name, des, map, time,
 * level, clearance). Next come date1 and date2, then three repeating groups, and finally reward.
 * CopyTo and CopyFrom pack all 29 values into an object array in that order. Every method lists
 * the fields in the same sequence, so adding a field means updating all of them. Strings are kept
 * as raw element text, and all other values are integers parsed with int.Parse.
 */
using UnityEngine;
using System.Xml;

public class Pvedate : XmlObject
{
    private string _sectionname;
    private string _des;
    private string _map;
    private int _time;
    private int _level;
    private int _clearance;
    /// <summary>
    /// date1 and date2 come before the first group, while date3 and date4 belong to group 1. This
    /// means group k holds date(2k+1) and date(2k+2). For example, group 2 holds date5 and date6.
    /// </summary>
    private int _date1;
    private int _date2;
    /// <summary>
    /// Groups 1 to 3 share one layout: behaviorN, two dates, startrewardN, rewarddateN,
    /// behaviordesN. Only behaviordesN is a string.
    /// </summary>
    private int _behavior1;
    private int _date3;
    private int _date4;
    private int _startreward1;
    private int _rewarddate1;
    private string _behaviordes1;
    private int _behavior2;
    private int _date5;
    private int _date6;
    private int _startreward2;
    private int _rewarddate2;
    private string _behaviordes2;
    private int _behavior3;
    private int _date7;
    private int _date8;
    private int _startreward3;
    private int _rewarddate3;
    private string _behaviordes3;
    /// <summary>
    /// reward stands alone after the three groups and is not part of any of them.
    /// </summary>
    private int _reward;

    public Pvedate()
    {
    }

    public override int id
    {
        get { return _id; }
    }
    public string sectionname
    {
        get { return _sectionname; }
    }
    public override string name
    {
        get { return _name; }
    }
    public string des
    {
        get { return _des; }
    }
    public string map
    {
        get { return _map; }
    }
    public int time
    {
        get { return _time; }
    }
    public int level
    {
        get { return _level; }
    }
    public int clearance
    {
        get { return _clearance; }
    }
    public int date1
    {
        get { return _date1; }
    }
    public int date2
    {
        get { return _date2; }
    }
    public int behavior1
    {
        get { return _behavior1; }
    }
    public int date3
    {
        get { return _date3; }
    }
    public int date4
    {
        get { return _date4; }
    }
    public int startreward1
    {
        get { return _startreward1; }
    }
    public int rewarddate1
    {
        get { return _rewarddate1; }
    }
    public string behaviordes1
    {
        get { return _behaviordes1; }
    }
    public int behavior2
    {
        get { return _behavior2; }
    }
    public int date5
    {
        get { return _date5; }
    }
    public int date6
    {
        get { return _date6; }
    }
    public int startreward2
    {
        get { return _startreward2; }
    }
    public int rewarddate2
    {
        get { return _rewarddate2; }
    }
    public string behaviordes2
    {
        get { return _behaviordes2; }
    }
    public int behavior3
    {
        get { return _behavior3; }
    }
    public int date7
    {
        get { return _date7; }
    }
    public int date8
    {
        get { return _date8; }
    }
    public int startreward3
    {
        get { return _startreward3; }
    }
    public int rewarddate3
    {
        get { return _rewarddate3; }
    }
    public string behaviordes3
    {
        get { return _behaviordes3; }
    }
    public int reward
    {
        get { return _reward; }
    }

    public override void Parse(XmlNode node)
    {
        // Each element is optional, and a missing one leaves its field unchanged. A present
        // numeric element with empty text or text that is not an integer makes int.Parse throw.
        // That stops the parse partway and skips base.Parse.
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse((node.SelectSingleNode("id").InnerText));
        }
        if (node.SelectSingleNode("sectionname") != null)
        {
            _sectionname = (node.SelectSingleNode("sectionname").InnerText);
        }
        if (node.SelectSingleNode("name") != null)
        {
            _name = (node.SelectSingleNode("name").InnerText);
        }
        if (node.SelectSingleNode("des") != null)
        {
            _des = (node.SelectSingleNode("des").InnerText);
        }
        if (node.SelectSingleNode("map") != null)
        {
            _map = (node.SelectSingleNode("map").InnerText);
        }
        if (node.SelectSingleNode("time") != null)
        {
            _time = int.Parse((node.SelectSingleNode("time").InnerText));
        }
        if (node.SelectSingleNode("level") != null)
        {
            _level = int.Parse((node.SelectSingleNode("level").InnerText));
        }
        if (node.SelectSingleNode("clearance") != null)
        {
            _clearance = int.Parse((node.SelectSingleNode("clearance").InnerText));
        }
        // date1 and date2 are read before behavior1 because they come before the first group, not
        // inside it.
        if (node.SelectSingleNode("date1") != null)
        {
            _date1 = int.Parse((node.SelectSingleNode("date1").InnerText));
        }
        if (node.SelectSingleNode("date2") != null)
        {
            _date2 = int.Parse((node.SelectSingleNode("date2").InnerText));
        }
        if (node.SelectSingleNode("behavior1") != null)
        {
            // Group 1 is read here in its fixed order: behavior1, date3, date4, startreward1,
            // rewarddate1, behaviordes1.
            _behavior1 = int.Parse((node.SelectSingleNode("behavior1").InnerText));
        }
        if (node.SelectSingleNode("date3") != null)
        {
            _date3 = int.Parse((node.SelectSingleNode("date3").InnerText));
        }
        if (node.SelectSingleNode("date4") != null)
        {
            _date4 = int.Parse((node.SelectSingleNode("date4").InnerText));
        }
        if (node.SelectSingleNode("startreward1") != null)
        {
            _startreward1 = int.Parse((node.SelectSingleNode("startreward1").InnerText));
        }
        if (node.SelectSingleNode("rewarddate1") != null)
        {
            _rewarddate1 = int.Parse((node.SelectSingleNode("rewarddate1").InnerText));
        }
        if (node.SelectSingleNode("behaviordes1") != null)
        {
            // behaviordes1 is the only text field in its group. It is stored without int.Parse, so
            // empty text is accepted.
            _behaviordes1 = (node.SelectSingleNode("behaviordes1").InnerText);
        }
        // Group 2 repeats the group 1 layout with behavior2, date5, date6, startreward2,
        // rewarddate2, behaviordes2.
        if (node.SelectSingleNode("behavior2") != null)
        {
            _behavior2 = int.Parse((node.SelectSingleNode("behavior2").InnerText));
        }
        if (node.SelectSingleNode("date5") != null)
        {
            _date5 = int.Parse((node.SelectSingleNode("date5").InnerText));
        }
        if (node.SelectSingleNode("date6") != null)
        {
            _date6 = int.Parse((node.SelectSingleNode("date6").InnerText));
        }
        if (node.SelectSingleNode("startreward2") != null)
        {
            _startreward2 = int.Parse((node.SelectSingleNode("startreward2").InnerText));
        }
        if (node.SelectSingleNode("rewarddate2") != null)
        {
            _rewarddate2 = int.Parse((node.SelectSingleNode("rewarddate2").InnerText));
        }
        if (node.SelectSingleNode("behaviordes2") != null)
        {
            _behaviordes2 = (node.SelectSingleNode("behaviordes2").InnerText);
        }
        // Group 3 uses behavior3, date7, date8, startreward3, rewarddate3, behaviordes3.
        if (node.SelectSingleNode("behavior3") != null)
        {
            _behavior3 = int.Parse((node.SelectSingleNode("behavior3").InnerText));
        }
        if (node.SelectSingleNode("date7") != null)
        {
            _date7 = int.Parse((node.SelectSingleNode("date7").InnerText));
        }
        if (node.SelectSingleNode("date8") != null)
        {
            _date8 = int.Parse((node.SelectSingleNode("date8").InnerText));
        }
        if (node.SelectSingleNode("startreward3") != null)
        {
            _startreward3 = int.Parse((node.SelectSingleNode("startreward3").InnerText));
        }
        if (node.SelectSingleNode("rewarddate3") != null)
        {
            _rewarddate3 = int.Parse((node.SelectSingleNode("rewarddate3").InnerText));
        }
        if (node.SelectSingleNode("behaviordes3") != null)
        {
            _behaviordes3 = (node.SelectSingleNode("behaviordes3").InnerText);
        }
        if (node.SelectSingleNode("reward") != null)
        {
            _reward = int.Parse((node.SelectSingleNode("reward").InnerText));
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node)
    {
        // The cast throws InvalidCastException when node is not a PvedateScript.
        PvedateScript info = (PvedateScript)node;
        _id = info.id;
        _sectionname = info.sectionname;
        _name = info.name;
        _des = info.des;
        _map = info.map;
        _time = info.time;
        _level = info.level;
        _clearance = info.clearance;
        _date1 = info.date1;
        _date2 = info.date2;
        _behavior1 = info.behavior1;
        _date3 = info.date3;
        _date4 = info.date4;
        _startreward1 = info.startreward1;
        _rewarddate1 = info.rewarddate1;
        _behaviordes1 = info.behaviordes1;
        _behavior2 = info.behavior2;
        _date5 = info.date5;
        _date6 = info.date6;
        _startreward2 = info.startreward2;
        _rewarddate2 = info.rewarddate2;
        _behaviordes2 = info.behaviordes2;
        _behavior3 = info.behavior3;
        _date7 = info.date7;
        _date8 = info.date8;
        _startreward3 = info.startreward3;
        _rewarddate3 = info.rewarddate3;
        _behaviordes3 = info.behaviordes3;
        _reward = info.reward;
        // base.Parse runs only after all 29 fields are assigned from the asset.
        base.Parse(node);
    }

    public override string ToString()
    {
        // The 29 placeholders {0} to {28} must match the 29 arguments. A placeholder index with no
        // argument makes string.Format throw FormatException.
        return string.Format("Pvedate:[,id={0},sectionname={1},name={2},des={3},map={4},time={5},level={6},clearance={7},date1={8},date2={9},behavior1={10},date3={11},date4={12},startreward1={13},rewarddate1={14},behaviordes1={15},behavior2={16},date5={17},date6={18},startreward2={19},rewarddate2={20},behaviordes2={21},behavior3={22},date7={23},date8={24},startreward3={25},rewarddate3={26},behaviordes3={27},reward={28}]", id, sectionname, name, des, map, time, level, clearance, date1, date2, behavior1, date3, date4, startreward1, rewarddate1, behaviordes1, behavior2, date5, date6, startreward2, rewarddate2, behaviordes2, behavior3, date7, date8, startreward3, rewarddate3, behaviordes3, reward);
    }

    public override void Clear()
    {

    }
    public override object Copy()
    {
        return MemberwiseClone();
    }

    public void CopyFrom(object[] obj)
    {
        if (obj == null) return;

        // Index layout: 0 id, 1 sectionname, 2 name, 3 des, 4 map, 5 time, 6 level, 7 clearance, 8
        // date1, 9 date2. Each group then takes six slots starting at 10 + 6*(k-1): group 1 uses
        // 10 to 15, group 2 uses 16 to 21, and group 3 uses 22 to 27. Slot 28 holds reward.
        _id = (int)obj[0];
        _sectionname = (string)obj[1];
        _name = (string)obj[2];
        _des = (string)obj[3];
        _map = (string)obj[4];
        _time = (int)obj[5];
        _level = (int)obj[6];
        _clearance = (int)obj[7];
        // Integer slots need boxed ints exactly, or the unboxing cast throws. String slots accept
        // null.
        _date1 = (int)obj[8];
        _date2 = (int)obj[9];
        _behavior1 = (int)obj[10];
        _date3 = (int)obj[11];
        _date4 = (int)obj[12];
        _startreward1 = (int)obj[13];
        _rewarddate1 = (int)obj[14];
        // Slots 15, 21 and 27 are the only string slots inside the groups. Each is the last slot
        // of its group.
        _behaviordes1 = (string)obj[15];
        _behavior2 = (int)obj[16];
        _date5 = (int)obj[17];
        _date6 = (int)obj[18];
        _startreward2 = (int)obj[19];
        _rewarddate2 = (int)obj[20];
        _behaviordes2 = (string)obj[21];
        _behavior3 = (int)obj[22];
        _date7 = (int)obj[23];
        _date8 = (int)obj[24];
        _startreward3 = (int)obj[25];
        _rewarddate3 = (int)obj[26];
        _behaviordes3 = (string)obj[27];
        _reward = (int)obj[28];
    }
    public object[] CopyTo()
    {
        // The size 29 comes from 8 head fields, plus 2 leading dates, plus 3 groups of 6, plus
        // reward: 8 + 2 + 18 + 1 = 29.
        object[] obj = new object[29];

        obj[0] = _id;
        obj[1] = _sectionname;
        obj[2] = _name;
        obj[3] = _des;
        obj[4] = _map;
        obj[5] = _time;
        obj[6] = _level;
        obj[7] = _clearance;
        obj[8] = _date1;
        obj[9] = _date2;
        obj[10] = _behavior1;
        obj[11] = _date3;
        obj[12] = _date4;
        obj[13] = _startreward1;
        obj[14] = _rewarddate1;
        obj[15] = _behaviordes1;
        obj[16] = _behavior2;
        obj[17] = _date5;
        obj[18] = _date6;
        obj[19] = _startreward2;
        obj[20] = _rewarddate2;
        obj[21] = _behaviordes2;
        obj[22] = _behavior3;
        obj[23] = _date7;
        obj[24] = _date8;
        obj[25] = _startreward3;
        obj[26] = _rewarddate3;
        obj[27] = _behaviordes3;
        obj[28] = _reward;
        // A new array is built on each call, so replacing its slots does not change this object.
        return obj;
    }
}
