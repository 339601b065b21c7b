/*
 * Builds a skin record from an XML node. Integer fields go through int.Parse, the picture, sprite,
 * square and mode identifiers are kept as raw text, and the source element becomes a string array.
 * Parse overwrites only the fields whose elements exist, so calling it again on a reused instance
 * keeps earlier values for missing elements. ToString lists all seventeen fields in the order
 * Parse reads them.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class SkinScript : ScriptableBase
{
	public int id;

	public string name;

	public string description;

	public string picid;

	public string spriteid;

	public string squareid;

	public string squareid2;

	/// <summary>
	/// Holds the element named "class". The field has a different name because class is a C#
	/// keyword, and ToString labels it "class" again to match the data.
	/// </summary>
	public int classType;

	public int subclass;

	public int weaponsoft;

	public int position;

	public int serverclass;

	public int quality;

	public string mode1;

	public string mode2;

	public int gender;

	/// <summary>
	/// Filled from the source element's text by ParseToStrArr. It stays null when that element is
	/// absent.
	/// </summary>
	public string[] source;

    public SkinScript()
	{
	}

	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("description") != null)
		{
			this.description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("picid") != null)
		{
			this.picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("spriteid") != null)
		{
			this.spriteid = node.SelectSingleNode("spriteid").InnerText;
		}
		if (node.SelectSingleNode("squareid") != null)
		{
			this.squareid = node.SelectSingleNode("squareid").InnerText;
		}
		if (node.SelectSingleNode("squareid2") != null)
		{
			this.squareid2 = node.SelectSingleNode("squareid2").InnerText;
		}
		// The lookup uses "class", not "classType", so a data file with a classType element would
		// leave this field at 0.
		if (node.SelectSingleNode("class") != null)
		{
			this.classType = int.Parse(node.SelectSingleNode("class").InnerText);
		}
		if (node.SelectSingleNode("subclass") != null)
		{
			this.subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null)
		{
			this.weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("position") != null)
		{
			this.position = int.Parse(node.SelectSingleNode("position").InnerText);
		}
		if (node.SelectSingleNode("serverclass") != null)
		{
			this.serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
		}
		if (node.SelectSingleNode("quality") != null)
		{
			this.quality = int.Parse(node.SelectSingleNode("quality").InnerText);
		}
		if (node.SelectSingleNode("mode1") != null)
		{
			this.mode1 = node.SelectSingleNode("mode1").InnerText;
		}
		if (node.SelectSingleNode("mode2") != null)
		{
			this.mode2 = node.SelectSingleNode("mode2").InnerText;
		}
		if (node.SelectSingleNode("gender") != null)
		{
			this.gender = int.Parse(node.SelectSingleNode("gender").InnerText);
		}
		if (node.SelectSingleNode("source") != null)
		{
			this.source = ParseToStrArr(node.SelectSingleNode("source").InnerText);
		}
	}

	public override string ToString()
	{
		// An array argument is formatted with its default ToString, so source appears as its type
		// name, System.String[], rather than its entries.
		return string.Format("SkinScript:[,id={0},name={1},description={2},picid={3},spriteid={4},squareid={5},squareid2={6},class={7},subclass={8},weaponsoft={9},position={10},serverclass={11},quality={12},mode1={13},mode2={14},gender={15},source={16}]", new object[]
		{
			this.id,
			this.name,
			this.description,
			this.picid,
			this.spriteid,
			this.squareid,
			this.squareid2,
			this.classType,
			this.subclass,
			this.weaponsoft,
			this.position,
			this.serverclass,
			this.quality,
			this.mode1,
			this.mode2,
			this.gender,
			this.source
		});
	}
}
