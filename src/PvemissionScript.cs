/*
 * Holds one PVE mission: an id, a name, the mapid, and the rolePos, roleRot, misComp and starIds
 * integer arrays produced by the inherited ParseToIntArr helper. Absent elements leave their
 * fields unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class PvemissionScript : ScriptableBase
{
	public int id;
	public string name;
	public int mapid;
	public int[] rolePos;
	public int[] roleRot;
	public int[] misComp;
	public int[] starIds;

	
	public PvemissionScript()
	{
	}
	
	/// <summary>
	/// id and mapid go through int.Parse and throw on non-numeric text, while the array fields
	/// depend on the helper's handling.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("mapid") != null)
			mapid = int.Parse(node.SelectSingleNode("mapid").InnerText);
		if(node.SelectSingleNode("rolePos") != null)
			rolePos = ParseToIntArr(node.SelectSingleNode("rolePos").InnerText);
		if(node.SelectSingleNode("roleRot") != null)
			roleRot = ParseToIntArr(node.SelectSingleNode("roleRot").InnerText);
		if(node.SelectSingleNode("misComp") != null)
			misComp = ParseToIntArr(node.SelectSingleNode("misComp").InnerText);
		if(node.SelectSingleNode("starIds") != null)
			starIds = ParseToIntArr(node.SelectSingleNode("starIds").InnerText);
	}
	
	public override string ToString() {
		// The four arrays print as their type name rather than their contents.
		return string.Format("PvemissionScript:[,id={0},name={1},mapid={2},rolePos={3},roleRot={4},misComp={5},starIds={6}]",id,name,mapid,rolePos,roleRot,misComp,starIds);
	}
}
