/*
 * Holds one PVE event entry of seven integers read from same-named XML child elements: Id,
 * TriggerTime, TriggerCD, TargetType, EventType, Param and EventConnect.
 */
using UnityEngine;
using System;

[Serializable]
public class PveeventScript : ScriptableBase
{
	public int Id;
	public int TriggerTime;
	public int TriggerCD;
	public int TargetType;
	public int EventType;
	public int Param;
	public int EventConnect;

	
	public PveeventScript()
	{
	}
	
	/// <summary>
	/// Element names here are capitalised and XPath name matching is case sensitive, so an
	/// &lt;id&gt; element would not set Id.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("Id") != null)
			Id = int.Parse(node.SelectSingleNode("Id").InnerText);
		if(node.SelectSingleNode("TriggerTime") != null)
			TriggerTime = int.Parse(node.SelectSingleNode("TriggerTime").InnerText);
		if(node.SelectSingleNode("TriggerCD") != null)
			TriggerCD = int.Parse(node.SelectSingleNode("TriggerCD").InnerText);
		if(node.SelectSingleNode("TargetType") != null)
			TargetType = int.Parse(node.SelectSingleNode("TargetType").InnerText);
		if(node.SelectSingleNode("EventType") != null)
			EventType = int.Parse(node.SelectSingleNode("EventType").InnerText);
		if(node.SelectSingleNode("Param") != null)
			Param = int.Parse(node.SelectSingleNode("Param").InnerText);
		// A malformed EventConnect throws after the other six fields have already been assigned.
		if(node.SelectSingleNode("EventConnect") != null)
			EventConnect = int.Parse(node.SelectSingleNode("EventConnect").InnerText);
	}
	
	public override string ToString() {
		return string.Format("PveeventScript:[,Id={0},TriggerTime={1},TriggerCD={2},TargetType={3},EventType={4},Param={5},EventConnect={6}]",Id,TriggerTime,TriggerCD,TargetType,EventType,Param,EventConnect);
	}
}
