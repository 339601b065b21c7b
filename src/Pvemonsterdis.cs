/// <summary>
/// Holds one read-only record of an id, two int arrays (monsterid and itemPos) and four ints. It is
/// filled from an XML element, a PvemonsterdisScript object or a seven-slot object array, and
/// CopyTo writes the values back in the same order. The arrays travel by reference on every path
/// except XML parsing. Both Parse overloads call base.Parse after setting the fields.
/// </summary>
public class Pvemonsterdis:XmlObject
{
	public override int id
	{
		get
		{
			return _id;
		}
	}

	private int[] _monsterid;

	public int[] monsterid
	{
		get
		{
			return _monsterid;
		}
	}

	private int[] _itemPos;

	public int[] itemPos
	{
		get
		{
			return _itemPos;
		}
	}

	private int _radius;

	public int radius
	{
		get
		{
			return _radius;
		}
	}

	private int _monsterNum;

	public int monsterNum
	{
		get
		{
			return _monsterNum;
		}
	}

	private int _condition;

	public int condition
	{
		get
		{
			return _condition;
		}
	}

	private int _conditionParam;

	public int conditionParam
	{
		get
		{
			return _conditionParam;
		}
	}

    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("id") != null)
{
_id = int.Parse(node.SelectSingleNode("id").InnerText);
}
if(node.SelectSingleNode("monsterid") != null)
{
// monsterid and itemPos are both parsed by ParseToIntArr. A missing element keeps the earlier
// array, which is null on a new object.
_monsterid =  ParseToIntArr(node.SelectSingleNode("monsterid").InnerText);
}
if(node.SelectSingleNode("itemPos") != null)
{
_itemPos =  ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
}
if(node.SelectSingleNode("radius") != null)
{
// A missing radius or monsterNum leaves the value unchanged rather than resetting it, so reparsing
// the same object only overwrites the elements present.
_radius = int.Parse(node.SelectSingleNode("radius").InnerText);
}
if(node.SelectSingleNode("monsterNum") != null)
{
_monsterNum = int.Parse(node.SelectSingleNode("monsterNum").InnerText);
}
if(node.SelectSingleNode("condition") != null)
{
_condition = int.Parse(node.SelectSingleNode("condition").InnerText);
}
if(node.SelectSingleNode("conditionParam") != null)
{
_conditionParam = int.Parse(node.SelectSingleNode("conditionParam").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException for any other script type, before any field is
		// touched.
		PvemonsterdisScript script = (PvemonsterdisScript)node;
		_id = script.id;
		_monsterid = script.monsterid;
		_itemPos = script.itemPos;
		_radius = script.radius;
		_monsterNum = script.monsterNum;
		_condition = script.condition;
		_conditionParam = script.conditionParam;
		base.Parse (node);
	}

	public override string ToString()
	{
		// The arrays are formatted as System.Int32[], not as their values.
		return string.Format("Pvemonsterdis:[,id={0},monsterid={1},itemPos={2},radius={3},monsterNum={4},condition={5},conditionParam={6}]",id,monsterid,itemPos,radius,monsterNum,condition,conditionParam);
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
// The slots are 0 id, 1 monsterid, 2 itemPos, 3 radius, 4 monsterNum, 5 condition, 6
// conditionParam. Slots 1 and 2 need int[] or null.
_id = (int)obj[0];
_monsterid = (int[])obj[1];
_itemPos = (int[])obj[2];
_radius = (int)obj[3];
_monsterNum = (int)obj[4];
_condition = (int)obj[5];
_conditionParam = (int)obj[6];
	}

	public object[] CopyTo()
	{
		// The slot order matches CopyFrom, and slots 1 and 2 share this object's arrays.
		object[] temp = new object[7];
temp[0] = _id;
temp[1] = _monsterid;
temp[2] = _itemPos;
temp[3] = _radius;
temp[4] = _monsterNum;
temp[5] = _condition;
temp[6] = _conditionParam;
		return temp;
	}

}
