/*
 * Holds one roulette entry of six integers and a picture string, keyed by uid rather than the
 * inherited id. It is loaded from XML or a RouletteScript asset and exchanged through a seven-slot
 * object array.
 */
using System.Xml;
using UnityEngine;

public class Roulette : XmlObject
{
	private int _uid;

	private int _grid;

	private int _itemid;

	private int _mun;

	private int _rate;

	private int _odds;

	private string _picid;

	public int uid => _uid;

	public int grid => _grid;

	public int itemid => _itemid;

	public int mun => _mun;

	public int rate => _rate;

	public int odds => _odds;

	public string picid => _picid;

	/// <summary>
	/// Each child is optional and a missing one keeps its field's previous value. A non-integer in
	/// any of the six numeric children throws from int.Parse.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("uid") != null)
		{
			_uid = int.Parse(node.SelectSingleNode("uid").InnerText);
		}
		if (node.SelectSingleNode("grid") != null)
		{
			_grid = int.Parse(node.SelectSingleNode("grid").InnerText);
		}
		if (node.SelectSingleNode("itemid") != null)
		{
			_itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
		}
		if (node.SelectSingleNode("mun") != null)
		{
			_mun = int.Parse(node.SelectSingleNode("mun").InnerText);
		}
		if (node.SelectSingleNode("rate") != null)
		{
			_rate = int.Parse(node.SelectSingleNode("rate").InnerText);
		}
		if (node.SelectSingleNode("odds") != null)
		{
			_odds = int.Parse(node.SelectSingleNode("odds").InnerText);
		}
		if (node.SelectSingleNode("picid") != null)
		{
			_picid = node.SelectSingleNode("picid").InnerText;
		}
		base.Parse(node);
	}

	/// <summary>
	/// Copies all seven fields unconditionally, and the cast throws if node is a different script
	/// type.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		RouletteScript rouletteScript = (RouletteScript)((ScriptableObject)node);
		_uid = rouletteScript.uid;
		_grid = rouletteScript.grid;
		_itemid = rouletteScript.itemid;
		_mun = rouletteScript.mun;
		_rate = rouletteScript.rate;
		_odds = rouletteScript.odds;
		_picid = rouletteScript.picid;
		base.Parse(node);
	}

	public override string ToString()
	{
		return $"Roulette:[,uid={uid},grid={grid},itemid={itemid},mun={mun},rate={rate},odds={odds},picid={picid}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The order is uid, grid, itemid, mun, rate, odds, picid, and the first six must be boxed
	/// ints. A shorter array throws after the earlier slots are assigned.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_uid = (int)obj[0];
			_grid = (int)obj[1];
			_itemid = (int)obj[2];
			_mun = (int)obj[3];
			_rate = (int)obj[4];
			_odds = (int)obj[5];
			_picid = (string)obj[6];
		}
	}

	public object[] CopyTo()
	{
		return new object[7] { _uid, _grid, _itemid, _mun, _rate, _odds, _picid };
	}
}
