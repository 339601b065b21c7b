/*
 * Holds one row with an id, a name and four integer columns, one of them buffFx. It is filled from
 * XML child elements or from a BuffdataScript and round-trips through a six-slot array. Its column
 * names match Buff, but here buffFx is an int, so XML text for it must parse as a whole number,
 * and array slot 5 must be a boxed int.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Buffdata : XmlObject
{
    private int _type ;
	private int _duration ;
	private int _triggerInterval ;
	private int _buffFx ;
	
	
    public Buffdata()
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

    public int buffFx 
    {
        get { return _buffFx; }
	}

	
    /// <summary>
    /// Each element is read only when present. Unlike Buff, the buffFx text also goes through
    /// int.Parse and throws if it is not numeric. Fields parsed before a failure keep their new
    /// values.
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
			_buffFx = int.Parse(node.SelectSingleNode("buffFx").InnerText);
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast throws InvalidCastException for any asset that is not a BuffdataScript.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BuffdataScript so = (BuffdataScript)node;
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
        return string.Format("Buffdata:[,id={0},name={1},type={2},duration={3},triggerInterval={4},buffFx={5}]" ,id,name,type,duration,triggerInterval,buffFx);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slot 5 is unboxed as int, so an array produced by Buff.CopyTo, which holds a string there,
    /// throws InvalidCastException after slots 0 to 4 are already applied.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_type = (int)obj[2];
		_duration = (int)obj[3];
		_triggerInterval = (int)obj[4];
		_buffFx = (int)obj[5];
	}
		
	/// <summary>
	/// This returns a new array in CopyFrom's order, with every int boxed.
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
