/*
 * Holds one record of an id and two strings, pic and des, filled from XML child elements or from a
 * VersionpicScript. CopyTo and CopyFrom move the same three values as a positional array, with id
 * at 0, pic at 1 and des at 2.
 */
using System.Xml;

public class Versionpic : XmlObject
{
	private string _pic;
	private string _des;

	public override int id
	{
		get
		{
			return this._id;
		}
	}

	public string pic
	{
		get
		{
			return this._pic;
		}
	}

	public string des
	{
		get
		{
			return this._des;
		}
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			// Empty or non-numeric id text throws before pic and des are read, and base.Parse is
			// skipped.
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("pic") != null)
		{
			this._pic = node.SelectSingleNode("pic").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			this._des = node.SelectSingleNode("des").InnerText;
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		VersionpicScript versionpicScript = (VersionpicScript)node;
		this._id = versionpicScript.id;
		this._pic = versionpicScript.pic;
		this._des = versionpicScript.des;
		base.Parse(node);
	}

	public override string ToString()
	{
		return string.Format("Versionpic:[,id={0},pic={1},des={2}]", this.id, this.pic, this.des);
	}

	public override void Clear()
	{
	}

	/// <summary>
	/// The fields declared here are an int and two immutable strings, so the clone shares nothing
	/// changeable with them.
	/// </summary>
	public override object Copy()
	{
		return base.MemberwiseClone();
	}

	public void CopyFrom(object[] obj)
	{
		if (obj == null)
		{
			return;
		}
		this._id = (int)obj[0];
		this._pic = (string)obj[1];
		this._des = (string)obj[2];
	}

	public object[] CopyTo()
	{
		return new object[]
		{
			this._id,
			this._pic,
			this._des
		};
	}
}
