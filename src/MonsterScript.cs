/*
 * Holds one monster record read from XML. Parse copies each recognised child element of a node
 * into the public field of the same name, converting numeric ones with int.Parse, and ToString
 * renders every field for logging. A field whose element is absent keeps its current value, so a
 * fresh instance leaves it at 0 or null.
 */
using UnityEngine;
using System;

/// <summary>
/// Marked serializable so the engine's serializer can store the public fields of this record.
/// </summary>
[Serializable]
public class MonsterScript : ScriptableBase
{
	public int id;
	public string name;
	public string description;
	public string model;
	public int type;
	public int nextstep;
	public int hp;
	public int atk;
	public int def;
	public int range;
	public int detection;
	public int move;
	public int skill1;
	public int skill2;
	public int skill3;
	public int drop;

	
	public MonsterScript()
	{
	}
	
	/// <summary>
	/// Each element is looked up twice, once for the null check and once to read it, and when the
	/// node has several children with the same name the first one wins. A non-numeric or empty
	/// value makes int.Parse throw, which leaves the fields read before it assigned and the later
	/// ones untouched.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		// int.Parse accepts surrounding whitespace, so <id> 120 </id> yields 120, while a value
		// beyond the int range raises OverflowException.
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("description") != null)
			description = node.SelectSingleNode("description").InnerText;
		if(node.SelectSingleNode("model") != null)
			model = node.SelectSingleNode("model").InnerText;
		if(node.SelectSingleNode("type") != null)
			type = int.Parse(node.SelectSingleNode("type").InnerText);
		if(node.SelectSingleNode("nextstep") != null)
			nextstep = int.Parse(node.SelectSingleNode("nextstep").InnerText);
		if(node.SelectSingleNode("hp") != null)
			hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		if(node.SelectSingleNode("atk") != null)
			atk = int.Parse(node.SelectSingleNode("atk").InnerText);
		if(node.SelectSingleNode("def") != null)
			def = int.Parse(node.SelectSingleNode("def").InnerText);
		if(node.SelectSingleNode("range") != null)
			range = int.Parse(node.SelectSingleNode("range").InnerText);
		if(node.SelectSingleNode("detection") != null)
			detection = int.Parse(node.SelectSingleNode("detection").InnerText);
		if(node.SelectSingleNode("move") != null)
			move = int.Parse(node.SelectSingleNode("move").InnerText);
		if(node.SelectSingleNode("skill1") != null)
			skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
		if(node.SelectSingleNode("skill2") != null)
			skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
		if(node.SelectSingleNode("skill3") != null)
			skill3 = int.Parse(node.SelectSingleNode("skill3").InnerText);
		if(node.SelectSingleNode("drop") != null)
			drop = int.Parse(node.SelectSingleNode("drop").InnerText);
	}
	
	public override string ToString() {
		return string.Format("MonsterScript:[,id={0},name={1},description={2},model={3},type={4},nextstep={5},hp={6},atk={7},def={8},range={9},detection={10},move={11},skill1={12},skill2={13},skill3={14},drop={15}]",id,name,description,model,type,nextstep,hp,atk,def,range,detection,move,skill1,skill2,skill3,drop);
	}
}
