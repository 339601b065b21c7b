/*
 * Holds one monster row in read-only properties: text fields, integer stats, three skill numbers
 * and a drop number. Either Parse overload fills the row, from XML child elements or from a
 * MonsterScript, and then passes the source on to base.Parse. CopyTo and CopyFrom move the 16
 * values through an object array that uses the same index order in both directions.
 */
using UnityEngine;


using System.Xml;





/// <summary>
/// 韬涓?Monster锛刐浜虹被璇诲簱?(t_monster.xml)?
/// </summary>
public class Monster : XmlObject{

	private string _description;
	private string _model;
	private int _type;
	private int _nextstep;
	private int _hp;
	private int _atk;
	private int _def;
	private int _range;
	private int _detection;
	private int _move;
	private int _skill1;
	private int _skill2;
	private int _skill3;
	private int _drop;
	/// <summary>
	/// A new instance holds 0 and null until Parse or CopyFrom fills it.
	/// </summary>
	public Monster() {
		
	}
	
	
	
	#region CALLS
	public override int id{get{return _id;}}

	/// <summary>
	/// Overrides the base property to return the inherited _name, which Parse and CopyFrom set.
	/// </summary>
	public override string name{get{return _name;}}

	public string description{
		get {
			return _description;
		}
	}

	public string model{
		get {
			return _model;
		}
	}

	public int type{
		get {
			return _type;
		}
	}

	public int nextstep{
		get {
			return _nextstep;
		}
	}

	public int hp{
		get {
			return _hp;
		}
	}

	public int atk{
		get {
			return _atk;
		}
	}

	public int def{
		get {
			return _def;
		}
	}

	public int range{
		get {
			return _range;
		}
	}

	public int detection{
		get {
			return _detection;
		}
	}

	public int move{
		get {
			return _move;
		}
	}

	public int skill1{
		get {
			return _skill1;
		}
	}

	public int skill2{
		get {
			return _skill2;
		}
	}

	public int skill3{
		get {
			return _skill3;
		}
	}

	public int drop{
		get {
			return _drop;
		}
	}
	#endregion
	
	/// <summary>
	/// A missing element leaves its field untouched, so a row without &lt;skill3&gt; keeps skill3
	/// at 0 on a fresh object. Text for an int field must be a whole number within the int range,
	/// or int.Parse throws and stops before base.Parse.
	/// </summary>
	public override void Parse(XmlNode node) {
		if(node.SelectSingleNode("id") != null){
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("name") != null){
			this._name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("description") != null){
			this._description = node.SelectSingleNode("description").InnerText;
		}
		if(node.SelectSingleNode("model") != null){
			this._model = node.SelectSingleNode("model").InnerText;
		}
		if(node.SelectSingleNode("type") != null){
			this._type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if(node.SelectSingleNode("nextstep") != null){
			this._nextstep = int.Parse(node.SelectSingleNode("nextstep").InnerText);
		}
		if(node.SelectSingleNode("hp") != null){
			this._hp = int.Parse(node.SelectSingleNode("hp").InnerText);
		}
		if(node.SelectSingleNode("atk") != null){
			this._atk = int.Parse(node.SelectSingleNode("atk").InnerText);
		}
		if(node.SelectSingleNode("def") != null){
			this._def = int.Parse(node.SelectSingleNode("def").InnerText);
		}
		if(node.SelectSingleNode("range") != null){
			this._range = int.Parse(node.SelectSingleNode("range").InnerText);
		}
		if(node.SelectSingleNode("detection") != null){
			this._detection = int.Parse(node.SelectSingleNode("detection").InnerText);
		}
		if(node.SelectSingleNode("move") != null){
			this._move = int.Parse(node.SelectSingleNode("move").InnerText);
		}
		if(node.SelectSingleNode("skill1") != null){
			this._skill1 = int.Parse(node.SelectSingleNode("skill1").InnerText);
		}
		if(node.SelectSingleNode("skill2") != null){
			this._skill2 = int.Parse(node.SelectSingleNode("skill2").InnerText);
		}
		if(node.SelectSingleNode("skill3") != null){
			this._skill3 = int.Parse(node.SelectSingleNode("skill3").InnerText);
		}
		if(node.SelectSingleNode("drop") != null){
			this._drop = int.Parse(node.SelectSingleNode("drop").InnerText);
		}
		base.Parse(node);
	}
	
	/// <summary>
	/// Throws InvalidCastException unless node is a MonsterScript. Otherwise all 16 fields,
	/// including name, are overwritten.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		MonsterScript cNode = (MonsterScript) node;

		this._id = cNode.id;
		this._name = cNode.name;
		this._description = cNode.description;
		this._model = cNode.model;
		this._type = cNode.type;
		this._nextstep = cNode.nextstep;
		this._hp = cNode.hp;
		this._atk = cNode.atk;
		this._def = cNode.def;
		this._range = cNode.range;
		this._detection = cNode.detection;
		this._move = cNode.move;
		this._skill1 = cNode.skill1;
		this._skill2 = cNode.skill2;
		this._skill3 = cNode.skill3;
		this._drop = cNode.drop;

		base.Parse(node);
	}
	
	/// <summary>
	/// The labels and placeholders {0} to {15} follow field order, so keep them in step when adding
	/// a field.
	/// </summary>
	public override string ToString(){
		return string.Format("Monster:["
 			+ ",id={0},name={1},description={2},model={3},type={4},nextstep={5},hp={6},atk={7},def={8},range={9},detection={10},move={11},skill1={12},skill2={13},skill3={14},drop={15}]"
			,id,name,description,model,type,nextstep,hp,atk,def,range,detection,move,skill1,skill2,skill3,drop);
	}

	public override void Clear() {
	}

	/// <summary>
	/// Every field is an int or a string, so the MemberwiseClone copy shares no mutable data with
	/// this object.
	/// </summary>
	public override object Copy() {
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Index order must match CopyTo: 0 is id, 1 name, 2 description, 3 model, and 4 to 15 are the
	/// ints from type to drop. A null array is ignored. A null or non-int value in an int slot
	/// throws after the earlier fields are already set.
	/// </summary>
	public void CopyFrom(object[] obj){
		if(obj == null){
			return;
		}
		this._id = (int)obj[0];
		this._name = (string)obj[1];
		this._description = (string)obj[2];
		this._model = (string)obj[3];
		this._type = (int)obj[4];
		this._nextstep = (int)obj[5];
		this._hp = (int)obj[6];
		this._atk = (int)obj[7];
		this._def = (int)obj[8];
		this._range = (int)obj[9];
		this._detection = (int)obj[10];
		this._move = (int)obj[11];
		this._skill1 = (int)obj[12];
		this._skill2 = (int)obj[13];
		this._skill3 = (int)obj[14];
		this._drop = (int)obj[15];
	}
	
	/// <summary>
	/// Int fields are boxed here, so a reader must unbox them with (int), as CopyFrom does.
	/// </summary>
	public object[] CopyTo(){
		object[] obj = new object[16];
		obj[0] = this._id;
		obj[1] = this._name;
		obj[2] = this._description;
		obj[3] = this._model;
		obj[4] = this._type;
		obj[5] = this._nextstep;
		obj[6] = this._hp;
		obj[7] = this._atk;
		obj[8] = this._def;
		obj[9] = this._range;
		obj[10] = this._detection;
		obj[11] = this._move;
		obj[12] = this._skill1;
		obj[13] = this._skill2;
		obj[14] = this._skill3;
		obj[15] = this._drop;
		return obj;
	}
}
