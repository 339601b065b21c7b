/*
 * Holds one read-only record of an integer id and five strings. Parse(XmlNode) and
 * Parse(ScriptableBase) are alternative loaders: each sets the fields and then passes its source
 * to the base Parse. CopyTo and CopyFrom move the same values through a six-slot object array in
 * the order id, name, cdes, edes, des, uuid.
 */
using System.Xml;
using UnityEngine;

public class Achiv:XmlObject
{
	public override int id{get{ return _id;}}
	public override string name{get{ return _name;}}

    //成就描述简体描述
    private string _cdes;
    public string cdes{get{ return _cdes;}}

    //成就描述英文描述
    private string _edes;
    public string edes{get{ return _edes;}}

    //成就描述
    private string _des;
    public string des{get{ return _des;}}

    //成就icon的uuid
    private string _uuid;
    public string uuid{get{ return _uuid;}}

    public Achiv()
    {

    }

	/// <summary>
	/// Each child element is optional, and a missing one leaves its field as it was, so a new
	/// object keeps 0 or null. Non-numeric id text makes int.Parse throw before any later field is
	/// read.
	/// </summary>
	public override void Parse( XmlNode node )
	{
		if(node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("cdes") != null)
		{
			_cdes = node.SelectSingleNode("cdes").InnerText;
		}
		if(node.SelectSingleNode("edes") != null)
		{
			_edes = node.SelectSingleNode("edes").InnerText;
		}
		if(node.SelectSingleNode("des") != null)
		{
			_des = node.SelectSingleNode("des").InnerText;
		}
		if(node.SelectSingleNode("uuid") != null)
		{
			_uuid = node.SelectSingleNode("uuid").InnerText;
		}
        base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		AchivScript scriptObj = (AchivScript)node;
		_id = scriptObj.id;
		_name = scriptObj.name;
		_cdes = scriptObj.cdes;
		_edes = scriptObj.edes;
		_des = scriptObj.des;
		_uuid = scriptObj.uuid;
        base.Parse(node);
	}

	public override string ToString()
	{
		return string.Format("Achiv:[,id={0},name={1},cdes={2},edes={3},des={4},uuid={5}]",id,name,cdes,edes,des,uuid);
	}

    public override void Clear()
	{
        
	}
    public override object Copy()
    {
        return MemberwiseClone();
    }
    /// <summary>
    /// Expects at least six slots in CopyTo order and ignores a null array. Slot 0 must hold a
    /// boxed int, or the unboxing cast throws.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _id = (int)obj[0];
        _name = (string)obj[1];
        _cdes = (string)obj[2];
        _edes = (string)obj[3];
        _des = (string)obj[4];
        _uuid = (string)obj[5];
    }
    public object[] CopyTo()
    {
        object[] myobj = new object[6];
        myobj[0] = _id;
        myobj[1] = _name;
        myobj[2] = _cdes;
        myobj[3] = _edes;
        myobj[4] = _des;
        myobj[5] = _uuid;
        return myobj;
    }
}
