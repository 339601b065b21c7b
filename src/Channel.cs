/*
 * Holds one row with an id, a name and three integer columns: a level pair and a roomNum. It is
 * filled from XML child elements or from a ChannelScript. It round-trips through a five-slot array
 * whose order CopyTo and CopyFrom share, and Copy returns a memberwise clone.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Channel : XmlObject
{
    private int _minLevel ;
	private int _maxLevel ;
	private int _roomNum ;
	
	
    public Channel()
    {
	}
	

    public override int id 
    {
        get { return _id; }
	}

    public override string name 
    {
        get { return _name; }
	}

    public int minLevel 
    {
        get { return _minLevel; }
	}

    public int maxLevel 
    {
        get { return _maxLevel; }
	}

    public int roomNum 
    {
        get { return _roomNum; }
	}

	
    /// <summary>
    /// Elements are read only when present, and the values are stored as read, with no check that
    /// minLevel does not exceed maxLevel. Non-numeric level text makes int.Parse throw after the
    /// earlier fields are set.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("name") != null)
			_name = node.SelectSingleNode("name").InnerText;
		if (node.SelectSingleNode("minLevel") != null)
			_minLevel = int.Parse(node.SelectSingleNode("minLevel").InnerText);
		if (node.SelectSingleNode("maxLevel") != null)
			_maxLevel = int.Parse(node.SelectSingleNode("maxLevel").InnerText);
		if (node.SelectSingleNode("roomNum") != null)
			_roomNum = int.Parse(node.SelectSingleNode("roomNum").InnerText);
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast throws InvalidCastException unless the asset is a ChannelScript.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        ChannelScript so = (ChannelScript)node;
		//解析ScriptableObject
		_id = so.id;
		_name = so.name;
		_minLevel = so.minLevel;
		_maxLevel = so.maxLevel;
		_roomNum = so.roomNum;
		
		
        base.Parse(node);
    }

    /// <summary>
    /// For example, id 2, name "A", levels 1 to 10 and roomNum 50 produce
    /// "Channel:[,id=2,name=A,minLevel=1,maxLevel=10,roomNum=50]".
    /// </summary>
    public override string ToString()
    {
        return string.Format("Channel:[,id={0},name={1},minLevel={2},maxLevel={3},roomNum={4}]" ,id,name,minLevel,maxLevel,roomNum);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slot 1 must be a string or null and the other four slots boxed ints. A null array changes
    /// nothing.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_minLevel = (int)obj[2];
		_maxLevel = (int)obj[3];
		_roomNum = (int)obj[4];
	}
		
	public object[] CopyTo()
	{
		object[] objs =  new object[5];
		objs[0] = _id;
		objs[1] = _name;
		objs[2] = _minLevel;
		objs[3] = _maxLevel;
		objs[4] = _roomNum;
		return objs;
	}

}
