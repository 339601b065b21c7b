/*
 * Holds a name and twelve float arrays, each read through ParseToFloatArr from an XML child
 * element of the same name, and exposes them read-only. Parsing sets the fields first and then
 * calls the base Parse. CopyTo and CopyFrom pass the name and the arrays through a 13-slot object
 * array, name first. Copy and CopyTo hand out the same array instances, so editing elements
 * through one holder shows in every other.
 */
using System.Xml;
using UnityEngine;

public class Animationsplit:XmlObject
{
	public override string name{get{ return _name;}}

	private float[] _TakeIn;
	public float[] TakeIn{get{ return _TakeIn;}}

	private float[] _Show;
	public float[] Show{get{ return _Show;}}

	private float[] _Idle;
	public float[] Idle{get{ return _Idle;}}

	private float[] _FireSub;
	public float[] FireSub{get{ return _FireSub;}}

	private float[] _FireIn;
	public float[] FireIn{get{ return _FireIn;}}

	private float[] _FireOut;
	public float[] FireOut{get{ return _FireOut;}}

	private float[] _Fire0;
	public float[] Fire0{get{ return _Fire0;}}

	private float[] _Fire1;
	public float[] Fire1{get{ return _Fire1;}}

	private float[] _Fire2;
	public float[] Fire2{get{ return _Fire2;}}

	private float[] _ReloadIn;
	public float[] ReloadIn{get{ return _ReloadIn;}}

	private float[] _ReloadOut;
	public float[] ReloadOut{get{ return _ReloadOut;}}

	private float[] _Reload1;
	public float[] Reload1{get{ return _Reload1;}}

    public Animationsplit()
    {

    }

	/// <summary>
	/// XPath element names are case-sensitive, so an element named takein would not fill TakeIn. An
	/// absent element leaves its array as it was, which is null on a new object.
	/// </summary>
	public override void Parse( XmlNode node )
	{
		if(node.SelectSingleNode("name") != null)
		{
			_name = node.SelectSingleNode("name").InnerText;
		}
		if(node.SelectSingleNode("TakeIn") != null)
		{
			_TakeIn = ParseToFloatArr(node.SelectSingleNode("TakeIn").InnerText);
		}
		if(node.SelectSingleNode("Show") != null)
		{
			_Show = ParseToFloatArr(node.SelectSingleNode("Show").InnerText);
		}
		if(node.SelectSingleNode("Idle") != null)
		{
			_Idle = ParseToFloatArr(node.SelectSingleNode("Idle").InnerText);
		}
		if(node.SelectSingleNode("FireSub") != null)
		{
			_FireSub = ParseToFloatArr(node.SelectSingleNode("FireSub").InnerText);
		}
		if(node.SelectSingleNode("FireIn") != null)
		{
			_FireIn = ParseToFloatArr(node.SelectSingleNode("FireIn").InnerText);
		}
		if(node.SelectSingleNode("FireOut") != null)
		{
			_FireOut = ParseToFloatArr(node.SelectSingleNode("FireOut").InnerText);
		}
		if(node.SelectSingleNode("Fire0") != null)
		{
			_Fire0 = ParseToFloatArr(node.SelectSingleNode("Fire0").InnerText);
		}
		if(node.SelectSingleNode("Fire1") != null)
		{
			_Fire1 = ParseToFloatArr(node.SelectSingleNode("Fire1").InnerText);
		}
		if(node.SelectSingleNode("Fire2") != null)
		{
			_Fire2 = ParseToFloatArr(node.SelectSingleNode("Fire2").InnerText);
		}
		if(node.SelectSingleNode("ReloadIn") != null)
		{
			_ReloadIn = ParseToFloatArr(node.SelectSingleNode("ReloadIn").InnerText);
		}
		if(node.SelectSingleNode("ReloadOut") != null)
		{
			_ReloadOut = ParseToFloatArr(node.SelectSingleNode("ReloadOut").InnerText);
		}
		if(node.SelectSingleNode("Reload1") != null)
		{
			_Reload1 = ParseToFloatArr(node.SelectSingleNode("Reload1").InnerText);
		}
        base.Parse(node);
	}

	public override string ToString()
	{
		// Array fields print as System.Single[] through their default ToString, so only name shows
		// real content.
		return string.Format("Animationsplit:[,name={0},TakeIn={1},Show={2},Idle={3},FireSub={4},FireIn={5},FireOut={6},Fire0={7},Fire1={8},Fire2={9},ReloadIn={10},ReloadOut={11},Reload1={12}]",name,TakeIn,Show,Idle,FireSub,FireIn,FireOut,Fire0,Fire1,Fire2,ReloadIn,ReloadOut,Reload1);
	}

    /// <summary>
    /// Clear is empty, so it leaves every field, including the arrays, in place.
    /// </summary>
    public override void Clear()
	{

	}
    public override object Copy()
    {
        return MemberwiseClone();
    }
    /// <summary>
    /// Slot 0 is the name, and slots 1 to 12 follow the declaration order TakeIn through Reload1. A
    /// null array is ignored. A slot holding anything other than float[] or null throws
    /// InvalidCastException, and a short array throws after earlier fields were changed.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        if (obj == null)
            return;
        _name = (string)obj[0];
        _TakeIn = (float[])obj[1];
        _Show = (float[])obj[2];
        _Idle = (float[])obj[3];
        _FireSub = (float[])obj[4];
        _FireIn = (float[])obj[5];
        _FireOut = (float[])obj[6];
        _Fire0 = (float[])obj[7];
        _Fire1 = (float[])obj[8];
        _Fire2 = (float[])obj[9];
        _ReloadIn = (float[])obj[10];
        _ReloadOut = (float[])obj[11];
        _Reload1 = (float[])obj[12];
    }
    public object[] CopyTo()
    {
        // The length of 13 is one name plus twelve arrays, which are placed by reference rather
        // than copied.
        object[] myobj = new object[13];
        myobj[0] = _name;
        myobj[1] = _TakeIn;
        myobj[2] = _Show;
        myobj[3] = _Idle;
        myobj[4] = _FireSub;
        myobj[5] = _FireIn;
        myobj[6] = _FireOut;
        myobj[7] = _Fire0;
        myobj[8] = _Fire1;
        myobj[9] = _Fire2;
        myobj[10] = _ReloadIn;
        myobj[11] = _ReloadOut;
        myobj[12] = _Reload1;
        return myobj;
    }
}
