/*
 * Holds one boss row behind read-only properties: integer stats, a float move speed and an int
 * array of AI ids. Parse(XmlNode) fills the fields from child elements and then calls base.Parse.
 * CopyTo and CopyFrom move the 16 values through an object array in a shared index order, and Copy
 * clones the object.
 */
using UnityEngine;


using System.Xml;
using System.Globalization;





/// <summary>
/// 韬涓?Monsterboss锛刐浜虹被璇诲簱?(t_monsterboss.xml)?
/// </summary>
public class Monsterboss : XmlObject{

	private int _level;
	private int _type;
	private int _model;
	private int _icon;
	private int _scale;
	private int _hp;
	private int _hurt;
	private int _headdefense;
	private int _head;
	private int _bodydefense;
	private int _body;
	private float _movespeed;
	private int _attackspeed;
	/// <summary>
	/// Built by ParseToIntArr from the aiid element text. The getter returns the stored array
	/// itself, so callers share it.
	/// </summary>
	private int[] _aiid;
	/// <summary>
	/// Fields stay 0, 0f and null until Parse or CopyFrom fills them.
	/// </summary>
	public Monsterboss() {
		
	}
	
	
	
	#region CALLS
	public override int id{get{return _id;}}

	public override string name{get{return _name;}}

	public int level{
		get {
			return _level;
		}
	}

	public int type{
		get {
			return _type;
		}
	}

	public int model{
		get {
			return _model;
		}
	}

	public int icon{
		get {
			return _icon;
		}
	}

	public int scale{
		get {
			return _scale;
		}
	}

	public int hp{
		get {
			return _hp;
		}
	}

	public int hurt{
		get {
			return _hurt;
		}
	}

	public int headdefense{
		get {
			return _headdefense;
		}
	}

	public int head{
		get {
			return _head;
		}
	}

	public int bodydefense{
		get {
			return _bodydefense;
		}
	}

	public int body{
		get {
			return _body;
		}
	}

	public float movespeed{
		get {
			return _movespeed;
		}
	}

	public int attackspeed{
		get {
			return _attackspeed;
		}
	}

	public int[] aiid{
		get {
			return _aiid;
		}
	}
	#endregion
	
	/// <summary>
	/// A missing element leaves its field as it was. Int fields go through int.Parse, which throws
	/// on empty or non-numeric text, so a failure stops the row before base.Parse.
	/// </summary>
	public override void Parse(XmlNode node) {
		if(node.SelectSingleNode("id") != null){
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null){
			this._name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("level") != null){
			this._level = int.Parse(node.SelectSingleNode("level").InnerText);
		}
		if(node.SelectSingleNode("type") != null){
			this._type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("model") != null){
			this._model = int.Parse(node.SelectSingleNode("model").InnerText);
		}
		if(node.SelectSingleNode("icon") != null){
			this._icon = int.Parse(node.SelectSingleNode("icon").InnerText);
		}
		if(node.SelectSingleNode("scale") != null){
			this._scale = int.Parse(node.SelectSingleNode("scale").InnerText);
		}
		if(node.SelectSingleNode("hp") != null){
			this._hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}
		if(node.SelectSingleNode("hurt") != null){
			this._hurt = int.Parse(node.SelectSingleNode("hurt").InnerText);
		}
		if(node.SelectSingleNode("headdefense") != null){
			this._headdefense = int.Parse(node.SelectSingleNode("headdefense").InnerText);
		}
		if(node.SelectSingleNode("head") != null){
			this._head = int.Parse(node.SelectSingleNode("head").InnerText);
		}
		if(node.SelectSingleNode("bodydefense") != null){
			this._bodydefense = int.Parse(node.SelectSingleNode("bodydefense").InnerText);
		}
		if(node.SelectSingleNode("body") != null){
			this._body = int.Parse(node.SelectSingleNode("body").InnerText);
		}
		if(node.SelectSingleNode("movespeed") != null){
			// float.Parse uses the invariant culture, so text such as "1.5" reads the same
			// on every device locale.
			this._movespeed = float.Parse(node.SelectSingleNode("movespeed").InnerText, CultureInfo.InvariantCulture);
		}
		if(node.SelectSingleNode("attackspeed") != null){
			this._attackspeed = int.Parse(node.SelectSingleNode("attackspeed").InnerText);
		}
		if(node.SelectSingleNode("aiid") != null){
			this._aiid = ParseToIntArr(node.SelectSingleNode("aiid").InnerText);
		}
		base.Parse(node);
	}
	
	/// <summary>
	/// Sixteen placeholders, {0} to {15}, match the arguments in field order.
	/// </summary>
	public override string ToString(){
		return string.Format("Monsterboss:["
 			+ ",id={0},name={1},level={2},type={3},model={4},icon={5},scale={6},hp={7},hurt={8},headdefense={9},head={10},bodydefense={11},body={12},movespeed={13},attackspeed={14},aiid={15}]"
			,id,name,level,type,model,icon,scale,hp,hurt,headdefense,head,bodydefense,body,movespeed,attackspeed,aiid);
	}

	public override void Clear() {
	}

	/// <summary>
	/// The clone and the original share one aiid array, because MemberwiseClone copies only the
	/// reference.
	/// </summary>
	public override object Copy() {
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Index 13 must hold a boxed float, because unboxing with (float) throws InvalidCastException
	/// for a boxed double or int. For example, obj[13] = 1.5 stores a double and throws, while
	/// obj[13] = 1.5f works. Index 15 may be null or any int[]. A null array is ignored.
	/// </summary>
	public void CopyFrom(object[] obj){
		if(obj == null){
			return;
		}
		this._id = (int)obj[0];
		this._name = (string)obj[1];
		this._level = (int)obj[2];
		this._type = (int)obj[3];
		this._model = (int)obj[4];
		this._icon = (int)obj[5];
		this._scale = (int)obj[6];
		this._hp = (int)obj[7];
		this._hurt = (int)obj[8];
		this._headdefense = (int)obj[9];
		this._head = (int)obj[10];
		this._bodydefense = (int)obj[11];
		this._body = (int)obj[12];
		this._movespeed = (float)obj[13];
		this._attackspeed = (int)obj[14];
		this._aiid = (int[])obj[15];
	}
	
	/// <summary>
	/// Stores _movespeed at index 13 boxed as a float, which is the type CopyFrom unboxes, so
	/// CopyFrom(CopyTo()) round-trips. aiid is stored by reference.
	/// </summary>
	public object[] CopyTo(){
		object[] obj = new object[16];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._level;
		obj[3] = this._type;
		obj[4] = this._model;
		obj[5] = this._icon;
		obj[6] = this._scale;
		obj[7] = this._hp;
		obj[8] = this._hurt;
		obj[9] = this._headdefense;
		obj[10] = this._head;
		obj[11] = this._bodydefense;
		obj[12] = this._body;
		obj[13] = this._movespeed;
		obj[14] = this._attackspeed;
		obj[15] = this._aiid;
		return obj;
	}
}
