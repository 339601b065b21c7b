/*
 * Holds one expansion row of three ints: expand, consumption and memberNumUP. The values come from
 * an XML element, a CorpsexpansionScript or a 3-slot object array, and CopyTo writes them back out
 * in that order.
 */
using System.Xml;
public class Corpsexpansion:XmlObject
{
		private int _expand;
		private int _consumption;
		private int _memberNumUP;



public Corpsexpansion ()
{
}
public int expand {
		get {
				return this._expand;
		}
}
public int consumption {
		get {
				return this._consumption;
		}
}
public int memberNumUP {
		get {
				return this._memberNumUP;
		}
}
public override void Parse(XmlNode node)
{
// An absent element leaves its field unchanged. Non-numeric or out-of-range text throws before
// base.Parse is reached.
if(node.SelectSingleNode("expand")!=null)
_expand = int.Parse(node.SelectSingleNode("expand").InnerText);
if(node.SelectSingleNode("consumption")!=null)
_consumption = int.Parse(node.SelectSingleNode("consumption").InnerText);
if(node.SelectSingleNode("memberNumUP")!=null)
_memberNumUP = int.Parse(node.SelectSingleNode("memberNumUP").InnerText);
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		// The as cast yields null for any other script type, and the following read then throws
		// NullReferenceException.
		CorpsexpansionScript m_data=node as CorpsexpansionScript;
		_expand = m_data.expand;
		_consumption = m_data.consumption;
		_memberNumUP = m_data.memberNumUP;
		base.Parse (node);
}
	public override string ToString()
	{
		return string.Format("Corpsexpansion:[,expand={0},consumption={1},memberNumUP={2}]",expand,consumption,memberNumUP);
	}
	public override void Clear()
	{
	}

	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Slot order expand, consumption, memberNumUP matches CopyTo. Every slot must be a boxed int,
	/// so a null slot throws NullReferenceException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		_expand = (int)obj[0];
		_consumption = (int)obj[1];
		_memberNumUP = (int)obj[2];
	}
	public object[] CopyTo()
	{
		object[] objs=new object[3];
		objs[0] = this._expand;
		objs[1] = this._consumption;
		objs[2] = this._memberNumUP;
		return objs;
	}
}
