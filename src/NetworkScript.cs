/*
 * Parses one network record of id, url, ipv4 and ipv6 from an XML node. Only id is converted to a
 * number; the address fields are stored as the raw element text, with no format checks.
 */
using UnityEngine;
using System;

[Serializable]
public class NetworkScript : ScriptableBase
{
	public int id;
	public string url;
	public string ipv4;
	public string ipv6;

	
	public NetworkScript()
	{
	}
	
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("url") != null)
			url = node.SelectSingleNode("url").InnerText;
		if(node.SelectSingleNode("ipv4") != null)
			ipv4 = node.SelectSingleNode("ipv4").InnerText;
		if(node.SelectSingleNode("ipv6") != null)
			ipv6 = node.SelectSingleNode("ipv6").InnerText;
	}
	
	public override string ToString() {
		return string.Format("NetworkScript:[,id={0},url={1},ipv4={2},ipv6={3}]",id,url,ipv4,ipv6);
	}
}
