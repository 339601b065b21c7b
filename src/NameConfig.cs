/*
 * Holds one row made of an id and two strings, xing and ming, filled from XML child elements or a
 * NameConfigScript and exposed read-only. CopyTo and CopyFrom use a three-slot object array in the
 * order id, xing, ming.
 */
using UnityEngine;


using System.Xml;





/// <summary>
/// 韬涓?NameConfig锛刐浜虹被璇诲簱?(t_config.xml)?
/// </summary>
public class NameConfig : XmlObject{

	private string _xing;
	private string _ming;
	public NameConfig() {
		
	}
	
	
	
	#region CALLS
	public override int id{get{return _id;}}

	public string xing{
		get {
			return _xing;
		}
	}

	public string ming{
		get {
			return _ming;
		}
	}
	#endregion
	
	/// <summary>
	/// Strings take the element text unchanged, and a missing element leaves its field null on a
	/// new object. Only id can throw, from int.Parse.
	/// </summary>
	public override void Parse(XmlNode node) {
		if(node.SelectSingleNode("id") != null){
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("xing") != null){
			this._xing = node.SelectSingleNode("xing").InnerText;
		}
		if(node.SelectSingleNode("ming") != null){
			this._ming = node.SelectSingleNode("ming").InnerText;
		}
		base.Parse(node);
	}
	
	public override void Parse(ScriptableBase node) {
		NameConfigScript cNode = (NameConfigScript) node;

		this._id = cNode.id;
		this._xing = cNode.xing;
		this._ming = cNode.ming;

		base.Parse(node);
	}
	
	public override string ToString(){
		return string.Format("NameConfig:["
 			+ ",id={0},xing={1},ming={2}]"
			,id,xing,ming);
	}

	public override void Clear() {
	}

	public override object Copy() {
		return this.MemberwiseClone();
	}
	
	public void CopyFrom(object[] obj){
		if(obj == null){
			return;
		}
		this._id = (int)obj[0];
		this._xing = (string)obj[1];
		this._ming = (string)obj[2];
	}
	
	public object[] CopyTo(){
		object[] obj = new object[3];
		obj[0] = this._id;
		obj[1] = this._xing;
		obj[2] = this._ming;
		return obj;
	}
}
