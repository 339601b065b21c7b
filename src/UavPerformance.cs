/*
 * Holds one presentation record: an int id plus thirteen string fields, loaded from XML child
 * elements or from a UavperformanceScript and exposed read-only. Only the id goes through
 * Int32.Parse; every other field takes the element's InnerText as it stands. The Parse bodies here
 * never assign _name, and the class does not override name. CopyTo and CopyFrom share a
 * fourteen-slot array with id at index 0 and the strings in declaration order. Copy makes a
 * shallow clone that shares the same string instances.
 */
using System;

public class Uavperformance : XmlObject {
	private string _picid;
	private string _icon;
	private string _animation;
	private string _standbysound;
	private string _movesound;
	private string _pursuitsound;
	private string _reloadsound;
	private string _deathsound;
	private string _standbymation;
	private string _movemation;
	private string _pursuitmation;
	private string _deathmation;
	private string _fireicon;

	public Uavperformance ()
	{
	}

	public override int id
	{
		get{return _id;}
	}

	public string picid
	{
		get{return _picid;}
	}

	public string icon
	{
		get{return _icon;}
	}

	public string animation
	{
		get{return _animation;}
	}

	public string standbysound
	{
		get{return _standbysound;}
	}

	public string movesound
	{
		get{return _movesound;}
	}

	public string pursuitsound
	{
		get{return _pursuitsound;}
	}

	public string reloadsound
	{
		get{return _reloadsound;}
	}

	public string deathsound
	{
		get{return _deathsound;}
	}

	public string standbymation
	{
		get{return _standbymation;}
	}

	public string movemation
	{
		get{return _movemation;}
	}

	public string pursuitmation
	{
		get{return _pursuitmation;}
	}

	public string deathmation
	{
		get{return _deathmation;}
	}

	public string fireicon
	{
		get{return _fireicon;}
	}

	/// <summary>
	/// An element that is present but empty yields an empty string. An absent element leaves its
	/// field null on a fresh instance, or at its previous value on a reused one. The id is read
	/// first, so a malformed id makes Int32.Parse throw before any string field changes.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			_id = Int32.Parse(node.SelectSingleNode("id").InnerText);		
		}
		if (node.SelectSingleNode("picid") != null)
		{
			_picid = node.SelectSingleNode("picid").InnerText;		
		}
		if (node.SelectSingleNode("icon") != null)
		{
			_icon = node.SelectSingleNode("icon").InnerText;		
		}
		if (node.SelectSingleNode("animation") != null)
		{
			_animation = node.SelectSingleNode("animation").InnerText;		
		}
		if (node.SelectSingleNode("standbysound") != null)
		{
			_standbysound = node.SelectSingleNode("standbysound").InnerText;		
		}
		if (node.SelectSingleNode("movesound") != null)
		{
			_movesound = node.SelectSingleNode("movesound").InnerText;		
		}
		if (node.SelectSingleNode("pursuitsound") != null)
		{
			_pursuitsound = node.SelectSingleNode("pursuitsound").InnerText;		
		}
		if (node.SelectSingleNode("reloadsound") != null)
		{
			_reloadsound = node.SelectSingleNode("reloadsound").InnerText;		
		}
		if (node.SelectSingleNode("deathsound") != null)
		{
			_deathsound = node.SelectSingleNode("deathsound").InnerText;		
		}
		if (node.SelectSingleNode("standbymation") != null)
		{
			_standbymation = node.SelectSingleNode("standbymation").InnerText;		
		}
		if (node.SelectSingleNode("movemation") != null)
		{
			_movemation = node.SelectSingleNode("movemation").InnerText;		
		}
		if (node.SelectSingleNode("pursuitmation") != null)
		{
			_pursuitmation = node.SelectSingleNode("pursuitmation").InnerText;		
		}
		if (node.SelectSingleNode("deathmation") != null)
		{
			_deathmation = node.SelectSingleNode("deathmation").InnerText;		
		}
		if (node.SelectSingleNode("fireicon") != null)
		{
			_fireicon = node.SelectSingleNode("fireicon").InnerText;		
		}
base.Parse (node);

	}

    public override void Parse(ScriptableBase node)
    {
        // A different ScriptableBase subtype makes this cast throw InvalidCastException. A null
        // node gets through the cast and fails on script.id.
        UavperformanceScript script = (UavperformanceScript)node;
				_id = script.id;
		_picid = script.picid;
		_icon = script.icon;
		_animation = script.animation;
		_standbysound = script.standbysound;
		_movesound = script.movesound;
		_pursuitsound = script.pursuitsound;
		_reloadsound = script.reloadsound;
		_deathsound = script.deathsound;
		_standbymation = script.standbymation;
		_movemation = script.movemation;
		_pursuitmation = script.pursuitmation;
		_deathmation = script.deathmation;
		_fireicon = script.fireicon;
		base.Parse (node);
    }

	public override string ToString ()
	{
		// Fields appear in the same order CopyTo uses. Any null string is formatted as empty text.
		return string.Format ("Uavperformance:[,id={0},picid={1},icon={2},animation={3},standbysound={4},movesound={5},pursuitsound={6},reloadsound={7},deathsound={8},standbymation={9},movemation={10},pursuitmation={11},deathmation={12},fireicon={13}]",id,picid,icon,animation,standbysound,movesound,pursuitsound,reloadsound,deathsound,standbymation,movemation,pursuitmation,deathmation,fireicon);
	}

	public override void Clear ()
	{
	}

	public override object Copy ()
	{
		return base.MemberwiseClone ();
	}

	/// <summary>
	/// Slot 0 must hold a boxed int; a null there throws NullReferenceException on unboxing. Slots
	/// 1 to 13 may hold strings or null, and a null just sets that field to null. A null array
	/// leaves every field unchanged.
	/// </summary>
	public void CopyFrom(object[] obj)
	{
		if (obj == null) return;
		_id = (int)obj[0];
		_picid = (string)obj[1];
		_icon = (string)obj[2];
		_animation = (string)obj[3];
		_standbysound = (string)obj[4];
		_movesound = (string)obj[5];
		_pursuitsound = (string)obj[6];
		_reloadsound = (string)obj[7];
		_deathsound = (string)obj[8];
		_standbymation = (string)obj[9];
		_movemation = (string)obj[10];
		_pursuitmation = (string)obj[11];
		_deathmation = (string)obj[12];
		_fireicon = (string)obj[13];
	}

	public object[] CopyTo()
	{
		// The strings go into the array by reference, so the array and this object hold the same
		// string instances. Since strings are immutable, replacing a slot later does not alter
		// this object.
		object[] obj = new object[14];	
		obj[0] = _id;
		obj[1] = _picid;
		obj[2] = _icon;
		obj[3] = _animation;
		obj[4] = _standbysound;
		obj[5] = _movesound;
		obj[6] = _pursuitsound;
		obj[7] = _reloadsound;
		obj[8] = _deathsound;
		obj[9] = _standbymation;
		obj[10] = _movemation;
		obj[11] = _pursuitmation;
		obj[12] = _deathmation;
		obj[13] = _fireicon;
		return obj;
	}

}
