/*
 * Holds a record of a resource name and two integer parameters, filled from XML children or a
 * ResourcedataScript asset, with CopyTo and CopyFrom sharing a four-slot array layout.
 */
using System.Xml;
using UnityEngine;

public class Resourcedata : XmlObject
{
	private string _resName;

	private int _paramA;

	private int _paramB;

	public override int id => _id;

	public string resName => _resName;

	public int paramA => _paramA;

	public int paramB => _paramB;

	/// <summary>
	/// An absent child leaves its field unchanged, and a non-integer paramA or paramB makes
	/// int.Parse throw after the earlier fields are already set.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("resName") != null)
		{
			_resName = node.SelectSingleNode("resName").InnerText;
		}
		if (node.SelectSingleNode("paramA") != null)
		{
			_paramA = int.Parse(node.SelectSingleNode("paramA").InnerText);
		}
		if (node.SelectSingleNode("paramB") != null)
		{
			_paramB = int.Parse(node.SelectSingleNode("paramB").InnerText);
		}
		base.Parse(node);
	}

	/// <summary>
	/// Overwrites all four fields, and the cast throws if node is a different script type.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		ResourcedataScript resourcedataScript = (ResourcedataScript)((ScriptableObject)node);
		_id = resourcedataScript.id;
		_resName = resourcedataScript.resName;
		_paramA = resourcedataScript.paramA;
		_paramB = resourcedataScript.paramB;
		base.Parse(node);
	}

	public override string ToString()
	{
		return $"Resourcedata:[,id={id},resName={resName},paramA={paramA},paramB={paramB}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The layout is id, resName, paramA, paramB, and the int slots must hold boxed ints.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_resName = (string)obj[1];
			_paramA = (int)obj[2];
			_paramB = (int)obj[3];
		}
	}

	public object[] CopyTo()
	{
		return new object[4] { _id, _resName, _paramA, _paramB };
	}
}
