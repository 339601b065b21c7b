/*
 * Holds seven integers from one XML element. Parse converts each present child with int.Parse and
 * leaves absent ones at their current value, and ToString prints them in order. A value outside
 * the int range, or one with a decimal point, throws, leaving fields parsed before it set and
 * later ones unchanged.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class HonorshopScript:ScriptableBase
{
	public int id;
	public int groupid;
	public int item;
	public int num;
	public int needhonor;
	public int random;
	public int honor;

	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("groupid")!=null)
        {
            groupid=int.Parse(node.SelectSingleNode("groupid").InnerText);
        }
        if(node.SelectSingleNode("item")!=null)
        {
            item=int.Parse(node.SelectSingleNode("item").InnerText);
        }
        if(node.SelectSingleNode("num")!=null)
        {
            num=int.Parse(node.SelectSingleNode("num").InnerText);
        }
        // needhonor and honor are separate elements, each read on its own.
        if(node.SelectSingleNode("needhonor")!=null)
        {
            needhonor=int.Parse(node.SelectSingleNode("needhonor").InnerText);
        }
        if(node.SelectSingleNode("random")!=null)
        {
            random=int.Parse(node.SelectSingleNode("random").InnerText);
        }
        if(node.SelectSingleNode("honor")!=null)
        {
            honor=int.Parse(node.SelectSingleNode("honor").InnerText);
        }
	}

	override public string ToString() {
        return string.Format("HonorshopScript:[,id={0},groupid={1},item={2},num={3},needhonor={4},random={5},honor={6}]",id,groupid,item,num,needhonor,random,honor);
	}

}
