/*
 * Holds one help entry with an id, a title and content. It is loaded from an XML element or a
 * GuildhelpScript asset, and it is copied to or from a three-slot object array: 0 id, 1 title, 2
 * content.
 */
using System.Xml;

public class Guildhelp : XmlObject
{
	//标题
	private string _title;
	//内容
	private string _content;
	public Guildhelp ()
	{
	}
	public override int id
	{
		get
		{
			return _id;
		}
	}
	public string title
	{
		get
		{
			return _title;
		}
	}
	public string content
	{
		get
		{
			return _content;
		}
	}
	/// <summary>
	/// A missing title or content element leaves that field null. A non-numeric or empty id makes
	/// int.Parse throw.
	/// </summary>
	public override void Parse (XmlNode node)
	{
		if (node.SelectSingleNode ("id") != null) {
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("title")!=null)
		{
			_title = node.SelectSingleNode("title").InnerText;
		}
		if (node.SelectSingleNode("content")!=null)
		{
			_content = node.SelectSingleNode("content").InnerText;
		}
		base.Parse (node);
	}
	public override void Parse (ScriptableBase node)
	{
		GuildhelpScript temp= (GuildhelpScript) node;
		_id = temp.id;
		_title = temp.title;
		_content = temp.content;
		base.Parse(node);
	}
	
	public override string ToString ()
	{
		return	string.Format("Guildhelp:[,id={0},title={1},content={2}]", id, title, content);
	}

	//释放
	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return this.MemberwiseClone ();
	}
	/// <summary>
	/// A null array is ignored. Otherwise the array must hold slots 0 to 2 in CopyTo's order, with
	/// a boxed int in slot 0.
	/// </summary>
	public void CopyFrom (object[] obj)
	{
		if (obj == null) {
			return;
		}
		_id=(int)obj[0];
		_title=(string)obj[1];
		_content=(string)obj[2];

	}
	public object[] CopyTo()
	{
		object[] obj = new object[3];
		obj[0] = _id;
		obj[1] = _title;
		obj[2] = _content;
		
		return obj;
	}
}
