/*
 * Holds a season's integer qualifying value along with start and end values kept as unparsed
 * strings, loaded from XML or a SeasontimeScript asset. It reads no id and overrides no id of its
 * own.
 */
using System.Xml;
using UnityEngine;

public class Seasontime : XmlObject
{
	private int _qualifying;

	private string _start;

	private string _endseason;

	public int qualifying => _qualifying;

	public string start => _start;

	public string endseason => _endseason;

	/// <summary>
	/// start and endseason are stored as raw text with no date parsing, so a malformed value is not
	/// caught here.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("qualifying") != null)
		{
			_qualifying = int.Parse(node.SelectSingleNode("qualifying").InnerText);
		}
		if (node.SelectSingleNode("start") != null)
		{
			_start = node.SelectSingleNode("start").InnerText;
		}
		if (node.SelectSingleNode("endseason") != null)
		{
			_endseason = node.SelectSingleNode("endseason").InnerText;
		}
		base.Parse(node);
	}

	public override void Parse(ScriptableBase node)
	{
		SeasontimeScript seasontimeScript = (SeasontimeScript)((ScriptableObject)node);
		_qualifying = seasontimeScript.qualifying;
		_start = seasontimeScript.start;
		_endseason = seasontimeScript.endseason;
		base.Parse(node);
	}

	public override string ToString()
	{
		return "Seasontime:[,qualifying=" + qualifying + ",start=" + start + ",endseason=" + endseason + "]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// The order is qualifying, start, endseason, and slot 0 must be a boxed int.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_qualifying = (int)obj[0];
			_start = (string)obj[1];
			_endseason = (string)obj[2];
		}
	}

	public object[] CopyTo()
	{
		return new object[3] { _qualifying, _start, _endseason };
	}
}
