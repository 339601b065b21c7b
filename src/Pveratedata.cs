/*
 * Holds one read-only record of an id, a name and three ints. It is filled from an XML element, a
 * PveratedataScript object or a five-slot object array, and CopyTo exports it in the same order.
 * Both Parse overloads call base.Parse after the fields are set.
 */
using UnityEngine;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

public class Pveratedata:XmlObject
{
	public override int id
	{
		get
		{
			return _id;
		}
	}

	public override string name
	{
		get
		{
			return _name;
		}
	}

	private int _type;

	public int type
	{
		get
		{
			return _type;
		}
	}

	private int _param1;

	public int param1
	{
		get
		{
			return _param1;
		}
	}

	private int _param2;

	public int param2
	{
		get
		{
			return _param2;
		}
	}

    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("id") != null)
{
_id = int.Parse(node.SelectSingleNode("id").InnerText);
}
if(node.SelectSingleNode("name") != null)
{
// The name text is kept without conversion, and an empty element gives an empty string.
_name = node.SelectSingleNode("name").InnerText;
}
if(node.SelectSingleNode("type") != null)
{
_type = int.Parse(node.SelectSingleNode("type").InnerText);
}
if(node.SelectSingleNode("param1") != null)
{
_param1 = int.Parse(node.SelectSingleNode("param1").InnerText);
}
if(node.SelectSingleNode("param2") != null)
{
_param2 = int.Parse(node.SelectSingleNode("param2").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException unless node is a PveratedataScript.
		PveratedataScript script = (PveratedataScript)node;
		_id = script.id;
		_name = script.name;
		_type = script.type;
		_param1 = script.param1;
		_param2 = script.param2;
		base.Parse (node);
	}

	public override string ToString()
	{
		return string.Format("Pveratedata:[,id={0},name={1},type={2},param1={3},param2={4}]",id,name,type,param1,param2);
	}

	#region 清空方法
	public override void Clear()
	{
	}
	#endregion
	#region 浅拷贝方法
	public override object Copy()
	{
		return this.MemberwiseClone();
	}
	#endregion

		public void CopyFrom(object[] obj)
	{
if(obj==null)
{
return;
}
// The slots are 0 id, 1 name, 2 type, 3 param1, 4 param2. A null in an int slot throws on
// unboxing.
_id = (int)obj[0];
_name = (string)obj[1];
_type = (int)obj[2];
_param1 = (int)obj[3];
_param2 = (int)obj[4];
	}

	public object[] CopyTo()
	{
		// For id 3 with name "a" this yields [3, "a", type, param1, param2], which CopyFrom reads
		// back in the same positions.
		object[] temp = new object[5];
temp[0] = _id;
temp[1] = _name;
temp[2] = _type;
temp[3] = _param1;
temp[4] = _param2;
		return temp;
	}

}
