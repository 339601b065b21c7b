/*
 * Holds one row with an id, a name, three integer columns and a string buffFx. It is filled from
 * XML child elements or from a BuffScript. It round-trips through a six-slot array whose order
 * CopyTo and CopyFrom share. Buffdata has the same columns, but its buffFx is an int, so arrays
 * from the two types are not interchangeable.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Buff : XmlObject
{
    private int _type ;
	private int _duration ;
	private int _triggerInterval ;
	private string _buffFx ;
	
	
    public Buff()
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

    public int type 
    {
        get { return _type; }
	}

    public int duration 
    {
        get { return _duration; }
	}

    public int triggerInterval 
    {
        get { return _triggerInterval; }
	}

    public string buffFx 
    {
        get { return _buffFx; }
	}

	
    /// <summary>
    /// Elements are read only when present. buffFx is stored as raw text with no parsing, while the
    /// other three integer columns throw through int.Parse on non-numeric text.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("name") != null)
			_name = node.SelectSingleNode("name").InnerText;
		if (node.SelectSingleNode("type") != null)
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		if (node.SelectSingleNode("duration") != null)
			_duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		if (node.SelectSingleNode("triggerInterval") != null)
			_triggerInterval = int.Parse(node.SelectSingleNode("triggerInterval").InnerText);
		if (node.SelectSingleNode("buffFx") != null)
			_buffFx = node.SelectSingleNode("buffFx").InnerText;
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast requires a BuffScript, and all six columns are overwritten.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BuffScript so = (BuffScript)node;
		//解析ScriptableObject
		_id = so.id;
		_name = so.name;
		_type = so.type;
		_duration = so.duration;
		_triggerInterval = so.triggerInterval;
		_buffFx = so.buffFx;
		
		
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Buff:[,id={0},name={1},type={2},duration={3},triggerInterval={4},buffFx={5}]" ,id,name,type,duration,triggerInterval,buffFx);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slots 0, 2, 3 and 4 must be boxed ints, and slots 1 and 5 strings or null. A null array
    /// leaves the object unchanged.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_type = (int)obj[2];
		_duration = (int)obj[3];
		_triggerInterval = (int)obj[4];
		_buffFx = (string)obj[5];
	}
		
	/// <summary>
	/// A new array is built each call; slot 5 carries buffFx as a string.
	/// </summary>
	public object[] CopyTo()
	{
		object[] objs =  new object[6];
		objs[0] = _id;
		objs[1] = _name;
		objs[2] = _type;
		objs[3] = _duration;
		objs[4] = _triggerInterval;
		objs[5] = _buffFx;
		return objs;
	}

}
