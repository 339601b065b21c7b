/*
 * Holds one check-in reward row (grid, item, count and VIP level) as four read-only ints. The
 * values come from an XML element, a CheckinsScript or a 4-slot object array, and CopyTo writes
 * that same array layout back out. It has no id override and reads no id element.
 */
using System.Xml;
public class Checkins:XmlObject
{
		private int _gridid;
		private int _itemid;
		private int _itemnum;
		private int _viplv;



public Checkins ()
{
}
public int gridid {
		get {
				return this._gridid;
		}
}
public int itemid {
		get {
				return this._itemid;
		}
}
public int itemnum {
		get {
				return this._itemnum;
		}
}
public int viplv {
		get {
				return this._viplv;
		}
}
public override void Parse(XmlNode node)
{
// A missing element leaves its field at its current value. Non-numeric text throws FormatException
// before base.Parse runs.
if(node.SelectSingleNode("gridid")!=null)
_gridid = int.Parse(node.SelectSingleNode("gridid").InnerText);
if(node.SelectSingleNode("itemid")!=null)
_itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
if(node.SelectSingleNode("itemnum")!=null)
_itemnum = int.Parse(node.SelectSingleNode("itemnum").InnerText);
if(node.SelectSingleNode("viplv")!=null)
_viplv = int.Parse(node.SelectSingleNode("viplv").InnerText);
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		// If node is not a CheckinsScript, m_data is null and the next line throws
		// NullReferenceException.
		CheckinsScript m_data=node as CheckinsScript;
		_gridid = m_data.gridid;
		_itemid = m_data.itemid;
		_itemnum = m_data.itemnum;
		_viplv = m_data.viplv;
		base.Parse (node);
}
	public override string ToString()
	{
		return string.Format("Checkins:[,gridid={0},itemid={1},itemnum={2},viplv={3}]",gridid,itemid,itemnum,viplv);
	}
	public override void Clear()
	{
	}

	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Slots 0 to 3 match CopyTo. Each slot must hold a boxed int, and an array shorter than 4
	/// throws IndexOutOfRangeException part-way through.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		_gridid = (int)obj[0];
		_itemid = (int)obj[1];
		_itemnum = (int)obj[2];
		_viplv = (int)obj[3];
	}
	public object[] CopyTo()
	{
		object[] objs=new object[4];
		objs[0] = this._gridid;
		objs[1] = this._itemid;
		objs[2] = this._itemnum;
		objs[3] = this._viplv;
		return objs;
	}
}
