/*
 * Stores one record of name, brand, model, num and several numeric values read from XML. Parse
 * checks each child element, copying the text fields as they are, converting gradetemp with the
 * invariant culture and the rest with int.Parse. Absent elements keep the field's current value.
 * ToString lists the nine fields in declaration order.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;

[Serializable]
public class GpuScript:ScriptableBase
{
	public string name;
	public float gradetemp;
	public int grade;
	public string brand;
	public string model;
	public string num;
	public int memory;
	public int lv;
	public int minlv;

	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("name")!=null)
        {
            name=node.SelectSingleNode("name").InnerText;
        }
        if(node.SelectSingleNode("gradetemp")!=null)
        {
            // gradetemp goes through an invariant-culture float.Parse. grade, memory, lv and minlv
            // must be plain integers or parsing throws.
            gradetemp=float.Parse(node.SelectSingleNode("gradetemp").InnerText, CultureInfo.InvariantCulture);
        }
        if(node.SelectSingleNode("grade")!=null)
        {
            grade=int.Parse(node.SelectSingleNode("grade").InnerText);
        }
        if(node.SelectSingleNode("brand")!=null)
        {
            brand=node.SelectSingleNode("brand").InnerText;
        }
        if(node.SelectSingleNode("model")!=null)
        {
            model=node.SelectSingleNode("model").InnerText;
        }
        // num is kept as a string, so text such as leading zeros is neither converted nor checked.
        if(node.SelectSingleNode("num")!=null)
        {
            num=node.SelectSingleNode("num").InnerText;
        }
        if(node.SelectSingleNode("memory")!=null)
        {
            memory=int.Parse(node.SelectSingleNode("memory").InnerText);
        }
        if(node.SelectSingleNode("lv")!=null)
        {
            lv=int.Parse(node.SelectSingleNode("lv").InnerText);
        }
        if(node.SelectSingleNode("minlv")!=null)
        {
            minlv=int.Parse(node.SelectSingleNode("minlv").InnerText);
        }
	}

	/// <summary>
	/// Placeholders {0} to {8} must stay in step with the nine arguments.
	/// </summary>
	override public string ToString() {
        return string.Format("GpuScript:[,name={0},gradetemp={1},grade={2},brand={3},model={4},num={5},memory={6},lv={7},minlv={8}]",name,gradetemp,grade,brand,model,num,memory,lv,minlv);
	}

}
