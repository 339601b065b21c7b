/*
 * Holds one country as id, name and the string flge. The values are filled from an XML element, a
 * CountryScript or a 3-slot object array, and CopyTo writes them back in that order.
 * CountryXToData keys these objects by id.
 */
using System.Xml;
public class Country:XmlObject
{
		private string _flge;



public Country ()
{
}
public override int id {
		get {
				return this._id;
		}
}
public override string name {
		get {
				return this._name;
		}
}
public string flge {
		get {
				return this._flge;
		}
}
/// <summary>
/// Only id is parsed as a number. A missing "id" element leaves it at 0, so such rows would all
/// share key 0 in CountryXToData.
/// </summary>
public override void Parse(XmlNode node)
{
if(node.SelectSingleNode("id")!=null)
_id = int.Parse(node.SelectSingleNode("id").InnerText);
if(node.SelectSingleNode("name")!=null)
_name = node.SelectSingleNode("name").InnerText;
if(node.SelectSingleNode("flge")!=null)
_flge = node.SelectSingleNode("flge").InnerText;
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		CountryScript m_data=node as CountryScript;
		_id = m_data.id;
		_name = m_data.name;
		_flge = m_data.flge;
		base.Parse (node);
}
	public override string ToString()
	{
		return string.Format("Country:[,id={0},name={1},flge={2}]",id,name,flge);
	}
	public override void Clear()
	{
	}

	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Slot 0 must be a boxed int. Slots 1 and 2 are strings and may be null.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_flge = (string)obj[2];
	}
	public object[] CopyTo()
	{
		object[] objs=new object[3];
		objs[0] = this._id;
		objs[1] = this._name;
		objs[2] = this._flge;
		return objs;
	}
}
