/*
 * Loads a scene material row from XML. The id and puncturedlevel are read as integers, while the
 * description, the bullet image and sound names, and five mark strings are kept as raw text.
 * ToString then lists all ten fields in the order Parse reads them.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class ScenematerialScript : ScriptableBase
{
	public int id;

	public string description;

	public int puncturedlevel;

	public string bulletsimg;

	public string bulletssound;

	public string mark1;

	public string mark2;

	public string mark3;

	public string mark4;

	public string mark5;

    public ScenematerialScript()
	{
	}

	/// <summary>
	/// Only id and puncturedlevel can throw, because every other element is copied as text. A
	/// present but empty mark element sets its field to an empty string, while an absent one leaves
	/// it null.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("description") != null)
		{
			this.description = node.SelectSingleNode("description").InnerText;
		}
		if (node.SelectSingleNode("puncturedlevel") != null)
		{
			this.puncturedlevel = int.Parse(node.SelectSingleNode("puncturedlevel").InnerText);
		}
		if (node.SelectSingleNode("bulletsimg") != null)
		{
			this.bulletsimg = node.SelectSingleNode("bulletsimg").InnerText;
		}
		if (node.SelectSingleNode("bulletssound") != null)
		{
			this.bulletssound = node.SelectSingleNode("bulletssound").InnerText;
		}
		// The five mark elements are read independently, so a row may supply mark3 without mark1
		// or mark2.
		if (node.SelectSingleNode("mark1") != null)
		{
			this.mark1 = node.SelectSingleNode("mark1").InnerText;
		}
		if (node.SelectSingleNode("mark2") != null)
		{
			this.mark2 = node.SelectSingleNode("mark2").InnerText;
		}
		if (node.SelectSingleNode("mark3") != null)
		{
			this.mark3 = node.SelectSingleNode("mark3").InnerText;
		}
		if (node.SelectSingleNode("mark4") != null)
		{
			this.mark4 = node.SelectSingleNode("mark4").InnerText;
		}
		if (node.SelectSingleNode("mark5") != null)
		{
			this.mark5 = node.SelectSingleNode("mark5").InnerText;
		}
	}

	public override string ToString()
	{
		return string.Format("ScenematerialScript:[,id={0},description={1},puncturedlevel={2},bulletsimg={3},bulletssound={4},mark1={5},mark2={6},mark3={7},mark4={8},mark5={9}]", new object[]
		{
			this.id,
			this.description,
			this.puncturedlevel,
			this.bulletsimg,
			this.bulletssound,
			this.mark1,
			this.mark2,
			this.mark3,
			this.mark4,
			this.mark5
		});
	}
}
