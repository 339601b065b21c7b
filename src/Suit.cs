/*
 * Holds a suit set entry keyed by suitid, with a name, a description, an integer num, an integer
 * array itemparameterid and a kill animation name. It is loaded from XML or a SuitScript asset and
 * exchanged as a six-slot array.
 */
using System.Xml;
using UnityEngine;

public class Suit : XmlObject
{
	private int _suitid;

	private string _des;

	private int _num;

	private int[] _itemparameterid;

	private string _killanimation;

	public int suitid => _suitid;

	public override string name => _name;

	public string des => _des;

	public int num => _num;

	public int[] itemparameterid => _itemparameterid;

	public string killanimation => _killanimation;

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("suitid") != null)
		{
			_suitid = int.Parse(node.SelectSingleNode("suitid").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			_des = node.SelectSingleNode("des").InnerText;
		}
		if (node.SelectSingleNode("num") != null)
		{
			_num = int.Parse(node.SelectSingleNode("num").InnerText);
		}
		// ParseToIntArr builds the array, while num is read separately and nothing here checks it
		// against the array's length.
		if (node.SelectSingleNode("itemparameterid") != null)
		{
			_itemparameterid = ParseToIntArr(node.SelectSingleNode("itemparameterid").InnerText);
		}
		if (node.SelectSingleNode("killanimation") != null)
		{
			_killanimation = node.SelectSingleNode("killanimation").InnerText;
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		SuitScript suitScript = (SuitScript)((ScriptableObject)node);
		_suitid = suitScript.suitid;
		_name = suitScript.name;
		_des = suitScript.des;
		_num = suitScript.num;
		_itemparameterid = suitScript.itemparameterid;
		_killanimation = suitScript.killanimation;
		base.Parse(node);
	}

	public override string ToString()
	{
		// The itemparameterid array prints as its type name, System.Int32[], not its values.
		return $"Suit:[,suitid={suitid},name={name},des={des},num={num},itemparameterid={itemparameterid},killanimation={killanimation}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		// The clone shares the itemparameterid array with the original, since MemberwiseClone
		// copies the reference.
		return MemberwiseClone();
	}

	/// <summary>
	/// Slot 4 must be an int[] or null, and slots 0 and 3 must be boxed ints.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_suitid = (int)obj[0];
			_name = (string)obj[1];
			_des = (string)obj[2];
			_num = (int)obj[3];
			_itemparameterid = (int[])obj[4];
			_killanimation = (string)obj[5];
		}
	}

	public object[] CopyTo()
	{
		return new object[6] { _suitid, _name, _des, _num, _itemparameterid, _killanimation };
	}
}
