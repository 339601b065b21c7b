/*
 * Holds one equipment performance record: integer type, parameter and smoke values, strings for
 * sounds, animations and icons, and an effectorigin string array. The id and name are kept in the
 * _id and _name fields from the base class. The record is filled from an XML node or from an
 * EquipperformanceScript asset, and each Parse sets the local fields before calling the base Parse
 * with the same node. CopyTo and CopyFrom carry id, name and logictype through killanimation in a
 * 25-slot object array whose order both must keep, while Copy gives a shallow clone.
 */
using System.Xml;

public class Equipperformance : XmlObject{

	private int _logictype;
	private int _logictype1;
	private string _animation;
	private int _fireParam;
	private int _squareid;
	private string _reloadSound;
	private string _fireSound;
	private string _takeinSound;
	private string _blastSound;
	private string _firemanSound;
	private string _firewallSound;
	private string _fireanimation;
	private string _flightanimation;
	private string _blastanimation;
	private string _bodyanimation;
	/// <summary>
	/// smokerange and smoketime are plain ints read with int.Parse, with no range check, so
	/// negative values pass through.
	/// </summary>
	private int _smokerange;
	private int _smoketime;
	private string _specialicon;
	private int _autosection;
	private string _firstgunfire;
	private string _thirdgunfire;
	private string _killui;
	private string _killanimation;
	/// <summary>
	/// The only array field; Parse(XmlNode) fills it from the effectorigin element through
	/// ParseToStrArr.
	/// </summary>
	private string[] _effectorigin;

	public Equipperformance()
	{
	}

	/// <summary>
	/// Overridden to read the _id that Parse and CopyFrom write; with no id element it stays 0 on a
	/// new instance.
	/// </summary>
	public override int id {
		get {
			return _id;
		}
	}

	/// <summary>
	/// Returns _name as last written; a name element that is present but empty gives an empty
	/// string here.
	/// </summary>
	public override string name {
		get {
			return _name;
		}
	}

	public int logictype {
		get {
			return _logictype;
		}
	}

	public int logictype1 {
		get {
			return _logictype1;
		}
	}

	public string animation {
		get {
			return _animation;
		}
	}

	public int fireParam {
		get {
			return _fireParam;
		}
	}

	public int squareid {
		get {
			return _squareid;
		}
	}

	public string reloadSound {
		get {
			return _reloadSound;
		}
	}

	public string fireSound {
		get {
			return _fireSound;
		}
	}

	public string takeinSound {
		get {
			return _takeinSound;
		}
	}

	public string blastSound {
		get {
			return _blastSound;
		}
	}

	public string firemanSound {
		get {
			return _firemanSound;
		}
	}

	public string firewallSound {
		get {
			return _firewallSound;
		}
	}

	public string fireanimation {
		get {
			return _fireanimation;
		}
	}

	public string flightanimation {
		get {
			return _flightanimation;
		}
	}

	public string blastanimation {
		get {
			return _blastanimation;
		}
	}

	public string bodyanimation {
		get {
			return _bodyanimation;
		}
	}

	public int smokerange {
		get {
			return _smokerange;
		}
	}

	public int smoketime {
		get {
			return _smoketime;
		}
	}

	public string specialicon {
		get {
			return _specialicon;
		}
	}

	public int autosection {
		get {
			return _autosection;
		}
	}

	public string firstgunfire {
		get {
			return _firstgunfire;
		}
	}

	public string thirdgunfire {
		get {
			return _thirdgunfire;
		}
	}

	public string killui {
		get {
			return _killui;
		}
	}

	public string killanimation {
		get {
			return _killanimation;
		}
	}

	public string[] effectorigin {
		get {
			return _effectorigin;
		}
	}

	/// <summary>
	/// Every element is optional, and a missing one leaves its field as it was. String elements are
	/// taken verbatim from InnerText, so an empty element gives an empty string rather than null.
	/// Int elements go through int.Parse, which throws FormatException on empty or non-numeric text
	/// and skips the remaining fields and base.Parse.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null) {
			// int.Parse accepts surrounding whitespace, so " 12 " gives 12, but "12.0" or ""
			// throws.
			_id = int.Parse (node.SelectSingleNode ("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null) {
			_name = node.SelectSingleNode ("name").InnerText;
		}
		if (node.SelectSingleNode("logictype") != null) {
			_logictype = int.Parse (node.SelectSingleNode ("logictype").InnerText);
		}
		if (node.SelectSingleNode("logictype1") != null) {
			_logictype1 = int.Parse (node.SelectSingleNode ("logictype1").InnerText);
		}
		if (node.SelectSingleNode("animation") != null) {
			_animation = node.SelectSingleNode ("animation").InnerText;
		}
		if (node.SelectSingleNode("fireParam") != null) {
			_fireParam = int.Parse (node.SelectSingleNode ("fireParam").InnerText);
		}
		if (node.SelectSingleNode("squareid") != null) {
			_squareid = int.Parse (node.SelectSingleNode ("squareid").InnerText);
		}
		if (node.SelectSingleNode("reloadSound") != null) {
			_reloadSound = node.SelectSingleNode ("reloadSound").InnerText;
		}
		if (node.SelectSingleNode("fireSound") != null) {
			_fireSound = node.SelectSingleNode ("fireSound").InnerText;
		}
		if (node.SelectSingleNode("takeinSound") != null) {
			_takeinSound = node.SelectSingleNode ("takeinSound").InnerText;
		}
		if (node.SelectSingleNode("blastSound") != null) {
			_blastSound = node.SelectSingleNode ("blastSound").InnerText;
		}
		if (node.SelectSingleNode("firemanSound") != null) {
			_firemanSound = node.SelectSingleNode ("firemanSound").InnerText;
		}
		if (node.SelectSingleNode("firewallSound") != null) {
			_firewallSound = node.SelectSingleNode ("firewallSound").InnerText;
		}
		if (node.SelectSingleNode("fireanimation") != null) {
			_fireanimation = node.SelectSingleNode ("fireanimation").InnerText;
		}
		if (node.SelectSingleNode("flightanimation") != null) {
			_flightanimation = node.SelectSingleNode ("flightanimation").InnerText;
		}
		if (node.SelectSingleNode("blastanimation") != null) {
			_blastanimation = node.SelectSingleNode ("blastanimation").InnerText;
		}
		if (node.SelectSingleNode("bodyanimation") != null) {
			_bodyanimation = node.SelectSingleNode ("bodyanimation").InnerText;
		}
		if (node.SelectSingleNode("smokerange") != null) {
			_smokerange = int.Parse (node.SelectSingleNode ("smokerange").InnerText);
		}
		if (node.SelectSingleNode("smoketime") != null) {
			_smoketime = int.Parse (node.SelectSingleNode ("smoketime").InnerText);
		}
		if (node.SelectSingleNode("specialicon") != null) {
			_specialicon = node.SelectSingleNode ("specialicon").InnerText;
		}
		if (node.SelectSingleNode("autosection") != null) {
			_autosection = int.Parse (node.SelectSingleNode ("autosection").InnerText);
		}
		if (node.SelectSingleNode("firstgunfire") != null) {
			_firstgunfire = node.SelectSingleNode ("firstgunfire").InnerText;
		}
		if (node.SelectSingleNode("thirdgunfire") != null) {
			_thirdgunfire = node.SelectSingleNode ("thirdgunfire").InnerText;
		}
		if (node.SelectSingleNode("killui") != null) {
			_killui = node.SelectSingleNode ("killui").InnerText;
		}
		if (node.SelectSingleNode("killanimation") != null) {
			_killanimation = node.SelectSingleNode ("killanimation").InnerText;
		}
		if (node.SelectSingleNode("effectorigin") != null) {
			// The element's whole InnerText goes to ParseToStrArr, so any splitting or trimming
			// rules live in that helper.
			_effectorigin = ParseToStrArr (node.SelectSingleNode ("effectorigin").InnerText);
		}
		// Runs only once every local element above has been read without error.
		base.Parse (node);
	}

	/// <summary>
	/// The hard cast throws InvalidCastException for any other ScriptableBase. id, name and
	/// logictype through killanimation are then copied across one by one.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		EquipperformanceScript scriptNode = (EquipperformanceScript)node;
		_id = scriptNode.id;
		_name = scriptNode.name;
		_logictype = scriptNode.logictype;
		_logictype1 = scriptNode.logictype1;
		_animation = scriptNode.animation;
		_fireParam = scriptNode.fireParam;
		_squareid = scriptNode.squareid;
		_reloadSound = scriptNode.reloadSound;
		_fireSound = scriptNode.fireSound;
		_takeinSound = scriptNode.takeinSound;
		_blastSound = scriptNode.blastSound;
		_firemanSound = scriptNode.firemanSound;
		_firewallSound = scriptNode.firewallSound;
		_fireanimation = scriptNode.fireanimation;
		_flightanimation = scriptNode.flightanimation;
		_blastanimation = scriptNode.blastanimation;
		_bodyanimation = scriptNode.bodyanimation;
		_smokerange = scriptNode.smokerange;
		_smoketime = scriptNode.smoketime;
		_specialicon = scriptNode.specialicon;
		_autosection = scriptNode.autosection;
		_firstgunfire = scriptNode.firstgunfire;
		_thirdgunfire = scriptNode.thirdgunfire;
		_killui = scriptNode.killui;
		_killanimation = scriptNode.killanimation;
		base.Parse (node);
	}

	/// <summary>
	/// Formats 25 values, {0} to {24}, matched to the argument list by position, so adding a field
	/// means adding both a segment and an argument at the same index. A null string field prints as
	/// empty text, and the output starts "Equipperformance:[," because each segment opens with a
	/// comma.
	/// </summary>
	public override string ToString()
	{
		return string.Format("Equipperformance:[" +
			",id={0}" +
			",name={1}" +
			",logictype={2}" +
			",logictype1={3}" +
			",animation={4}" +
			",fireParam={5}" +
			",squareid={6}" +
			",reloadSound={7}" +
			",fireSound={8}" +
			",takeinSound={9}" +
			",blastSound={10}" +
			",firemanSound={11}" +
			",firewallSound={12}" +
			",fireanimation={13}" +
			",flightanimation={14}" +
			",blastanimation={15}" +
			",bodyanimation={16}" +
			",smokerange={17}" +
			",smoketime={18}" +
			",specialicon={19}" +
			",autosection={20}" +
			",firstgunfire={21}" +
			",thirdgunfire={22}" +
			",killui={23}" +
			",killanimation={24}" +
			"]",
			id,
			name,
			logictype,
			logictype1,
			animation,
			fireParam,
			squareid,
			reloadSound,
			fireSound,
			takeinSound,
			blastSound,
			firemanSound,
			firewallSound,
			fireanimation,
			flightanimation,
			blastanimation,
			bodyanimation,
			smokerange,
			smoketime,
			specialicon,
			autosection,
			firstgunfire,
			thirdgunfire,
			killui,
			killanimation);
	}

	public override void Clear()
	{
	}

	/// <summary>
	/// Shallow: strings are immutable, but the effectorigin array is shared, so editing its
	/// elements through the clone changes the source too.
	/// </summary>
	public override object Copy()
	{
		return this.MemberwiseClone();
	}

	/// <summary>
	/// Slot order must match CopyTo. A null array returns with nothing changed. An array shorter
	/// than 25 throws IndexOutOfRangeException partway, after the earlier fields have already been
	/// overwritten.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) {
			return;
		}
		// Int slots must hold a boxed int. A boxed 5 gives 5, but null throws
		// NullReferenceException and a boxed long throws InvalidCastException. String slots accept
		// null.
		_id = (int)obj[0];
		_name = (string)obj[1];
		_logictype = (int)obj[2];
		_logictype1 = (int)obj[3];
		_animation = (string)obj[4];
		_fireParam = (int)obj[5];
		_squareid = (int)obj[6];
		_reloadSound = (string)obj[7];
		_fireSound = (string)obj[8];
		_takeinSound = (string)obj[9];
		_blastSound = (string)obj[10];
		_firemanSound = (string)obj[11];
		_firewallSound = (string)obj[12];
		_fireanimation = (string)obj[13];
		_flightanimation = (string)obj[14];
		_blastanimation = (string)obj[15];
		_bodyanimation = (string)obj[16];
		_smokerange = (int)obj[17];
		_smoketime = (int)obj[18];
		_specialicon = (string)obj[19];
		_autosection = (int)obj[20];
		_firstgunfire = (string)obj[21];
		_thirdgunfire = (string)obj[22];
		_killui = (string)obj[23];
		_killanimation = (string)obj[24];
	}

	/// <summary>
	/// Index 0 is id and index 1 is name; indexes 2 to 24 follow logictype through killanimation in
	/// declaration order. Ints are boxed.
	/// </summary>
	public object[] CopyTo()
	{
		object[] temp = new object[25];
		temp[0] = this._id;
		temp[1] = this._name;
		temp[2] = this._logictype;
		temp[3] = this._logictype1;
		temp[4] = this._animation;
		temp[5] = this._fireParam;
		temp[6] = this._squareid;
		temp[7] = this._reloadSound;
		temp[8] = this._fireSound;
		temp[9] = this._takeinSound;
		temp[10] = this._blastSound;
		temp[11] = this._firemanSound;
		temp[12] = this._firewallSound;
		temp[13] = this._fireanimation;
		temp[14] = this._flightanimation;
		temp[15] = this._blastanimation;
		temp[16] = this._bodyanimation;
		temp[17] = this._smokerange;
		temp[18] = this._smoketime;
		temp[19] = this._specialicon;
		temp[20] = this._autosection;
		temp[21] = this._firstgunfire;
		temp[22] = this._thirdgunfire;
		temp[23] = this._killui;
		temp[24] = this._killanimation;
		return temp;
	}
}
