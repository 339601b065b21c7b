/*
 * Holds one row of game-mode settings in private fields and exposes them as read-only properties.
 * A row is filled either by Parse(XmlNode), which reads one child element per field, or by
 * Parse(ScriptableBase), which copies from a ModesScript; both pass the source on to base.Parse
 * once the fields are set. CopyTo flattens the 34 fields into an object array in a fixed index
 * order, and CopyFrom reads that same order back, so the two must always change together. Copy
 * makes a shallow clone.
 */
using UnityEngine;


using System.Xml;





/// <summary>
/// 韬涓氫负Modes锛浜虹被璇诲簱琛(t_modes.xml)銆
/// </summary>
public class Modes : XmlObject{

	private string _modeMsg;
	private string _modeStr;
	/// <summary>
	/// _modeMap and _maplable come from ParseToIntArr, or arrive as array references from a
	/// ModesScript or an object array. The getters return the stored array itself, so a caller that
	/// edits an element edits this row's data.
	/// </summary>
	private int[] _modeMap;
	private int _maxpeople;
	private string _modeSpriteName;
	private int _modetype;
	private int _weapons;
	/// <summary>
	/// Filled from the XML element named throw, not throws, and ToString also labels it throw.
	/// </summary>
	private int _throws;
	private int _condition;
	private int _parameter;
	private int _limitTime;
	private int _standardTime;
	private int _winExp;
	private int _loseExp;
	private int _baseGold;
	private int _killGold;
	private int _winhonor;
	private int _losehonor;
	private int _killDurable;
	private int _deathDurable;
	private int _open;
	private int _round;
	private int _defaultSelectModel;
	/// <summary>
	/// _opentime and _SucceedsCount keep the raw element text, and nothing in this class parses
	/// them further.
	/// </summary>
	private string _opentime;
	private int[] _maplable;
	private int _uav;
	private int _pvprewardid1;
	private int _pvprewardid2;
	private int _revenge;
	private int _sides;
	private int _guntype;
	private int _maxHp;
	private string _SucceedsCount;
	/// <summary>
	/// Every field stays at its default until a Parse overload or CopyFrom runs: 0 for ints and
	/// null for strings and arrays.
	/// </summary>
	public Modes() {
		
	}
	
	
	
	#region CALLS
	/// <summary>
	/// Returns the inherited _id, which both Parse overloads and CopyFrom set.
	/// </summary>
	public override int id{get{return _id;}}

	public string modeMsg{
		get {
			return _modeMsg;
		}
	}

	public string modeStr{
		get {
			return _modeStr;
		}
	}

	public int[] modeMap{
		get {
			return _modeMap;
		}
	}

	public int maxpeople{
		get {
			return _maxpeople;
		}
	}

	public string modeSpriteName{
		get {
			return _modeSpriteName;
		}
	}

	public int modetype{
		get {
			return _modetype;
		}
	}

	public int weapons{
		get {
			return _weapons;
		}
	}

	public int throws{
		get {
			return _throws;
		}
	}

	public int condition{
		get {
			return _condition;
		}
	}

	public int parameter{
		get {
			return _parameter;
		}
	}

	public int limitTime{
		get {
			return _limitTime;
		}
	}

	public int standardTime{
		get {
			return _standardTime;
		}
	}

	public int winExp{
		get {
			return _winExp;
		}
	}

	public int loseExp{
		get {
			return _loseExp;
		}
	}

	public int baseGold{
		get {
			return _baseGold;
		}
	}

	public int killGold{
		get {
			return _killGold;
		}
	}

	public int winhonor{
		get {
			return _winhonor;
		}
	}

	public int losehonor{
		get {
			return _losehonor;
		}
	}

	public int killDurable{
		get {
			return _killDurable;
		}
	}

	public int deathDurable{
		get {
			return _deathDurable;
		}
	}

	public int open{
		get {
			return _open;
		}
	}

	public int round{
		get {
			return _round;
		}
	}

	public int defaultSelectModel{
		get {
			return _defaultSelectModel;
		}
	}

	public string opentime{
		get {
			return _opentime;
		}
	}

	public int[] maplable{
		get {
			return _maplable;
		}
	}

	public int uav{
		get {
			return _uav;
		}
	}

	public int pvprewardid1{
		get {
			return _pvprewardid1;
		}
	}

	public int pvprewardid2{
		get {
			return _pvprewardid2;
		}
	}

	public int revenge{
		get {
			return _revenge;
		}
	}

	public int sides{
		get {
			return _sides;
		}
	}

	public int guntype{
		get {
			return _guntype;
		}
	}

	public int maxHp{
		get {
			return _maxHp;
		}
	}

	public string SucceedsCount{
		get {
			return _SucceedsCount;
		}
	}
	#endregion
	
	/// <summary>
	/// A field is set only when its child element exists, so a missing element leaves the current
	/// value (0 or null on a new object) instead of resetting it. SelectSingleNode matches element
	/// names exactly and is case-sensitive. int.Parse throws FormatException on empty or
	/// non-numeric text and OverflowException outside the int range, and any fields assigned before
	/// the throw keep their new values. For example, &lt;maxpeople&gt;16&lt;/maxpeople&gt; sets
	/// maxpeople to 16, while &lt;maxpeople&gt;&lt;/maxpeople&gt; throws.
	/// </summary>
	public override void Parse(XmlNode node) {
		if(node.SelectSingleNode("id") != null){
			this._id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if(node.SelectSingleNode("modeMsg") != null){
			this._modeMsg = node.SelectSingleNode("modeMsg").InnerText;
		}
		if(node.SelectSingleNode("modeStr") != null){
			this._modeStr = node.SelectSingleNode("modeStr").InnerText;
		}
		if(node.SelectSingleNode("modeMap") != null){
			this._modeMap = ParseToIntArr(node.SelectSingleNode("modeMap").InnerText);
		}
		if(node.SelectSingleNode("maxpeople") != null){
			this._maxpeople = int.Parse(node.SelectSingleNode("maxpeople").InnerText);
		}
		if(node.SelectSingleNode("modeSpriteName") != null){
			this._modeSpriteName = node.SelectSingleNode("modeSpriteName").InnerText;
		}
		if(node.SelectSingleNode("modetype") != null){
			this._modetype = int.Parse(node.SelectSingleNode("modetype").InnerText);
		}
		if(node.SelectSingleNode("weapons") != null){
			this._weapons = int.Parse(node.SelectSingleNode("weapons").InnerText);
		}
		// The element name is throw because the property and field use throws instead.
		if(node.SelectSingleNode("throw") != null){
			this._throws = int.Parse(node.SelectSingleNode("throw").InnerText);
		}
		if(node.SelectSingleNode("condition") != null){
			this._condition = int.Parse(node.SelectSingleNode("condition").InnerText);
		}
		if(node.SelectSingleNode("parameter") != null){
			this._parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);
		}
		if(node.SelectSingleNode("limitTime") != null){
			this._limitTime = int.Parse(node.SelectSingleNode("limitTime").InnerText);
		}
		if(node.SelectSingleNode("standardTime") != null){
			this._standardTime = int.Parse(node.SelectSingleNode("standardTime").InnerText);
		}
		if(node.SelectSingleNode("winExp") != null){
			this._winExp = int.Parse(node.SelectSingleNode("winExp").InnerText);
		}
		if(node.SelectSingleNode("loseExp") != null){
			this._loseExp = int.Parse(node.SelectSingleNode("loseExp").InnerText);
		}
		if(node.SelectSingleNode("baseGold") != null){
			this._baseGold = int.Parse(node.SelectSingleNode("baseGold").InnerText);
		}
		if(node.SelectSingleNode("killGold") != null){
			this._killGold = int.Parse(node.SelectSingleNode("killGold").InnerText);
		}
		if(node.SelectSingleNode("winhonor") != null){
			this._winhonor = int.Parse(node.SelectSingleNode("winhonor").InnerText);
		}
		if(node.SelectSingleNode("losehonor") != null){
			this._losehonor = int.Parse(node.SelectSingleNode("losehonor").InnerText);
		}
		if(node.SelectSingleNode("killDurable") != null){
			this._killDurable = int.Parse(node.SelectSingleNode("killDurable").InnerText);
		}
		if(node.SelectSingleNode("deathDurable") != null){
			this._deathDurable = int.Parse(node.SelectSingleNode("deathDurable").InnerText);
		}
		if(node.SelectSingleNode("open") != null){
			this._open = int.Parse(node.SelectSingleNode("open").InnerText);
		}
		if(node.SelectSingleNode("round") != null){
			this._round = int.Parse(node.SelectSingleNode("round").InnerText);
		}
		if(node.SelectSingleNode("defaultSelectModel") != null){
			this._defaultSelectModel = int.Parse(node.SelectSingleNode("defaultSelectModel").InnerText);
		}
		if(node.SelectSingleNode("opentime") != null){
			this._opentime = node.SelectSingleNode("opentime").InnerText;
		}
		if(node.SelectSingleNode("maplable") != null){
			this._maplable = ParseToIntArr(node.SelectSingleNode("maplable").InnerText);
		}
		if(node.SelectSingleNode("uav") != null){
			this._uav = int.Parse(node.SelectSingleNode("uav").InnerText);
		}
		if(node.SelectSingleNode("pvprewardid1") != null){
			this._pvprewardid1 = int.Parse(node.SelectSingleNode("pvprewardid1").InnerText);
		}
		if(node.SelectSingleNode("pvprewardid2") != null){
			this._pvprewardid2 = int.Parse(node.SelectSingleNode("pvprewardid2").InnerText);
		}
		if(node.SelectSingleNode("revenge") != null){
			this._revenge = int.Parse(node.SelectSingleNode("revenge").InnerText);
		}
		if(node.SelectSingleNode("sides") != null){
			this._sides = int.Parse(node.SelectSingleNode("sides").InnerText);
		}
		if(node.SelectSingleNode("guntype") != null){
			this._guntype = int.Parse(node.SelectSingleNode("guntype").InnerText);
		}
		if(node.SelectSingleNode("maxHp") != null){
			this._maxHp = int.Parse(node.SelectSingleNode("maxHp").InnerText);
		}
		if(node.SelectSingleNode("SucceedsCount") != null){
			this._SucceedsCount = node.SelectSingleNode("SucceedsCount").InnerText;
		}
		// Runs last, so an exception from any int.Parse above means the base step never runs for
		// this row.
		base.Parse(node);
	}
	
	/// <summary>
	/// The cast throws InvalidCastException before any field changes unless node is a ModesScript.
	/// Unlike the XML overload, this one overwrites every field, and the two arrays end up shared
	/// by reference with the script object.
	/// </summary>
	public override void Parse(ScriptableBase node) {
		ModesScript cNode = (ModesScript) node;

		this._id = cNode.id;
		this._modeMsg = cNode.modeMsg;
		this._modeStr = cNode.modeStr;
		this._modeMap = cNode.modeMap;
		this._maxpeople = cNode.maxpeople;
		this._modeSpriteName = cNode.modeSpriteName;
		this._modetype = cNode.modetype;
		this._weapons = cNode.weapons;
		this._throws = cNode.throws;
		this._condition = cNode.condition;
		this._parameter = cNode.parameter;
		this._limitTime = cNode.limitTime;
		this._standardTime = cNode.standardTime;
		this._winExp = cNode.winExp;
		this._loseExp = cNode.loseExp;
		this._baseGold = cNode.baseGold;
		this._killGold = cNode.killGold;
		this._winhonor = cNode.winhonor;
		this._losehonor = cNode.losehonor;
		this._killDurable = cNode.killDurable;
		this._deathDurable = cNode.deathDurable;
		this._open = cNode.open;
		this._round = cNode.round;
		this._defaultSelectModel = cNode.defaultSelectModel;
		this._opentime = cNode.opentime;
		this._maplable = cNode.maplable;
		this._uav = cNode.uav;
		this._pvprewardid1 = cNode.pvprewardid1;
		this._pvprewardid2 = cNode.pvprewardid2;
		this._revenge = cNode.revenge;
		this._sides = cNode.sides;
		this._guntype = cNode.guntype;
		this._maxHp = cNode.maxHp;
		this._SucceedsCount = cNode.SucceedsCount;

		base.Parse(node);
	}
	
	/// <summary>
	/// Prints every field in declaration order, with placeholders {0} to {33} matching the 34
	/// arguments. A new field needs both a label and an argument at the next index, or the labels
	/// and values drift apart.
	/// </summary>
	public override string ToString(){
		return string.Format("Modes:["
 			+ ",id={0},modeMsg={1},modeStr={2},modeMap={3},maxpeople={4},modeSpriteName={5},modetype={6},weapons={7},throw={8},condition={9},parameter={10},limitTime={11},standardTime={12},winExp={13},loseExp={14},baseGold={15},killGold={16},winhonor={17},losehonor={18},killDurable={19},deathDurable={20},open={21},round={22},defaultSelectModel={23},opentime={24},maplable={25},uav={26},pvprewardid1={27},pvprewardid2={28},revenge={29},sides={30},guntype={31},maxHp={32},SucceedsCount={33}]"
			,id,modeMsg,modeStr,modeMap,maxpeople,modeSpriteName,modetype,weapons,throws,condition,parameter,limitTime,standardTime,winExp,loseExp,baseGold,killGold,winhonor,losehonor,killDurable,deathDurable,open,round,defaultSelectModel,opentime,maplable,uav,pvprewardid1,pvprewardid2,revenge,sides,guntype,maxHp,SucceedsCount);
	}

	/// <summary>
	/// Does nothing, so fields keep their values after Clear.
	/// </summary>
	public override void Clear() {
	}

	/// <summary>
	/// MemberwiseClone copies each field value, but the clone and this object hold the same modeMap
	/// and maplable arrays. An element edited through one is seen through the other.
	/// </summary>
	public override object Copy() {
		return this.MemberwiseClone();
	}
	
	/// <summary>
	/// Reads the layout that CopyTo writes, from index 0 for id through index 33 for SucceedsCount.
	/// A null array returns with nothing changed. Each (int) cast unboxes and needs a boxed int at
	/// that index, so a null or a boxed long there throws. An array shorter than 34 throws
	/// IndexOutOfRangeException partway through, after the earlier fields are already overwritten.
	/// String and array slots may hold null.
	/// </summary>
	public void CopyFrom(object[] obj){
		if(obj == null){
			return;
		}
		this._id = (int)obj[0];
		this._modeMsg = (string)obj[1];
		this._modeStr = (string)obj[2];
		this._modeMap = (int[])obj[3];
		this._maxpeople = (int)obj[4];
		this._modeSpriteName = (string)obj[5];
		this._modetype = (int)obj[6];
		this._weapons = (int)obj[7];
		this._throws = (int)obj[8];
		this._condition = (int)obj[9];
		this._parameter = (int)obj[10];
		this._limitTime = (int)obj[11];
		this._standardTime = (int)obj[12];
		this._winExp = (int)obj[13];
		this._loseExp = (int)obj[14];
		this._baseGold = (int)obj[15];
		this._killGold = (int)obj[16];
		this._winhonor = (int)obj[17];
		this._losehonor = (int)obj[18];
		this._killDurable = (int)obj[19];
		this._deathDurable = (int)obj[20];
		this._open = (int)obj[21];
		this._round = (int)obj[22];
		this._defaultSelectModel = (int)obj[23];
		this._opentime = (string)obj[24];
		this._maplable = (int[])obj[25];
		this._uav = (int)obj[26];
		this._pvprewardid1 = (int)obj[27];
		this._pvprewardid2 = (int)obj[28];
		this._revenge = (int)obj[29];
		this._sides = (int)obj[30];
		this._guntype = (int)obj[31];
		this._maxHp = (int)obj[32];
		this._SucceedsCount = (string)obj[33];
	}
	
	/// <summary>
	/// Boxes each value field into a new 34-slot array in declaration order and stores the two
	/// arrays by reference without copying them. For example, calling CopyFrom(a.CopyTo()) on
	/// another Modes gives it all of a's values and the very same modeMap array.
	/// </summary>
	public object[] CopyTo(){
		object[] obj = new object[34];
		obj[0] = this._id;
		obj[1] = this._modeMsg;
		obj[2] = this._modeStr;
		obj[3] = this._modeMap;
		obj[4] = this._maxpeople;
		obj[5] = this._modeSpriteName;
		obj[6] = this._modetype;
		obj[7] = this._weapons;
		obj[8] = this._throws;
		obj[9] = this._condition;
		obj[10] = this._parameter;
		obj[11] = this._limitTime;
		obj[12] = this._standardTime;
		obj[13] = this._winExp;
		obj[14] = this._loseExp;
		obj[15] = this._baseGold;
		obj[16] = this._killGold;
		obj[17] = this._winhonor;
		obj[18] = this._losehonor;
		obj[19] = this._killDurable;
		obj[20] = this._deathDurable;
		obj[21] = this._open;
		obj[22] = this._round;
		obj[23] = this._defaultSelectModel;
		obj[24] = this._opentime;
		obj[25] = this._maplable;
		obj[26] = this._uav;
		obj[27] = this._pvprewardid1;
		obj[28] = this._pvprewardid2;
		obj[29] = this._revenge;
		obj[30] = this._sides;
		obj[31] = this._guntype;
		obj[32] = this._maxHp;
		obj[33] = this._SucceedsCount;
		return obj;
	}
}
