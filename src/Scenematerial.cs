/*
 * Holds a scene material record of a description, an integer punctured level, bullet image and
 * sound names, and five mark strings. It is filled from XML children or a ScenematerialScript
 * asset and copied shallowly with Copy. It also converts to and from a ten-slot object array whose
 * order CopyTo and CopyFrom share.
 */
using System.Xml;
using UnityEngine;

public class Scenematerial : XmlObject
{
	private string _description;

	private int _puncturedlevel;

	private string _bulletsimg;

	private string _bulletssound;

	private string _mark1;

	private string _mark2;

	private string _mark3;

	private string _mark4;

	private string _mark5;

	public override int id => _id;

	public string description => _description;

	public int puncturedlevel => _puncturedlevel;

	public string bulletsimg => _bulletsimg;

	public string bulletssound => _bulletssound;

	public string mark1 => _mark1;

	public string mark2 => _mark2;

	public string mark3 => _mark3;

	public string mark4 => _mark4;

	public string mark5 => _mark5;

	/// <summary>
	/// Only id and puncturedlevel go through int.Parse, and every other child is stored as raw
	/// text. An empty element gives an empty string, while a missing one leaves its field as it
	/// was.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("description") != null)
		{
			_description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("puncturedlevel") != null)
		{
			_puncturedlevel = int.Parse(node.SelectSingleNode("puncturedlevel").InnerText);
		}
		if (node.SelectSingleNode("bulletsimg") != null)
		{
			_bulletsimg = node.SelectSingleNode("bulletsimg").InnerText;
		}
		if (node.SelectSingleNode("bulletssound") != null)
		{
			_bulletssound = node.SelectSingleNode("bulletssound").InnerText;
		}
		if (node.SelectSingleNode("mark1") != null)
		{
			_mark1 = node.SelectSingleNode("mark1").InnerText;
		}
		if (node.SelectSingleNode("mark2") != null)
		{
			_mark2 = node.SelectSingleNode("mark2").InnerText;
		}
		if (node.SelectSingleNode("mark3") != null)
		{
			_mark3 = node.SelectSingleNode("mark3").InnerText;
		}
		if (node.SelectSingleNode("mark4") != null)
		{
			_mark4 = node.SelectSingleNode("mark4").InnerText;
		}
		if (node.SelectSingleNode("mark5") != null)
		{
			_mark5 = node.SelectSingleNode("mark5").InnerText;
		}
		base.Parse(node);
	}

	/// <summary>
	/// Overwrites all ten fields, even with null, and the cast throws when node is not a
	/// ScenematerialScript.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		ScenematerialScript scenematerialScript = (ScenematerialScript)((ScriptableObject)node);
		_id = scenematerialScript.id;
		_description = scenematerialScript.description;
		_puncturedlevel = scenematerialScript.puncturedlevel;
		_bulletsimg = scenematerialScript.bulletsimg;
		_bulletssound = scenematerialScript.bulletssound;
		_mark1 = scenematerialScript.mark1;
		_mark2 = scenematerialScript.mark2;
		_mark3 = scenematerialScript.mark3;
		_mark4 = scenematerialScript.mark4;
		_mark5 = scenematerialScript.mark5;
		base.Parse(node);
	}

	public override string ToString()
	{
		// A leading "[," comes before id, and null strings print as nothing.
		return $"Scenematerial:[,id={id},description={description},puncturedlevel={puncturedlevel},bulletsimg={bulletsimg},bulletssound={bulletssound},mark1={mark1},mark2={mark2},mark3={mark3},mark4={mark4},mark5={mark5}]";
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return MemberwiseClone();
	}

	/// <summary>
	/// Index 2 is the only int slot besides index 0, and mark1 through mark5 sit at indices 5 to 9.
	/// A null array is ignored, and a wrong boxed type at 0 or 2 throws InvalidCastException.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj != null)
		{
			_id = (int)obj[0];
			_description = (string)obj[1];
			_puncturedlevel = (int)obj[2];
			_bulletsimg = (string)obj[3];
			_bulletssound = (string)obj[4];
			_mark1 = (string)obj[5];
			_mark2 = (string)obj[6];
			_mark3 = (string)obj[7];
			_mark4 = (string)obj[8];
			_mark5 = (string)obj[9];
		}
	}

	/// <summary>
	/// Produces the layout CopyFrom expects, boxing id and puncturedlevel.
	/// </summary>
	public object[] CopyTo()
	{
		return new object[10] { _id, _description, _puncturedlevel, _bulletsimg, _bulletssound, _mark1, _mark2, _mark3, _mark4, _mark5 };
	}
}
