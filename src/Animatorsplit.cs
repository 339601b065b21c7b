/*
 * Holds a name and nineteen float arrays loaded from XML children through ParseToFloatArr, and
 * each array property also has a public setter, so callers can replace an array after loading.
 * Parse sets the fields and then calls the base Parse. CopyTo and CopyFrom move the name and the
 * arrays through a 20-slot object array in declaration order. Copy gives a shallow clone that
 * shares the arrays.
 */
using System.Xml;
using UnityEngine;

public class Animatorsplit:XmlObject
{
	public override string name{get{ return _name;}}

	private float[] _none;
	/// <summary>
	/// The setter stores the given reference as is, so assigning null, or later editing the
	/// caller's array, affects this record directly.
	/// </summary>
	public float[] none{get{ return _none;} set{_none = value;}}

	private float[] _form1;
	public float[] form1{get{ return _form1;} set{_form1 = value;}}

	private float[] _idle;
	public float[] idle{get{ return _idle;} set{_idle = value;}}

	private float[] _show;
	public float[] show{get{ return _show;} set{_show = value;}}

	private float[] _takein;
	public float[] takein{get{ return _takein;} set{_takein = value;}}

	private float[] _reload;
	public float[] reload{get{ return _reload;} set{_reload = value;}}

	private float[] _reloadin;
	public float[] reloadin{get{ return _reloadin;} set{_reloadin = value;}}

	private float[] _reloadout;
	public float[] reloadout{get{ return _reloadout;} set{_reloadout = value;}}

	/// <summary>
	/// This field is filled from the XML element named reloadloop0, not reloadloop1, while
	/// ToString, CopyTo and CopyFrom refer to it as reloadloop1.
	/// </summary>
	private float[] _reloadloop1;
	public float[] reloadloop1{get{ return _reloadloop1;} set{_reloadloop1 = value;}}

	private float[] _fire1;
	public float[] fire1{get{ return _fire1;} set{_fire1 = value;}}

	private float[] _fire1in;
	public float[] fire1in{get{ return _fire1in;} set{_fire1in = value;}}

	private float[] _fire1out;
	public float[] fire1out{get{ return _fire1out;} set{_fire1out = value;}}

	private float[] _fire1loop0;
	public float[] fire1loop0{get{ return _fire1loop0;} set{_fire1loop0 = value;}}

	private float[] _fire1loop1;
	public float[] fire1loop1{get{ return _fire1loop1;} set{_fire1loop1 = value;}}

	private float[] _fire1loop2;
	public float[] fire1loop2{get{ return _fire1loop2;} set{_fire1loop2 = value;}}

	private float[] _fire2;
	public float[] fire2{get{ return _fire2;} set{_fire2 = value;}}

	private float[] _fire2in;
	public float[] fire2in{get{ return _fire2in;} set{_fire2in = value;}}

	private float[] _fire2out;
	public float[] fire2out{get{ return _fire2out;} set{_fire2out = value;}}

	private float[] _fire2loop0;
	public float[] fire2loop0{get{ return _fire2loop0;} set{_fire2loop0 = value;}}

    public Animatorsplit()
    {

    }

	/// <summary>
	/// Each of the twenty elements is optional, and an absent one leaves its field unchanged. A
	/// present element overwrites its field even if a setter assigned it earlier, so an array set
	/// before Parse is lost when the XML contains that element.
	/// </summary>
	public override void Parse( XmlNode node )
	{
		if(node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("none") != null)
		{
			_none = ParseToFloatArr(node.SelectSingleNode("none").InnerText);
		}
		if(node.SelectSingleNode("form1") != null)
		{
			_form1 = ParseToFloatArr(node.SelectSingleNode("form1").InnerText);
		}
		if(node.SelectSingleNode("idle") != null)
		{
			_idle = ParseToFloatArr(node.SelectSingleNode("idle").InnerText);
		}
		if(node.SelectSingleNode("show") != null)
		{
			_show = ParseToFloatArr(node.SelectSingleNode("show").InnerText);
		}
		if(node.SelectSingleNode("takein") != null)
		{
			_takein = ParseToFloatArr(node.SelectSingleNode("takein").InnerText);
		}
		if(node.SelectSingleNode("reload") != null)
		{
			_reload = ParseToFloatArr(node.SelectSingleNode("reload").InnerText);
		}
		if(node.SelectSingleNode("reloadin") != null)
		{
			_reloadin = ParseToFloatArr(node.SelectSingleNode("reloadin").InnerText);
		}
		if(node.SelectSingleNode("reloadout") != null)
		{
			_reloadout = ParseToFloatArr(node.SelectSingleNode("reloadout").InnerText);
		}
		// The source XML must use the name reloadloop0 for this array, because no element named
		// reloadloop1 is read anywhere in this method.
		if(node.SelectSingleNode("reloadloop0") != null)
		{
			_reloadloop1 = ParseToFloatArr(node.SelectSingleNode("reloadloop0").InnerText);
		}
		if(node.SelectSingleNode("fire1") != null)
		{
			_fire1 = ParseToFloatArr(node.SelectSingleNode("fire1").InnerText);
		}
		if(node.SelectSingleNode("fire1in") != null)
		{
			_fire1in = ParseToFloatArr(node.SelectSingleNode("fire1in").InnerText);
		}
		if(node.SelectSingleNode("fire1out") != null)
		{
			_fire1out = ParseToFloatArr(node.SelectSingleNode("fire1out").InnerText);
		}
		if(node.SelectSingleNode("fire1loop0") != null)
		{
			_fire1loop0 = ParseToFloatArr(node.SelectSingleNode("fire1loop0").InnerText);
		}
		if(node.SelectSingleNode("fire1loop1") != null)
		{
			_fire1loop1 = ParseToFloatArr(node.SelectSingleNode("fire1loop1").InnerText);
		}
		if(node.SelectSingleNode("fire1loop2") != null)
		{
			_fire1loop2 = ParseToFloatArr(node.SelectSingleNode("fire1loop2").InnerText);
		}
		if(node.SelectSingleNode("fire2") != null)
		{
			_fire2 = ParseToFloatArr(node.SelectSingleNode("fire2").InnerText);
		}
		if(node.SelectSingleNode("fire2in") != null)
		{
			_fire2in = ParseToFloatArr(node.SelectSingleNode("fire2in").InnerText);
		}
		if(node.SelectSingleNode("fire2out") != null)
		{
			_fire2out = ParseToFloatArr(node.SelectSingleNode("fire2out").InnerText);
		}
		if(node.SelectSingleNode("fire2loop0") != null)
		{
			_fire2loop0 = ParseToFloatArr(node.SelectSingleNode("fire2loop0").InnerText);
		}
        // Base parsing runs last, after the name and the nineteen arrays have been assigned.
        base.Parse(node);
	}

	public override string ToString()
	{
		// Array fields print as System.Single[] via their default ToString. The labels follow the
		// CopyTo slot order, so placeholder {9}, reloadloop1, matches slot 9.
		return string.Format("Animatorsplit:[,name={0},none={1},form1={2},idle={3},show={4},takein={5},reload={6},reloadin={7},reloadout={8},reloadloop1={9},fire1={10},fire1in={11},fire1out={12},fire1loop0={13},fire1loop1={14},fire1loop2={15},fire2={16},fire2in={17},fire2out={18},fire2loop0={19}]",name,none,form1,idle,show,takein,reload,reloadin,reloadout,reloadloop1,fire1,fire1in,fire1out,fire1loop0,fire1loop1,fire1loop2,fire2,fire2in,fire2out,fire2loop0);
	}

    public override void Clear()
	{

	}
    public override object Copy()
    {
        // MemberwiseClone makes the clone and the source refer to the same arrays. Replacing an
        // array through a setter on one does not affect the other, but writing an element does.
        return MemberwiseClone();
    }
    /// <summary>
    /// Slot 0 is the name, and slots 1 to 19 are the arrays in declaration order; for example, slot
    /// 9 is reloadloop1 and slot 19 is fire2loop0. A null array is ignored. A short array throws
    /// partway through, after earlier fields were overwritten, and any slot not holding null or the
    /// expected type throws InvalidCastException.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _name = (string)obj[0];
        _none = (float[])obj[1];
        _form1 = (float[])obj[2];
        _idle = (float[])obj[3];
        _show = (float[])obj[4];
        _takein = (float[])obj[5];
        _reload = (float[])obj[6];
        _reloadin = (float[])obj[7];
        _reloadout = (float[])obj[8];
        _reloadloop1 = (float[])obj[9];
        _fire1 = (float[])obj[10];
        _fire1in = (float[])obj[11];
        _fire1out = (float[])obj[12];
        _fire1loop0 = (float[])obj[13];
        _fire1loop1 = (float[])obj[14];
        _fire1loop2 = (float[])obj[15];
        _fire2 = (float[])obj[16];
        _fire2in = (float[])obj[17];
        _fire2out = (float[])obj[18];
        _fire2loop0 = (float[])obj[19];
    }
    public object[] CopyTo()
    {
        // The twenty slots hold the name plus nineteen array references, none of them duplicated,
        // so callers receive the live arrays.
        object[] myobj = new object[20];
        myobj[0] = _name;
        myobj[1] = _none;
        myobj[2] = _form1;
        myobj[3] = _idle;
        myobj[4] = _show;
        myobj[5] = _takein;
        myobj[6] = _reload;
        myobj[7] = _reloadin;
        myobj[8] = _reloadout;
        myobj[9] = _reloadloop1;
        myobj[10] = _fire1;
        myobj[11] = _fire1in;
        myobj[12] = _fire1out;
        myobj[13] = _fire1loop0;
        myobj[14] = _fire1loop1;
        myobj[15] = _fire1loop2;
        myobj[16] = _fire2;
        myobj[17] = _fire2in;
        myobj[18] = _fire2out;
        myobj[19] = _fire2loop0;
        return myobj;
    }
}
