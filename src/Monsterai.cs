/*
 * Holds one row of monster behaviour data as integers: a trigger type with three parameters, an
 * event type with three more, and continueid. The fields are filled from XML child elements or a
 * MonsteraiScript, and they round-trip through a ten-slot object array via CopyTo and CopyFrom.
 */
using UnityEngine;


using System.Xml;





/// <summary>
/// 韬涓?Monsterai锛刐浜虹被璇诲簱?(t_monsterai.xml)?
/// </summary>
public class Monsterai : XmlObject{

	private int _triggertype;
	private int _parameter1;
	private int _parameter2;
	private int _parameter3;
	private int _eventtype;
	/// <summary>
	/// parameter4 to parameter6 follow eventtype in field, XML and array order, just as parameter1
	/// to parameter3 follow triggertype.
	/// </summary>
	private int _parameter4;
	private int _parameter5;
	private int _parameter6;
	private int _continueid;
	public Monsterai() {
		
	}
	
	
	
	#region CALLS
	public override int id{get{return _id;}}

	public int triggertype{
		get {
			return _triggertype;
		}
	}

	public int parameter1{
		get {
			return _parameter1;
		}
	}

	public int parameter2{
		get {
			return _parameter2;
		}
	}

	public int parameter3{
		get {
			return _parameter3;
		}
	}

	public int eventtype{
		get {
			return _eventtype;
		}
	}

	public int parameter4{
		get {
			return _parameter4;
		}
	}

	public int parameter5{
		get {
			return _parameter5;
		}
	}

	public int parameter6{
		get {
			return _parameter6;
		}
	}

	public int continueid{
		get {
			return _continueid;
		}
	}
	#endregion
	
	/// <summary>
	/// Every value goes through int.Parse. A missing element keeps the old value, and an empty or
	/// non-numeric one throws FormatException before base.Parse runs. For example,
	/// &lt;parameter2&gt;-5&lt;/parameter2&gt; sets parameter2 to -5.
	/// </summary>
	public override void Parse(XmlNode node) {
		if(node.SelectSingleNode("id") != null){
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("triggertype") != null){
			this._triggertype = int.Parse(node.SelectSingleNode("triggertype").InnerText);
		}
		if(node.SelectSingleNode("parameter1") != null){
			this._parameter1 = int.Parse(node.SelectSingleNode("parameter1").InnerText);
		}
		if(node.SelectSingleNode("parameter2") != null){
			this._parameter2 = int.Parse(node.SelectSingleNode("parameter2").InnerText);
		}
		if(node.SelectSingleNode("parameter3") != null){
			this._parameter3 = int.Parse(node.SelectSingleNode("parameter3").InnerText);
		}
		if(node.SelectSingleNode("eventtype") != null){
			this._eventtype = int.Parse(node.SelectSingleNode("eventtype").InnerText);
		}
		if(node.SelectSingleNode("parameter4") != null){
			this._parameter4 = int.Parse(node.SelectSingleNode("parameter4").InnerText);
		}
		if(node.SelectSingleNode("parameter5") != null){
			this._parameter5 = int.Parse(node.SelectSingleNode("parameter5").InnerText);
		}
		if(node.SelectSingleNode("parameter6") != null){
			this._parameter6 = int.Parse(node.SelectSingleNode("parameter6").InnerText);
		}
		if(node.SelectSingleNode("continueid") != null){
			this._continueid = int.Parse(node.SelectSingleNode("continueid").InnerText);
		}
		base.Parse(node);
	}
	
	/// <summary>
	/// The cast throws InvalidCastException for any node that is not a MonsteraiScript.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		MonsteraiScript cNode = (MonsteraiScript) node;

		this._id = cNode.id;
		this._triggertype = cNode.triggertype;
		this._parameter1 = cNode.parameter1;
		this._parameter2 = cNode.parameter2;
		this._parameter3 = cNode.parameter3;
		this._eventtype = cNode.eventtype;
		this._parameter4 = cNode.parameter4;
		this._parameter5 = cNode.parameter5;
		this._parameter6 = cNode.parameter6;
		this._continueid = cNode.continueid;

		base.Parse(node);
	}
	
	/// <summary>
	/// Placeholders {0} to {9} match the ten arguments in field order.
	/// </summary>
	public override string ToString(){
		return string.Format("Monsterai:["
 			+ ",id={0},triggertype={1},parameter1={2},parameter2={3},parameter3={4},eventtype={5},parameter4={6},parameter5={7},parameter6={8},continueid={9}]"
			,id,triggertype,parameter1,parameter2,parameter3,eventtype,parameter4,parameter5,parameter6,continueid);
	}

	public override void Clear() {
	}

	/// <summary>
	/// All fields are ints, so the shallow clone is fully independent of this object.
	/// </summary>
	public override object Copy() {
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Expects ten boxed ints in CopyTo's order: 0 id, 1 triggertype, 2 to 4 parameter1 to
	/// parameter3, 5 eventtype, 6 to 8 parameter4 to parameter6, and 9 continueid. A null array is
	/// ignored. A shorter array or a non-int entry throws partway through.
	/// </summary>
	public void CopyFrom(object[] obj){
		if(obj == null){
			return;
		}
		this._id = (int)obj[0];
		this._triggertype = (int)obj[1];
		this._parameter1 = (int)obj[2];
		this._parameter2 = (int)obj[3];
		this._parameter3 = (int)obj[4];
		this._eventtype = (int)obj[5];
		this._parameter4 = (int)obj[6];
		this._parameter5 = (int)obj[7];
		this._parameter6 = (int)obj[8];
		this._continueid = (int)obj[9];
	}
	
	/// <summary>
	/// Slot order follows field order and must stay in step with CopyFrom.
	/// </summary>
	public object[] CopyTo(){
		object[] obj = new object[10];
		obj[0] = this._id;
		obj[1] = this._triggertype;
		obj[2] = this._parameter1;
		obj[3] = this._parameter2;
		obj[4] = this._parameter3;
		obj[5] = this._eventtype;
		obj[6] = this._parameter4;
		obj[7] = this._parameter5;
		obj[8] = this._parameter6;
		obj[9] = this._continueid;
		return obj;
	}
}
