/*
 * Holds one record of three integers (id, consumption and activationtime), filled from XML child
 * elements or from a VipactivationScript. ToString prints it, and CopyTo and CopyFrom move it as a
 * 3-slot array in that order.
 */
using System.Xml;

public class Vipactivation : XmlObject
{
	private int _consumption;
	private int _activationtime;

	public override int id
	{
		get
		{
			return this._id;
		}
	}

	public int consumption
	{
		get
		{
			return this._consumption;
		}
	}

	public int activationtime
	{
		get
		{
			return this._activationtime;
		}
	}

	/// <summary>
	/// Missing elements keep their old values; for example,
	/// &lt;consumption&gt;50&lt;/consumption&gt; alone sets only consumption to 50, while
	/// non-numeric text throws.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("consumption") != null)
		{
			this._consumption = int.Parse(node.SelectSingleNode("consumption").InnerText);
		}
		if (node.SelectSingleNode("activationtime") != null)
		{
			this._activationtime = int.Parse(node.SelectSingleNode("activationtime").InnerText);
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		VipactivationScript vipactivationScript = (VipactivationScript)node;
		this._id = vipactivationScript.id;
		this._consumption = vipactivationScript.consumption;
		this._activationtime = vipactivationScript.activationtime;
		base.Parse(node);
	}

	public override string ToString()
	{
		return string.Format("Vipactivation:[,id={0},consumption={1},activationtime={2}]", this.id, this.consumption, this.activationtime);
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		// The fields declared here are all ints, so the clone shares none of them with the
		// original.
		return base.MemberwiseClone();
	}

	public void CopyFrom(object[] obj)
	{
		if (obj == null)
		{
			return;
		}
		// Each slot must be a boxed int; a missing slot or a value of another type throws after
		// the earlier fields were set.
		this._id = (int)obj[0];
		this._consumption = (int)obj[1];
		this._activationtime = (int)obj[2];
	}

	public object[] CopyTo()
	{
		return new object[]
		{
			this._id,
			this._consumption,
			this._activationtime
		};
	}
}
