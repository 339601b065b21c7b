/*
 * Holds one set of option values read from an XML element. Parse looks up each child element by
 * name and converts its text into the matching public field, and ToString prints all thirteen
 * fields in declaration order. A missing element leaves its field as it was, so a fresh instance
 * keeps zero or null there. The one integer list goes through the ParseToIntArr helper and the two
 * float lists through ParseToFloatArr. Every other value goes through int.Parse, which throws on
 * text that isn't an integer.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GameoptionScript:ScriptableBase
{
	public int[] standardscreen;
	public int moveframe;
	public int mintouchmove;
	public float[] moveZone;
	public float[] lookZone;
	public int jumpweaken;
	public int dpirate;
	public int aimsleep;
	public int aimstoppixel;
	public int silentrun;
	public int compassarea;
	public int senshorizontal;
	public int sensvertical;

	/// <summary>
	/// SelectSingleNode with a bare name matches child elements of node, and when several share a
	/// name only the first is read. Each lookup runs twice, once for the null test and once for the
	/// text.
	/// </summary>
	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("standardscreen")!=null)
        {
            standardscreen=ParseToIntArr(node.SelectSingleNode("standardscreen").InnerText);
        }
        if(node.SelectSingleNode("moveframe")!=null)
        {
            moveframe=int.Parse(node.SelectSingleNode("moveframe").InnerText);
        }
        if(node.SelectSingleNode("mintouchmove")!=null)
        {
            mintouchmove=int.Parse(node.SelectSingleNode("mintouchmove").InnerText);
        }
        if(node.SelectSingleNode("moveZone")!=null)
        {
            moveZone=ParseToFloatArr(node.SelectSingleNode("moveZone").InnerText);
        }
        if(node.SelectSingleNode("lookZone")!=null)
        {
            lookZone=ParseToFloatArr(node.SelectSingleNode("lookZone").InnerText);
        }
        if(node.SelectSingleNode("jumpweaken")!=null)
        {
            jumpweaken=int.Parse(node.SelectSingleNode("jumpweaken").InnerText);
        }
        if(node.SelectSingleNode("dpirate")!=null)
        {
            dpirate=int.Parse(node.SelectSingleNode("dpirate").InnerText);
        }
        if(node.SelectSingleNode("aimsleep")!=null)
        {
            aimsleep=int.Parse(node.SelectSingleNode("aimsleep").InnerText);
        }
        if(node.SelectSingleNode("aimstoppixel")!=null)
        {
            aimstoppixel=int.Parse(node.SelectSingleNode("aimstoppixel").InnerText);
        }
        if(node.SelectSingleNode("silentrun")!=null)
        {
            silentrun=int.Parse(node.SelectSingleNode("silentrun").InnerText);
        }
        if(node.SelectSingleNode("compassarea")!=null)
        {
            compassarea=int.Parse(node.SelectSingleNode("compassarea").InnerText);
        }
        if(node.SelectSingleNode("senshorizontal")!=null)
        {
            senshorizontal=int.Parse(node.SelectSingleNode("senshorizontal").InnerText);
        }
        if(node.SelectSingleNode("sensvertical")!=null)
        {
            sensvertical=int.Parse(node.SelectSingleNode("sensvertical").InnerText);
        }
	}

	/// <summary>
	/// string.Format writes the array fields standardscreen, moveZone and lookZone as their type
	/// name, such as System.Int32[], not as their elements.
	/// </summary>
	override public string ToString() {
        return string.Format("GameoptionScript:[,standardscreen={0},moveframe={1},mintouchmove={2},moveZone={3},lookZone={4},jumpweaken={5},dpirate={6},aimsleep={7},aimstoppixel={8},silentrun={9},compassarea={10},senshorizontal={11},sensvertical={12}]",standardscreen,moveframe,mintouchmove,moveZone,lookZone,jumpweaken,dpirate,aimsleep,aimstoppixel,silentrun,compassarea,senshorizontal,sensvertical);
	}

}
