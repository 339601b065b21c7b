/*
 * Parses one multiplayer PVE mode entry from XML, each field only when its element is present:
 * mode, map, picture and des as text, and time, min, max, biochemical and open as integers.
 * ToString formats all ten fields.
 */
using UnityEngine;
using System;

[Serializable]
public class PvedatemultyScript : ScriptableBase
{
	public int id;
	public string mode;
	public int time;
	public int min;
	public int max;
	public string map;
	public string picture;
	public string des;
	public int biochemical;
	public int open;

	
	public PvedatemultyScript()
	{
	}
	
	/// <summary>
	/// Each lookup is independent, so element order in the XML does not matter;
	/// &lt;max&gt;8&lt;/max&gt; before &lt;min&gt;2&lt;/min&gt; still sets min to 2 and max to 8.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("mode") != null)
			mode = node.SelectSingleNode("mode").InnerText;
		if(node.SelectSingleNode("time") != null)
			time = int.Parse(node.SelectSingleNode("time").InnerText);
		if(node.SelectSingleNode("min") != null)
			min = int.Parse(node.SelectSingleNode("min").InnerText);
		if(node.SelectSingleNode("max") != null)
			max = int.Parse(node.SelectSingleNode("max").InnerText);
		if(node.SelectSingleNode("map") != null)
			map = node.SelectSingleNode("map").InnerText;
		if(node.SelectSingleNode("picture") != null)
			picture = node.SelectSingleNode("picture").InnerText;
		if(node.SelectSingleNode("des") != null)
			des = node.SelectSingleNode("des").InnerText;
		if(node.SelectSingleNode("biochemical") != null)
			biochemical = int.Parse(node.SelectSingleNode("biochemical").InnerText);
		if(node.SelectSingleNode("open") != null)
			open = int.Parse(node.SelectSingleNode("open").InnerText);
	}
	
	public override string ToString() {
		return string.Format("PvedatemultyScript:[,id={0},mode={1},time={2},min={3},max={4},map={5},picture={6},des={7},biochemical={8},open={9}]",id,mode,time,min,max,map,picture,des,biochemical,open);
	}
}
