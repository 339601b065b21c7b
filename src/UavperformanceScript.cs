/*
 * Fills the row object from an XML node and renders it as text. Only id goes through int.Parse;
 * every other field takes the element's inner text as it stands. A field whose element is absent
 * keeps its previous value, which is null on a new object.
 */
using System;
using System.Xml;

/// <summary>
/// Drone look row: pictures, icon, animation, sounds and motions.
/// </summary>
[Serializable]
public class UavperformanceScript : ScriptableBase
{
	public int id;

	public string picid;

	public string icon;

	public string animation;

	public string standbysound;

	public string movesound;

	public string pursuitsound;

	public string reloadsound;

	public string deathsound;

	public string standbymation;

	public string movemation;

	public string pursuitmation;

	public string deathmation;

	public string fireicon;

	public UavperformanceScript()
	{
	}

	/// <summary>
	/// A present but empty element sets its field to an empty string, while an absent one leaves it
	/// null, so readers must check for both. Only a bad id can throw here, as a FormatException or
	/// OverflowException from int.Parse; the string fields never fail. If an element holds child
	/// elements, InnerText joins all their text into one string.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("picid") != null)
		{
			this.picid = node.SelectSingleNode("picid").InnerText;
		}
		if (node.SelectSingleNode("icon") != null)
		{
			this.icon = node.SelectSingleNode("icon").InnerText;
		}
		if (node.SelectSingleNode("animation") != null)
		{
			this.animation = node.SelectSingleNode("animation").InnerText;
		}
		if (node.SelectSingleNode("standbysound") != null)
		{
			this.standbysound = node.SelectSingleNode("standbysound").InnerText;
		}
		if (node.SelectSingleNode("movesound") != null)
		{
			this.movesound = node.SelectSingleNode("movesound").InnerText;
		}
		if (node.SelectSingleNode("pursuitsound") != null)
		{
			this.pursuitsound = node.SelectSingleNode("pursuitsound").InnerText;
		}
		if (node.SelectSingleNode("reloadsound") != null)
		{
			this.reloadsound = node.SelectSingleNode("reloadsound").InnerText;
		}
		if (node.SelectSingleNode("deathsound") != null)
		{
			this.deathsound = node.SelectSingleNode("deathsound").InnerText;
		}
		if (node.SelectSingleNode("standbymation") != null)
		{
			this.standbymation = node.SelectSingleNode("standbymation").InnerText;
		}
		if (node.SelectSingleNode("movemation") != null)
		{
			this.movemation = node.SelectSingleNode("movemation").InnerText;
		}
		if (node.SelectSingleNode("pursuitmation") != null)
		{
			this.pursuitmation = node.SelectSingleNode("pursuitmation").InnerText;
		}
		if (node.SelectSingleNode("deathmation") != null)
		{
			this.deathmation = node.SelectSingleNode("deathmation").InnerText;
		}
		if (node.SelectSingleNode("fireicon") != null)
		{
			this.fireicon = node.SelectSingleNode("fireicon").InnerText;
		}
	}

	/// <summary>
	/// Null fields print as empty text, so this output cannot tell an absent element from an empty
	/// one.
	/// </summary>
	public override string ToString()
	{
		return string.Format("UavperformanceScript:[,id={0},picid={1},icon={2},animation={3},standbysound={4},movesound={5},pursuitsound={6},reloadsound={7},deathsound={8},standbymation={9},movemation={10},pursuitmation={11},deathmation={12},fireicon={13}]", id, picid, icon, animation, standbysound, movesound, pursuitsound, reloadsound, deathsound, standbymation, movemation, pursuitmation, deathmation, fireicon);
	}
}
