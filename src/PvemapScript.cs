/*
 * Describes one placed map item: an id, a name, integer type and effect values, and the itemPos,
 * itemRot and colliderSize arrays that the inherited ParseToIntArr helper builds from each
 * element's text. Scalar fields use int.Parse, and ToString formats all ten fields.
 */
using UnityEngine;
using System;

[Serializable]
public class PvemapScript : ScriptableBase
{
	public int id;
	public string name;
	public int itemType;
	public int colliderType;
	/// <summary>
	/// Each array stays null when its element is absent; otherwise its length is whatever
	/// ParseToIntArr returns for the text.
	/// </summary>
	public int[] itemPos;
	public int[] itemRot;
	public int[] colliderSize;
	public int itemEffect;
	public int paran;
	public int cameraEffect;

	
	public PvemapScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("itemType") != null)
			itemType = int.Parse(node.SelectSingleNode("itemType").InnerText);
		if(node.SelectSingleNode("colliderType") != null)
			colliderType = int.Parse(node.SelectSingleNode("colliderType").InnerText);
		if(node.SelectSingleNode("itemPos") != null)
			itemPos = ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
		if(node.SelectSingleNode("itemRot") != null)
			itemRot = ParseToIntArr(node.SelectSingleNode("itemRot").InnerText);
		if(node.SelectSingleNode("colliderSize") != null)
			colliderSize = ParseToIntArr(node.SelectSingleNode("colliderSize").InnerText);
		if(node.SelectSingleNode("itemEffect") != null)
			itemEffect = int.Parse(node.SelectSingleNode("itemEffect").InnerText);
		if(node.SelectSingleNode("paran") != null)
			paran = int.Parse(node.SelectSingleNode("paran").InnerText);
		if(node.SelectSingleNode("cameraEffect") != null)
			cameraEffect = int.Parse(node.SelectSingleNode("cameraEffect").InnerText);
	}
	
	public override string ToString() {
		// The three arrays print as their type name, System.Int32[], not as their numbers.
		return string.Format("PvemapScript:[,id={0},name={1},itemType={2},colliderType={3},itemPos={4},itemRot={5},colliderSize={6},itemEffect={7},paran={8},cameraEffect={9}]",id,name,itemType,colliderType,itemPos,itemRot,colliderSize,itemEffect,paran,cameraEffect);
	}
}
