/*
 * Holds one level row of six ints and one string, show. The values come from an XML element, a
 * CorpsinfoScript or a 7-slot object array, and CopyTo and CopyFrom share the same slot order.
 * Neither Parse overload touches id or name.
 */
using System.Xml;
public class Corpsinfo:XmlObject
{
		private int _level;
		private int _exp;
		private int _memberNum;
		/// <summary>
		/// The only string field. Slot 3 in CopyTo and CopyFrom, and the only slot that may hold
		/// null.
		/// </summary>
		private string _show;
		private int _consume;
		private int _vicecaptain;
		private int _elite;



public Corpsinfo ()
{
}
public int level {
		get {
				return this._level;
		}
}
public int exp {
		get {
				return this._exp;
		}
}
public int memberNum {
		get {
				return this._memberNum;
		}
}
public string show {
		get {
				return this._show;
		}
}
public int consume {
		get {
				return this._consume;
		}
}
public int vicecaptain {
		get {
				return this._vicecaptain;
		}
}
public int elite {
		get {
				return this._elite;
		}
}
public override void Parse(XmlNode node)
{
// Each present element is parsed. An absent one keeps the previous value, so a row missing "exp"
// keeps exp at 0 on a fresh object. Bad numeric text throws FormatException and leaves the fields
// before it already set.
if(node.SelectSingleNode("level")!=null)
_level = int.Parse(node.SelectSingleNode("level").InnerText);
if(node.SelectSingleNode("exp")!=null)
_exp = int.Parse(node.SelectSingleNode("exp").InnerText);
if(node.SelectSingleNode("memberNum")!=null)
_memberNum = int.Parse(node.SelectSingleNode("memberNum").InnerText);
if(node.SelectSingleNode("show")!=null)
_show = node.SelectSingleNode("show").InnerText;
if(node.SelectSingleNode("consume")!=null)
_consume = int.Parse(node.SelectSingleNode("consume").InnerText);
if(node.SelectSingleNode("vicecaptain")!=null)
_vicecaptain = int.Parse(node.SelectSingleNode("vicecaptain").InnerText);
if(node.SelectSingleNode("elite")!=null)
_elite = int.Parse(node.SelectSingleNode("elite").InnerText);
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		// A node that is not a CorpsinfoScript gives null here and a NullReferenceException on the
		// next line. Otherwise all seven fields are overwritten.
		CorpsinfoScript m_data=node as CorpsinfoScript;
		_level = m_data.level;
		_exp = m_data.exp;
		_memberNum = m_data.memberNum;
		_show = m_data.show;
		_consume = m_data.consume;
		_vicecaptain = m_data.vicecaptain;
		_elite = m_data.elite;
		base.Parse (node);
}
	public override string ToString()
	{
		return string.Format("Corpsinfo:[,level={0},exp={1},memberNum={2},show={3},consume={4},vicecaptain={5},elite={6}]",level,exp,memberNum,show,consume,vicecaptain,elite);
	}
	public override void Clear()
	{
	}

	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Slots 0 to 6 follow CopyTo. The int slots need boxed ints, so a boxed long throws
	/// InvalidCastException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		_level = (int)obj[0];
		_exp = (int)obj[1];
		_memberNum = (int)obj[2];
		_show = (string)obj[3];
		_consume = (int)obj[4];
		_vicecaptain = (int)obj[5];
		_elite = (int)obj[6];
	}
	public object[] CopyTo()
	{
		// The seven slots follow field declaration order: level, exp, memberNum, show, consume,
		// vicecaptain, elite.
		object[] objs=new object[7];
		objs[0] = this._level;
		objs[1] = this._exp;
		objs[2] = this._memberNum;
		objs[3] = this._show;
		objs[4] = this._consume;
		objs[5] = this._vicecaptain;
		objs[6] = this._elite;
		return objs;
	}
}
