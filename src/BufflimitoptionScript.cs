/*
 * Reads one record of integer values from XML. Apart from id and name, every field is an int taken
 * with int.Parse from the child element of the same name. Parse skips absent elements, so their
 * fields stay as they were, and ToString lists all eleven values in declaration order.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class BufflimitoptionScript : ScriptableBase
{
	public int id;
	public string name;
	public int fire;
	public int mirror;
	public int squat;
	public int discard;
	public int reload;
	public int changegun;
	public int skill;
	public int turn;
	public int moveing;

	public BufflimitoptionScript()
	{
	}
	/// <summary>
	/// Each element is looked up by a relative name, so only direct children of node count, and if
	/// a name occurs twice only the first is read. Text such as "1.0" or an empty element makes
	/// int.Parse throw, and fields set before that keep their new values.
	/// </summary>
	public override void Parse(System.Xml.XmlNode node)
	{
		if(node.SelectSingleNode("id") != null)
		{
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		}

		if(node.SelectSingleNode("name") != null)
		{
			name = node.SelectSingleNode("name").InnerText;
		}

		if(node.SelectSingleNode("fire") != null)
		{
			fire = int.Parse(node.SelectSingleNode("fire").InnerText);
		}

		if(node.SelectSingleNode("mirror") != null)
		{
			mirror = int.Parse(node.SelectSingleNode("mirror").InnerText);
		}

		if(node.SelectSingleNode("squat") != null)
		{
			squat = int.Parse(node.SelectSingleNode("squat").InnerText);
		}

		if(node.SelectSingleNode("discard") != null)
		{
			discard = int.Parse(node.SelectSingleNode("discard").InnerText);
		}

		if(node.SelectSingleNode("reload") != null)
		{
			reload = int.Parse(node.SelectSingleNode("reload").InnerText);
		}

		if(node.SelectSingleNode("changegun") != null)
		{
			changegun = int.Parse(node.SelectSingleNode("changegun").InnerText);
		}

		if(node.SelectSingleNode("skill") != null)
		{
			skill = int.Parse(node.SelectSingleNode("skill").InnerText);
		}

		if(node.SelectSingleNode("turn") != null)
		{
			turn = int.Parse(node.SelectSingleNode("turn").InnerText);
		}

		if(node.SelectSingleNode("moveing") != null)
		{
			moveing = int.Parse(node.SelectSingleNode("moveing").InnerText);
		}

	}





	public override string ToString()
	{
		return string.Format("BufflimitoptionScript:[,id={0},name={1},fire={2},mirror={3},squat={4},discard={5},reload={6},changegun={7},skill={8},turn={9},moveing={10}]", id, name, fire, mirror, squat, discard, reload, changegun, skill, turn, moveing);
	}
}
