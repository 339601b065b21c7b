/*
 * Holds a rule entry of id, two integer type codes, a name and a description, read from XML or a
 * RuleScript asset, with a five-slot array form for CopyTo and CopyFrom.
 */
using System.Xml;
using UnityEngine;

public class Rule : XmlObject
{
	private int _type;

	private int _typeid;

	private string _des;

	public override int id => _id;

	public int type => _type;

	public int typeid => _typeid;

	public override string name => _name;

	public string des => _des;

	/// <summary>
	/// Each child is looked up by name, so the children may come in any order in the XML, and a
	/// missing one leaves its field untouched.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("type") != null)
		{
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("typeid") != null)
		{
			_typeid = int.Parse(node.SelectSingleNode("typeid").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			_des = node.SelectSingleNode("des").InnerText;
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		RuleScript ruleScript = (RuleScript)((ScriptableObject)node);
		_id = ruleScript.id;
		_type = ruleScript.type;
		_typeid = ruleScript.typeid;
		_name = ruleScript.name;
		_des = ruleScript.des;
		base.Parse(node);
	}

	public override string ToString()
	{
		return $"Rule:[,id={id},type={type},typeid={typeid},name={name},des={des}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The slot order is id, type, typeid, name, des, which puts name after the two codes, and
	/// CopyTo writes the same order.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_type = (int)obj[1];
			_typeid = (int)obj[2];
			_name = (string)obj[3];
			_des = (string)obj[4];
		}
	}

	public object[] CopyTo()
	{
		return new object[5] { _id, _type, _typeid, _name, _des };
	}
}
