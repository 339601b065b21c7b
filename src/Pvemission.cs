/// <summary>
/// Holds one read-only record: an id, a name, a mapid and four int arrays. It is filled from an XML
/// element, a PvemissionScript object or a seven-slot object array. Array values travel by
/// reference on every path except XML parsing, where ParseToIntArr builds new arrays. Both Parse
/// overloads call base.Parse after the fields are set.
/// </summary>
public class Pvemission:XmlObject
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

	private int _mapid;

	public int mapid
	{
		get
		{
			return _mapid;
		}
	}

	private int[] _rolePos;

	public int[] rolePos
	{
		get
		{
			return _rolePos;
		}
	}

	private int[] _roleRot;

	public int[] roleRot
	{
		get
		{
			return _roleRot;
		}
	}

	private int[] _misComp;

	public int[] misComp
	{
		get
		{
			return _misComp;
		}
	}

	private int[] _starIds;

	public int[] starIds
	{
		get
		{
			return _starIds;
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
_name = node.SelectSingleNode("name").InnerText;
}
if(node.SelectSingleNode("mapid") != null)
{
_mapid = int.Parse(node.SelectSingleNode("mapid").InnerText);
}
if(node.SelectSingleNode("rolePos") != null)
{
// A missing array element keeps the earlier array, which is null on a new object, so callers
// reading rolePos or starIds may receive null.
_rolePos =  ParseToIntArr(node.SelectSingleNode("rolePos").InnerText);
}
if(node.SelectSingleNode("roleRot") != null)
{
_roleRot =  ParseToIntArr(node.SelectSingleNode("roleRot").InnerText);
}
if(node.SelectSingleNode("misComp") != null)
{
_misComp =  ParseToIntArr(node.SelectSingleNode("misComp").InnerText);
}
if(node.SelectSingleNode("starIds") != null)
{
_starIds =  ParseToIntArr(node.SelectSingleNode("starIds").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		PvemissionScript script = (PvemissionScript)node;
		_id = script.id;
		_name = script.name;
		_mapid = script.mapid;
		// Only the array references are copied from the script, so later edits to these arrays
		// show on both objects.
		_rolePos = script.rolePos;
		_roleRot = script.roleRot;
		_misComp = script.misComp;
		_starIds = script.starIds;
		base.Parse (node);
	}

	public override string ToString()
	{
		return string.Format("Pvemission:[,id={0},name={1},mapid={2},rolePos={3},roleRot={4},misComp={5},starIds={6}]",id,name,mapid,rolePos,roleRot,misComp,starIds);
	}

	#region 清空方法
	public override void Clear()
	{
	}
	#endregion
	#region 浅拷贝方法
	public override object Copy()
	{
		// The clone shares all four arrays with this object.
		return this.MemberwiseClone();
	}
	#endregion

		public void CopyFrom(object[] obj)
	{
if(obj==null)
{
return;
}
// The expected order is 0 id, 1 name, 2 mapid, then 3 to 6 rolePos, roleRot, misComp and starIds.
// Any other boxed type in a slot throws InvalidCastException.
_id = (int)obj[0];
_name = (string)obj[1];
_mapid = (int)obj[2];
_rolePos = (int[])obj[3];
_roleRot = (int[])obj[4];
_misComp = (int[])obj[5];
_starIds = (int[])obj[6];
	}

	public object[] CopyTo()
	{
		// This builds a new outer array each call, but its slots 3 to 6 point at this object's own
		// int arrays.
		object[] temp = new object[7];
temp[0] = _id;
temp[1] = _name;
temp[2] = _mapid;
temp[3] = _rolePos;
temp[4] = _roleRot;
temp[5] = _misComp;
temp[6] = _starIds;
		return temp;
	}

}
