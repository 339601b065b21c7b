/*
 * Holds one entry of id, icon, content text, Url string and int type as read-only values. The
 * values come from an XML element, a ConnectScript or a 5-slot object array, and CopyTo writes the
 * same layout that CopyFrom reads.
 */
using System.Xml;
public class Connect:XmlObject
{
		private string _icon;
		private string _content;
		private string _Url;
		private int _type;



public Connect ()
{
}
/// <summary>
/// Returns the inherited _id, which Parse sets from the "id" element or the script's id.
/// </summary>
public override int id {
		get {
				return this._id;
		}
}
public string icon {
		get {
				return this._icon;
		}
}
public string content {
		get {
				return this._content;
		}
}
public string Url {
		get {
				return this._Url;
		}
}
public int type {
		get {
				return this._type;
		}
}
public override void Parse(XmlNode node)
{
// Only id and type go through int.Parse and can throw on bad text. The three strings are taken
// as-is, including empty text.
if(node.SelectSingleNode("id")!=null)
_id = int.Parse(node.SelectSingleNode("id").InnerText);
if(node.SelectSingleNode("icon")!=null)
_icon = node.SelectSingleNode("icon").InnerText;
if(node.SelectSingleNode("content")!=null)
_content = node.SelectSingleNode("content").InnerText;
if(node.SelectSingleNode("Url")!=null)
_Url = node.SelectSingleNode("Url").InnerText;
if(node.SelectSingleNode("type")!=null)
_type = int.Parse(node.SelectSingleNode("type").InnerText);
base.Parse (node);
}
public override void Parse(ScriptableBase node)
{
		// A node that is not a ConnectScript makes m_data null, and the next line throws
		// NullReferenceException.
		ConnectScript m_data=node as ConnectScript;
		_id = m_data.id;
		_icon = m_data.icon;
		_content = m_data.content;
		_Url = m_data.Url;
		_type = m_data.type;
		base.Parse (node);
}
	public override string ToString()
	{
		return string.Format("Connect:[,id={0},icon={1},content={2},Url={3},type={4}]",id,icon,content,Url,type);
	}
	public override void Clear()
	{
	}

	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Slots 0 and 4 must be boxed ints, while the string slots 1 to 3 may be null. The indexes
	/// must stay aligned with CopyTo.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
			if(obj==null)return;
		_id = (int)obj[0];
		_icon = (string)obj[1];
		_content = (string)obj[2];
		_Url = (string)obj[3];
		_type = (int)obj[4];
	}
	public object[] CopyTo()
	{
		object[] objs=new object[5];
		objs[0] = this._id;
		objs[1] = this._icon;
		objs[2] = this._content;
		objs[3] = this._Url;
		objs[4] = this._type;
		return objs;
	}
}
