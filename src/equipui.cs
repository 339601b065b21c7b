/*
 * Holds one equipment UI record, the type EquipuiXToData stores in its dictionary by id. The
 * record has text fields, three arrays and a run of plain ints including data1 to data14, with id
 * and name kept in the base class's _id and _name. It is filled from an XML node, where each child
 * element is optional, or from an EquipuiScript asset, and both paths call the base Parse last.
 * CopyTo and CopyFrom move all 35 values through a positional object array, and Copy returns a
 * shallow clone.
 */
using System.Xml;


public class Equipui : XmlObject{

	private string _description;
	private string[] _source;
	private string[] _buffdes;
	private string _abbreviation;
	private string _picid;
	private int _icon;
	private string _spriteid;
	private int _specialaction;
	private int _specialSound;
	private int _weaponsoft;
	private int _position;
	private int _serverclass;
	private int _subclass;
	private int _quality;
	/// <summary>
	/// exhibition is the one int array; source and buffdes are string arrays. The script asset
	/// path, CopyFrom and Copy all store these three by reference.
	/// </summary>
	private int[] _exhibition;
	/// <summary>
	/// data1 to data14 sit in slots 17 to 30 of the CopyTo array, so dataN is at slot N + 16;
	/// data5, for example, is slot 21.
	/// </summary>
	private int _data1;
	private int _data2;
	private int _data3;
	private int _data4;
	private int _data5;
	private int _data6;
	private int _data7;
	private int _data8;
	private int _data9;
	private int _data10;
	private int _data11;
	private int _data12;
	private int _data13;
	private int _data14;
	/// <summary>
	/// qualityclass and issuper are ints read with int.Parse, and no check limits issuper to 0 or
	/// 1.
	/// </summary>
	private int _qualityclass;
	private int _issuper;
	private string _thirdform;
	private string _video;

	public Equipui()
	{
	}

	/// <summary>
	/// EquipuiXToData keys on this value, so when two records share an id, only the one loaded
	/// later stays in its dictionary.
	/// </summary>
	public override int id {
		get {
			return _id;
		}
	}

	public override string name {
		get {
			return _name;
		}
	}

	public string description {
		get {
			return _description;
		}
	}

	/// <summary>
	/// Returns the stored array itself, so a caller editing its elements changes this record and
	/// any clone sharing it.
	/// </summary>
	public string[] source {
		get {
			return _source;
		}
	}

	public string[] buffdes {
		get {
			return _buffdes;
		}
	}

	public string abbreviation {
		get {
			return _abbreviation;
		}
	}

	public string picid {
		get {
			return _picid;
		}
	}

	public int icon {
		get {
			return _icon;
		}
	}

	public string spriteid {
		get {
			return _spriteid;
		}
	}

	public int specialaction {
		get {
			return _specialaction;
		}
	}

	public int specialSound {
		get {
			return _specialSound;
		}
	}

	public int weaponsoft {
		get {
			return _weaponsoft;
		}
	}

	public int position {
		get {
			return _position;
		}
	}

	public int serverclass {
		get {
			return _serverclass;
		}
	}

	public int subclass {
		get {
			return _subclass;
		}
	}

	public int quality {
		get {
			return _quality;
		}
	}

	public int[] exhibition {
		get {
			return _exhibition;
		}
	}

	public int data1 {
		get {
			return _data1;
		}
	}

	public int data2 {
		get {
			return _data2;
		}
	}

	public int data3 {
		get {
			return _data3;
		}
	}

	public int data4 {
		get {
			return _data4;
		}
	}

	public int data5 {
		get {
			return _data5;
		}
	}

	public int data6 {
		get {
			return _data6;
		}
	}

	public int data7 {
		get {
			return _data7;
		}
	}

	public int data8 {
		get {
			return _data8;
		}
	}

	public int data9 {
		get {
			return _data9;
		}
	}

	public int data10 {
		get {
			return _data10;
		}
	}

	public int data11 {
		get {
			return _data11;
		}
	}

	public int data12 {
		get {
			return _data12;
		}
	}

	public int data13 {
		get {
			return _data13;
		}
	}

	public int data14 {
		get {
			return _data14;
		}
	}

	public int qualityclass {
		get {
			return _qualityclass;
		}
	}

	public int issuper {
		get {
			return _issuper;
		}
	}

	public string thirdform {
		get {
			return _thirdform;
		}
	}

	public string video {
		get {
			return _video;
		}
	}

	/// <summary>
	/// A missing element leaves its field as it was, 0 or null on a new instance. An empty string
	/// element yields an empty string. An empty or non-numeric int element makes int.Parse throw
	/// FormatException, leaving the later fields and base.Parse unrun. SelectSingleNode is called
	/// twice per field, once to test and once to read.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null) {
			// Surrounding whitespace is accepted, so " 3001 " gives 3001, while "3001.5" throws.
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null) {
			_name = node.SelectSingleNode ("name").InnerText;
		}
		if (node.SelectSingleNode("description") != null) {
			_description = node.SelectSingleNode ("description").InnerText;
		}
		if (node.SelectSingleNode("source") != null) {
			// The whole InnerText goes to ParseToStrArr, so the splitting rules for source,
			// buffdes and exhibition live in the ParseTo…Arr helpers.
			_source = ParseToStrArr (node.SelectSingleNode ("source").InnerText);
		}
		if (node.SelectSingleNode("buffdes") != null) {
			_buffdes = ParseToStrArr (node.SelectSingleNode ("buffdes").InnerText);
		}
		if (node.SelectSingleNode("abbreviation") != null) {
			_abbreviation = node.SelectSingleNode ("abbreviation").InnerText;
		}
		if (node.SelectSingleNode("picid") != null) {
			_picid = node.SelectSingleNode ("picid").InnerText;
		}
		if (node.SelectSingleNode("icon") != null) {
			_icon = int.Parse (node.SelectSingleNode ("icon").InnerText);
		}
		if (node.SelectSingleNode("spriteid") != null) {
			_spriteid = node.SelectSingleNode ("spriteid").InnerText;
		}
		if (node.SelectSingleNode("specialaction") != null) {
			_specialaction = int.Parse (node.SelectSingleNode ("specialaction").InnerText);
		}
		if (node.SelectSingleNode("specialSound") != null) {
			_specialSound = int.Parse (node.SelectSingleNode ("specialSound").InnerText);
		}
		if (node.SelectSingleNode("weaponsoft") != null) {
			_weaponsoft = int.Parse (node.SelectSingleNode ("weaponsoft").InnerText);
		}
		if (node.SelectSingleNode("position") != null) {
			_position = int.Parse (node.SelectSingleNode ("position").InnerText);
		}
		if (node.SelectSingleNode("serverclass") != null) {
			_serverclass = int.Parse (node.SelectSingleNode ("serverclass").InnerText);
		}
		if (node.SelectSingleNode("subclass") != null) {
			_subclass = int.Parse (node.SelectSingleNode ("subclass").InnerText);
		}
		if (node.SelectSingleNode("quality") != null) {
			_quality = int.Parse (node.SelectSingleNode ("quality").InnerText);
		}
		if (node.SelectSingleNode("exhibition") != null) {
			_exhibition = ParseToIntArr (node.SelectSingleNode ("exhibition").InnerText);
		}
		if (node.SelectSingleNode("data1") != null) {
			// Each dataN element is parsed independently, so a row may set data3 while leaving
			// data1 and data2 at their earlier values.
			_data1 = int.Parse (node.SelectSingleNode ("data1").InnerText);
		}
		if (node.SelectSingleNode("data2") != null) {
			_data2 = int.Parse (node.SelectSingleNode ("data2").InnerText);
		}
		if (node.SelectSingleNode("data3") != null) {
			_data3 = int.Parse (node.SelectSingleNode ("data3").InnerText);
		}
		if (node.SelectSingleNode("data4") != null) {
			_data4 = int.Parse (node.SelectSingleNode ("data4").InnerText);
		}
		if (node.SelectSingleNode("data5") != null) {
			_data5 = int.Parse (node.SelectSingleNode ("data5").InnerText);
		}
		if (node.SelectSingleNode("data6") != null) {
			_data6 = int.Parse (node.SelectSingleNode ("data6").InnerText);
		}
		if (node.SelectSingleNode("data7") != null) {
			_data7 = int.Parse (node.SelectSingleNode ("data7").InnerText);
		}
		if (node.SelectSingleNode("data8") != null) {
			_data8 = int.Parse (node.SelectSingleNode ("data8").InnerText);
		}
		if (node.SelectSingleNode("data9") != null) {
			_data9 = int.Parse (node.SelectSingleNode ("data9").InnerText);
		}
		if (node.SelectSingleNode("data10") != null) {
			_data10 = int.Parse (node.SelectSingleNode ("data10").InnerText);
		}
		if (node.SelectSingleNode("data11") != null) {
			_data11 = int.Parse (node.SelectSingleNode ("data11").InnerText);
		}
		if (node.SelectSingleNode("data12") != null) {
			_data12 = int.Parse (node.SelectSingleNode ("data12").InnerText);
		}
		if (node.SelectSingleNode("data13") != null) {
			_data13 = int.Parse (node.SelectSingleNode ("data13").InnerText);
		}
		if (node.SelectSingleNode("data14") != null) {
			_data14 = int.Parse (node.SelectSingleNode ("data14").InnerText);
		}
		if (node.SelectSingleNode("qualityclass") != null) {
			_qualityclass = int.Parse (node.SelectSingleNode ("qualityclass").InnerText);
		}
		if (node.SelectSingleNode("issuper") != null) {
			_issuper = int.Parse (node.SelectSingleNode ("issuper").InnerText);
		}
		if (node.SelectSingleNode("thirdform") != null) {
			_thirdform = node.SelectSingleNode ("thirdform").InnerText;
		}
		if (node.SelectSingleNode("video") != null) {
			_video = node.SelectSingleNode ("video").InnerText;
		}
		// Reached only if every element above parsed without throwing.
		base.Parse (node);
	}

	/// <summary>
	/// The hard cast throws InvalidCastException for anything but an EquipuiScript; all 35 values,
	/// arrays included, are then copied across by assignment.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		EquipuiScript scriptNode = (EquipuiScript)node;
		_id = scriptNode.id;
		_name = scriptNode.name;
		_description = scriptNode.description;
		// Arrays from the asset are assigned, not copied, so later edits to the asset's array
		// elements show through this record.
		_source = scriptNode.source;
		_buffdes = scriptNode.buffdes;
		_abbreviation = scriptNode.abbreviation;
		_picid = scriptNode.picid;
		_icon = scriptNode.icon;
		_spriteid = scriptNode.spriteid;
		_specialaction = scriptNode.specialaction;
		_specialSound = scriptNode.specialSound;
		_weaponsoft = scriptNode.weaponsoft;
		_position = scriptNode.position;
		_serverclass = scriptNode.serverclass;
		_subclass = scriptNode.subclass;
		_quality = scriptNode.quality;
		_exhibition = scriptNode.exhibition;
		_data1 = scriptNode.data1;
		_data2 = scriptNode.data2;
		_data3 = scriptNode.data3;
		_data4 = scriptNode.data4;
		_data5 = scriptNode.data5;
		_data6 = scriptNode.data6;
		_data7 = scriptNode.data7;
		_data8 = scriptNode.data8;
		_data9 = scriptNode.data9;
		_data10 = scriptNode.data10;
		_data11 = scriptNode.data11;
		_data12 = scriptNode.data12;
		_data13 = scriptNode.data13;
		_data14 = scriptNode.data14;
		_qualityclass = scriptNode.qualityclass;
		_issuper = scriptNode.issuper;
		_thirdform = scriptNode.thirdform;
		_video = scriptNode.video;
		base.Parse (node);
	}

	/// <summary>
	/// Uses 35 placeholders, {0} to {34}, matched to the arguments by position. The three arrays
	/// print as their type names (System.String[], System.Int32[]) rather than their elements, and
	/// null strings print as empty text. The result starts "Equipui:[," because every segment opens
	/// with a comma.
	/// </summary>
	public override string ToString()
	{
		return string.Format("Equipui:[" +
			",id={0}" +
			",name={1}" +
			",description={2}" +
			",source={3}" +
			",buffdes={4}" +
			",abbreviation={5}" +
			",picid={6}" +
			",icon={7}" +
			",spriteid={8}" +
			",specialaction={9}" +
			",specialSound={10}" +
			",weaponsoft={11}" +
			",position={12}" +
			",serverclass={13}" +
			",subclass={14}" +
			",quality={15}" +
			",exhibition={16}" +
			",data1={17}" +
			",data2={18}" +
			",data3={19}" +
			",data4={20}" +
			",data5={21}" +
			",data6={22}" +
			",data7={23}" +
			",data8={24}" +
			",data9={25}" +
			",data10={26}" +
			",data11={27}" +
			",data12={28}" +
			",data13={29}" +
			",data14={30}" +
			",qualityclass={31}" +
			",issuper={32}" +
			",thirdform={33}" +
			",video={34}" +
			"]",
			id,
			name,
			description,
			source,
			buffdes,
			abbreviation,
			picid,
			icon,
			spriteid,
			specialaction,
			specialSound,
			weaponsoft,
			position,
			serverclass,
			subclass,
			quality,
			exhibition,
			data1,
			data2,
			data3,
			data4,
			data5,
			data6,
			data7,
			data8,
			data9,
			data10,
			data11,
			data12,
			data13,
			data14,
			qualityclass,
			issuper,
			thirdform,
			video);
	}

	public override void Clear()
	{
	}

	/// <summary>
	/// Shallow: the clone has its own ints and string references but shares the source, buffdes and
	/// exhibition arrays with the original.
	/// </summary>
	public override object Copy()
	{
		return this.MemberwiseClone();
	}

	/// <summary>
	/// Slots are read in CopyTo's order. A null array returns with nothing changed. An array
	/// shorter than 35 throws IndexOutOfRangeException partway, after the earlier fields have
	/// already been overwritten.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) {
			return;
		}
		// Int slots need a boxed int: null there throws NullReferenceException, and a boxed long
		// throws InvalidCastException. String and array slots accept null.
		_id = (int)obj[0];
		_name = (string)obj[1];
		_description = (string)obj[2];
		_source = (string[])obj[3];
		_buffdes = (string[])obj[4];
		_abbreviation = (string)obj[5];
		_picid = (string)obj[6];
		_icon = (int)obj[7];
		_spriteid = (string)obj[8];
		_specialaction = (int)obj[9];
		_specialSound = (int)obj[10];
		_weaponsoft = (int)obj[11];
		_position = (int)obj[12];
		_serverclass = (int)obj[13];
		_subclass = (int)obj[14];
		_quality = (int)obj[15];
		_exhibition = (int[])obj[16];
		_data1 = (int)obj[17];
		_data2 = (int)obj[18];
		_data3 = (int)obj[19];
		_data4 = (int)obj[20];
		_data5 = (int)obj[21];
		_data6 = (int)obj[22];
		_data7 = (int)obj[23];
		_data8 = (int)obj[24];
		_data9 = (int)obj[25];
		_data10 = (int)obj[26];
		_data11 = (int)obj[27];
		_data12 = (int)obj[28];
		_data13 = (int)obj[29];
		_data14 = (int)obj[30];
		_qualityclass = (int)obj[31];
		_issuper = (int)obj[32];
		_thirdform = (string)obj[33];
		_video = (string)obj[34];
	}

	/// <summary>
	/// Boxes each field in declaration order, from id at 0 and name at 1 through video at 34, so
	/// CopyFrom(CopyTo()) on another Equipui reproduces this record with shared arrays.
	/// </summary>
	public object[] CopyTo()
	{
		object[] temp = new object[35];
		temp[0] = this._id;
		temp[1] = this._name;
		temp[2] = this._description;
		temp[3] = this._source;
		temp[4] = this._buffdes;
		temp[5] = this._abbreviation;
		temp[6] = this._picid;
		temp[7] = this._icon;
		temp[8] = this._spriteid;
		temp[9] = this._specialaction;
		temp[10] = this._specialSound;
		temp[11] = this._weaponsoft;
		temp[12] = this._position;
		temp[13] = this._serverclass;
		temp[14] = this._subclass;
		temp[15] = this._quality;
		temp[16] = this._exhibition;
		temp[17] = this._data1;
		temp[18] = this._data2;
		temp[19] = this._data3;
		temp[20] = this._data4;
		temp[21] = this._data5;
		temp[22] = this._data6;
		temp[23] = this._data7;
		temp[24] = this._data8;
		temp[25] = this._data9;
		temp[26] = this._data10;
		temp[27] = this._data11;
		temp[28] = this._data12;
		temp[29] = this._data13;
		temp[30] = this._data14;
		temp[31] = this._qualityclass;
		temp[32] = this._issuper;
		temp[33] = this._thirdform;
		temp[34] = this._video;
		return temp;
	}
}
