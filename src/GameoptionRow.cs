/*
 * Holds thirteen option values, exposed through getters only, and fills them from either an XML
 * node or a GameoptionScript asset. Both Parse overloads assign the class's own fields first and
 * call the base Parse with the same node last. CopyTo and CopyFrom carry the same fields through a
 * thirteen-slot object array in declaration order, and Copy returns a shallow clone.
 */
using System.Xml;

public class Gameoption : XmlObject{

	/// <summary>
	/// Parse(ScriptableBase), CopyFrom and Copy store the three array fields by reference, so a
	/// change to an array's elements shows in every object holding that array.
	/// </summary>
	private int[] _standardscreen;
	private int _moveframe;
	private int _mintouchmove;
	private float[] _moveZone;
	private float[] _lookZone;
	private int _jumpweaken;
	private int _dpirate;
	private int _aimsleep;
	private int _aimstoppixel;
	private int _silentrun;
	private int _compassarea;
	private int _senshorizontal;
	private int _sensvertical;

	public Gameoption()
	{
	}

	public int[] standardscreen {
		get {
			return _standardscreen;
		}
	}

	public int moveframe {
		get {
			return _moveframe;
		}
	}

	public int mintouchmove {
		get {
			return _mintouchmove;
		}
	}

	public float[] moveZone {
		get {
			return _moveZone;
		}
	}

	public float[] lookZone {
		get {
			return _lookZone;
		}
	}

	public int jumpweaken {
		get {
			return _jumpweaken;
		}
	}

	public int dpirate {
		get {
			return _dpirate;
		}
	}

	public int aimsleep {
		get {
			return _aimsleep;
		}
	}

	public int aimstoppixel {
		get {
			return _aimstoppixel;
		}
	}

	public int silentrun {
		get {
			return _silentrun;
		}
	}

	public int compassarea {
		get {
			return _compassarea;
		}
	}

	public int senshorizontal {
		get {
			return _senshorizontal;
		}
	}

	public int sensvertical {
		get {
			return _sensvertical;
		}
	}

	/// <summary>
	/// Each child element is optional, and a missing one leaves its field unchanged (0 or null on a
	/// new instance). An int element whose text is empty or non-numeric makes int.Parse throw
	/// FormatException, which stops the remaining fields and base.Parse. The bare names select
	/// direct children only.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("standardscreen") != null) {
			_standardscreen = ParseToIntArr (node.SelectSingleNode ("standardscreen").InnerText);
		}
		if (node.SelectSingleNode("moveframe") != null) {
			_moveframe = int.Parse (node.SelectSingleNode ("moveframe").InnerText);
		}
		if (node.SelectSingleNode("mintouchmove") != null) {
			_mintouchmove = int.Parse (node.SelectSingleNode ("mintouchmove").InnerText);
		}
		if (node.SelectSingleNode("moveZone") != null) {
			_moveZone = ParseToFloatArr (node.SelectSingleNode ("moveZone").InnerText);
		}
		if (node.SelectSingleNode("lookZone") != null) {
			_lookZone = ParseToFloatArr (node.SelectSingleNode ("lookZone").InnerText);
		}
		if (node.SelectSingleNode("jumpweaken") != null) {
			_jumpweaken = int.Parse (node.SelectSingleNode ("jumpweaken").InnerText);
		}
		if (node.SelectSingleNode("dpirate") != null) {
			_dpirate = int.Parse (node.SelectSingleNode ("dpirate").InnerText);
		}
		if (node.SelectSingleNode("aimsleep") != null) {
			_aimsleep = int.Parse (node.SelectSingleNode ("aimsleep").InnerText);
		}
		if (node.SelectSingleNode("aimstoppixel") != null) {
			_aimstoppixel = int.Parse (node.SelectSingleNode ("aimstoppixel").InnerText);
		}
		if (node.SelectSingleNode("silentrun") != null) {
			_silentrun = int.Parse (node.SelectSingleNode ("silentrun").InnerText);
		}
		if (node.SelectSingleNode("compassarea") != null) {
			_compassarea = int.Parse (node.SelectSingleNode ("compassarea").InnerText);
		}
		if (node.SelectSingleNode("senshorizontal") != null) {
			_senshorizontal = int.Parse (node.SelectSingleNode ("senshorizontal").InnerText);
		}
		if (node.SelectSingleNode("sensvertical") != null) {
			_sensvertical = int.Parse (node.SelectSingleNode ("sensvertical").InnerText);
		}
		base.Parse (node);
	}

	/// <summary>
	/// The hard cast throws InvalidCastException for any ScriptableBase that is not a
	/// GameoptionScript; otherwise every field is copied across unchanged.
	/// </summary>
	public override void Parse(ScriptableBase node)
	{
		GameoptionScript scriptNode = (GameoptionScript)node;
		_standardscreen = scriptNode.standardscreen;
		_moveframe = scriptNode.moveframe;
		_mintouchmove = scriptNode.mintouchmove;
		_moveZone = scriptNode.moveZone;
		_lookZone = scriptNode.lookZone;
		_jumpweaken = scriptNode.jumpweaken;
		_dpirate = scriptNode.dpirate;
		_aimsleep = scriptNode.aimsleep;
		_aimstoppixel = scriptNode.aimstoppixel;
		_silentrun = scriptNode.silentrun;
		_compassarea = scriptNode.compassarea;
		_senshorizontal = scriptNode.senshorizontal;
		_sensvertical = scriptNode.sensvertical;
		base.Parse (node);
	}

	/// <summary>
	/// Arrays are formatted by their ToString, so standardscreen shows as System.Int32[] and the
	/// two zones as System.Single[], not their elements. The text begins "Gameoption:[," because
	/// each segment carries a leading comma.
	/// </summary>
	public override string ToString()
	{
		return string.Format("Gameoption:[" +
			",standardscreen={0}" +
			",moveframe={1}" +
			",mintouchmove={2}" +
			",moveZone={3}" +
			",lookZone={4}" +
			",jumpweaken={5}" +
			",dpirate={6}" +
			",aimsleep={7}" +
			",aimstoppixel={8}" +
			",silentrun={9}" +
			",compassarea={10}" +
			",senshorizontal={11}" +
			",sensvertical={12}" +
			"]",
			standardscreen,
			moveframe,
			mintouchmove,
			moveZone,
			lookZone,
			jumpweaken,
			dpirate,
			aimsleep,
			aimstoppixel,
			silentrun,
			compassarea,
			senshorizontal,
			sensvertical);
	}

	public override void Clear()
	{
	}

	public override object Copy()
	{
		return this.MemberwiseClone();
	}

	/// <summary>
	/// Reads slots in CopyTo's order. A null array returns with nothing changed. An array shorter
	/// than 13 throws IndexOutOfRangeException, and an int slot holding null or a boxed long throws
	/// on unboxing; in both cases the earlier fields are already overwritten.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) {
			return;
		}
		_standardscreen = (int[])obj[0];
		_moveframe = (int)obj[1];
		_mintouchmove = (int)obj[2];
		_moveZone = (float[])obj[3];
		_lookZone = (float[])obj[4];
		_jumpweaken = (int)obj[5];
		_dpirate = (int)obj[6];
		_aimsleep = (int)obj[7];
		_aimstoppixel = (int)obj[8];
		_silentrun = (int)obj[9];
		_compassarea = (int)obj[10];
		_senshorizontal = (int)obj[11];
		_sensvertical = (int)obj[12];
	}

	public object[] CopyTo()
	{
		// Ints are boxed into the array, so CopyFrom(CopyTo()) on another instance reproduces
		// these values and shares the same arrays.
		object[] temp = new object[13];
		temp[0] = this._standardscreen;
		temp[1] = this._moveframe;
		temp[2] = this._mintouchmove;
		temp[3] = this._moveZone;
		temp[4] = this._lookZone;
		temp[5] = this._jumpweaken;
		temp[6] = this._dpirate;
		temp[7] = this._aimsleep;
		temp[8] = this._aimstoppixel;
		temp[9] = this._silentrun;
		temp[10] = this._compassarea;
		temp[11] = this._senshorizontal;
		temp[12] = this._sensvertical;
		return temp;
	}
}
