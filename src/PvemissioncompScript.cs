/*
 * Holds one mission component record read from same-named XML child elements. It has monster
 * position id and item position arrays built by ParseToIntArr, two condition codes each with a
 * parameter, and music and sound ids.
 */
using UnityEngine;
using System;

[Serializable]
public class PvemissioncompScript : ScriptableBase
{
	public int id;
	public int[] monsterPosIds;
	public int[] itemPos;
	/// <summary>
	/// msCondition1 pairs with conditionParam1, and msCondition2 with conditionParam2. Parse reads
	/// each condition before its parameter, but either element can be absent on its own.
	/// </summary>
	public int msCondition1;
	public int conditionParam1;
	public int msCondition2;
	public int conditionParam2;
	public int musicId;
	public int evrSoundId;

	
	public PvemissioncompScript()
	{
	}
	
	/// <summary>
	/// A fresh instance parsed from a node holding only &lt;id&gt;7&lt;/id&gt; ends with id 7, both
	/// arrays null and every other int 0.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("monsterPosIds") != null)
			monsterPosIds = ParseToIntArr(node.SelectSingleNode("monsterPosIds").InnerText);
		if(node.SelectSingleNode("itemPos") != null)
			itemPos = ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
		if(node.SelectSingleNode("msCondition1") != null)
			msCondition1 = int.Parse(node.SelectSingleNode("msCondition1").InnerText);
		if(node.SelectSingleNode("conditionParam1") != null)
			conditionParam1 = int.Parse(node.SelectSingleNode("conditionParam1").InnerText);
		if(node.SelectSingleNode("msCondition2") != null)
			msCondition2 = int.Parse(node.SelectSingleNode("msCondition2").InnerText);
		if(node.SelectSingleNode("conditionParam2") != null)
			conditionParam2 = int.Parse(node.SelectSingleNode("conditionParam2").InnerText);
		if(node.SelectSingleNode("musicId") != null)
			musicId = int.Parse(node.SelectSingleNode("musicId").InnerText);
		if(node.SelectSingleNode("evrSoundId") != null)
			evrSoundId = int.Parse(node.SelectSingleNode("evrSoundId").InnerText);
	}
	
	public override string ToString() {
		return string.Format("PvemissioncompScript:[,id={0},monsterPosIds={1},itemPos={2},msCondition1={3},conditionParam1={4},msCondition2={5},conditionParam2={6},musicId={7},evrSoundId={8}]",id,monsterPosIds,itemPos,msCondition1,conditionParam1,msCondition2,conditionParam2,musicId,evrSoundId);
	}
}
