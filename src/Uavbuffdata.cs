/*
 * Holds one data record of twenty-one values: an inherited id and name plus nineteen fields of its
 * own, of which three are Int32 arrays and two are strings, all exposed through get-only
 * properties. A record is filled in one of three ways: Parse reads the child elements of an XML
 * node, the other Parse copies from a UavbuffdataScript object, and CopyFrom reads a 21-slot
 * object array. CopyTo writes that same positional array, so CopyTo on one instance followed by
 * CopyFrom on another moves every field across. The fields are private, so only these loaders
 * change them.
 */
using System;
using System.Xml;
/// <summary>
/// Uavbuff数据类
/// </summary>
public class Uavbuffdata : XmlObject
{
		private Int32 _type;
		private Int32 _itemparameterid;
		private Int32 _rangeType;
		private Int32 _rangeDistance;
		private Int32 _duration;
		private Int32 _triggertype;
		private Int32 _triggerInterval;
		private Int32 _buffTarget;
		/// <summary>
		/// The three array fields come from ParseToIntArr on XML text or are taken by reference
		/// from the script object, and Copy and CopyTo hand out those same array instances rather
		/// than copies.
		/// </summary>
		private Int32[] _buffFx;
		private Int32[] _buffFXf;
		private Int32 _buffValType;
		private Int32 _buffValue;
		private Int32[] _additionBuf;
		private Int32 _specialValue;
		private Int32 _offset;
		private Int32 _offdamagetype;
		private Int32 _offdamageval;
		private String _icon;
		private String _des;
	public Uavbuffdata(){}
	public override int id
	{
			get{return _id;}
	}
	public override string name
	{
			get{return _name;}
	}
	public Int32 type
	{
			get{return _type;}
	}
	public Int32 itemparameterid
	{
			get{return _itemparameterid;}
	}
	public Int32 rangeType
	{
			get{return _rangeType;}
	}
	public Int32 rangeDistance
	{
			get{return _rangeDistance;}
	}
	public Int32 duration
	{
			get{return _duration;}
	}
	public Int32 triggertype
	{
			get{return _triggertype;}
	}
	public Int32 triggerInterval
	{
			get{return _triggerInterval;}
	}
	public Int32 buffTarget
	{
			get{return _buffTarget;}
	}
	/// <summary>
	/// Returns the stored array itself, so a caller that changes its elements changes this record
	/// and every Copy of it.
	/// </summary>
	public Int32[] buffFx
	{
			get{return _buffFx;}
	}
	public Int32[] buffFXf
	{
			get{return _buffFXf;}
	}
	public Int32 buffValType
	{
			get{return _buffValType;}
	}
	public Int32 buffValue
	{
			get{return _buffValue;}
	}
	public Int32[] additionBuf
	{
			get{return _additionBuf;}
	}
	public Int32 specialValue
	{
			get{return _specialValue;}
	}
	public Int32 offset
	{
			get{return _offset;}
	}
	public Int32 offdamagetype
	{
			get{return _offdamagetype;}
	}
	public Int32 offdamageval
	{
			get{return _offdamageval;}
	}
	public String icon
	{
			get{return _icon;}
	}
	public String des
	{
			get{return _des;}
	}

		/// <summary>
		/// Each child element is looked up by name and, only when present, its text is converted
		/// and stored; a missing element leaves the field at its previous value, which on a new
		/// instance is 0 or null. Int32.Parse throws on empty, non-numeric or out-of-range text,
		/// and fields assigned before the failure keep their new values. For example, a node with
		/// &lt;duration&gt;30&lt;/duration&gt; and no &lt;offset&gt; child sets duration to 30 and
		/// leaves offset unchanged.
		/// </summary>
		public override void Parse(XmlNode node)
		{
			if (node.SelectSingleNode("id") != null)
			{
			_id = Int32.Parse(node.SelectSingleNode("id").InnerText);
			}
			if (node.SelectSingleNode("name") != null)
			{
			_name = node.SelectSingleNode("name").InnerText;
			}
			if (node.SelectSingleNode("type") != null)
			{
				_type = Int32.Parse(node.SelectSingleNode("type").InnerText);
			}
			if (node.SelectSingleNode("itemparameterid") != null)
			{
				_itemparameterid = Int32.Parse(node.SelectSingleNode("itemparameterid").InnerText);
			}
			if (node.SelectSingleNode("rangeType") != null)
			{
				_rangeType = Int32.Parse(node.SelectSingleNode("rangeType").InnerText);
			}
			if (node.SelectSingleNode("rangeDistance") != null)
			{
				_rangeDistance = Int32.Parse(node.SelectSingleNode("rangeDistance").InnerText);
			}
			if (node.SelectSingleNode("duration") != null)
			{
				_duration = Int32.Parse(node.SelectSingleNode("duration").InnerText);
			}
			if (node.SelectSingleNode("triggertype") != null)
			{
				_triggertype = Int32.Parse(node.SelectSingleNode("triggertype").InnerText);
			}
			if (node.SelectSingleNode("triggerInterval") != null)
			{
				_triggerInterval = Int32.Parse(node.SelectSingleNode("triggerInterval").InnerText);
			}
			if (node.SelectSingleNode("buffTarget") != null)
			{
				_buffTarget = Int32.Parse(node.SelectSingleNode("buffTarget").InnerText);
			}
			if (node.SelectSingleNode("buffFx") != null)
			{
				_buffFx = ParseToIntArr(node.SelectSingleNode("buffFx").InnerText);
			}
			if (node.SelectSingleNode("buffFXf") != null)
			{
				_buffFXf = ParseToIntArr(node.SelectSingleNode("buffFXf").InnerText);
			}
			if (node.SelectSingleNode("buffValType") != null)
			{
				_buffValType = Int32.Parse(node.SelectSingleNode("buffValType").InnerText);
			}
			if (node.SelectSingleNode("buffValue") != null)
			{
				_buffValue = Int32.Parse(node.SelectSingleNode("buffValue").InnerText);
			}
			if (node.SelectSingleNode("additionBuf") != null)
			{
				_additionBuf = ParseToIntArr(node.SelectSingleNode("additionBuf").InnerText);
			}
			if (node.SelectSingleNode("specialValue") != null)
			{
				_specialValue = Int32.Parse(node.SelectSingleNode("specialValue").InnerText);
			}
			if (node.SelectSingleNode("offset") != null)
			{
				_offset = Int32.Parse(node.SelectSingleNode("offset").InnerText);
			}
			if (node.SelectSingleNode("offdamagetype") != null)
			{
				_offdamagetype = Int32.Parse(node.SelectSingleNode("offdamagetype").InnerText);
			}
			if (node.SelectSingleNode("offdamageval") != null)
			{
				_offdamageval = Int32.Parse(node.SelectSingleNode("offdamageval").InnerText);
			}
			if (node.SelectSingleNode("icon") != null)
			{
			_icon = node.SelectSingleNode("icon").InnerText;
			}
			if (node.SelectSingleNode("des") != null)
			{
			_des = node.SelectSingleNode("des").InnerText;
			}
			// Called after all fields are assigned, so whatever the inherited Parse does sees the
			// new values.
			base.Parse(node);
		}

		/// <summary>
		/// Copies every field with no presence check, so unlike the XML path it overwrites all of
		/// them. The cast throws InvalidCastException for any other ScriptableBase type, and the
		/// three arrays are shared with the script object.
		/// </summary>
		public override void Parse(ScriptableBase node)
		{
		    UavbuffdataScript st = (UavbuffdataScript)node;
		    _id = st.id;
		    _name = st.name;
		    _type = st.type;
		    _itemparameterid = st.itemparameterid;
		    _rangeType = st.rangeType;
		    _rangeDistance = st.rangeDistance;
		    _duration = st.duration;
		    _triggertype = st.triggertype;
		    _triggerInterval = st.triggerInterval;
		    _buffTarget = st.buffTarget;
		    _buffFx = st.buffFx;
		    _buffFXf = st.buffFXf;
		    _buffValType = st.buffValType;
		    _buffValue = st.buffValue;
		    _additionBuf = st.additionBuf;
		    _specialValue = st.specialValue;
		    _offset = st.offset;
		    _offdamagetype = st.offdamagetype;
		    _offdamageval = st.offdamageval;
		    _icon = st.icon;
		    _des = st.des;
		    base.Parse(node);
		}

		public override string ToString()
		{
			// string.Format prints each array through its own ToString, which gives the type name
			// rather than the elements, and prints a null string as empty.
			return string.Format("Uavbuffdata:[,id={0},name={1},type={2},itemparameterid={3},rangeType={4},rangeDistance={5},duration={6},triggertype={7},triggerInterval={8},buffTarget={9},buffFx={10},buffFXf={11},buffValType={12},buffValue={13},additionBuf={14},specialValue={15},offset={16},offdamagetype={17},offdamageval={18},icon={19},des={20}]",id,name,type,itemparameterid,rangeType,rangeDistance,duration,triggertype,triggerInterval,buffTarget,buffFx,buffFXf,buffValType,buffValue,additionBuf,specialValue,offset,offdamagetype,offdamageval,icon,des);		    
		}

		public override void Clear()
		{
		}

		public override object Copy()
		{
		    // MemberwiseClone makes a shallow copy: the Int32 and string fields become
		    // independent, but buffFx, buffFXf and additionBuf point to the same arrays in both
		    // objects.
		    return this.MemberwiseClone();
		}

		public void CopyFrom(object[] obj)
		{
			// A null argument leaves the record unchanged. Otherwise slots are read by fixed
			// position, matching CopyTo; an array shorter than 21 throws part way, and each Int32
			// slot must hold a boxed Int32, since unboxing null or another boxed type throws.
			if(obj == null) return;
			_id = (Int32)obj[0];
			_name = (String)obj[1];
			_type = (Int32)obj[2];
			_itemparameterid = (Int32)obj[3];
			_rangeType = (Int32)obj[4];
			_rangeDistance = (Int32)obj[5];
			_duration = (Int32)obj[6];
			_triggertype = (Int32)obj[7];
			_triggerInterval = (Int32)obj[8];
			_buffTarget = (Int32)obj[9];
			_buffFx = (Int32[])obj[10];
			_buffFXf = (Int32[])obj[11];
			_buffValType = (Int32)obj[12];
			_buffValue = (Int32)obj[13];
			_additionBuf = (Int32[])obj[14];
			_specialValue = (Int32)obj[15];
			_offset = (Int32)obj[16];
			_offdamagetype = (Int32)obj[17];
			_offdamageval = (Int32)obj[18];
			_icon = (String)obj[19];
			_des = (String)obj[20];
		}

		public object[] CopyTo()
		{
			// Slot layout: 0 id, 1 name, 2 to 9 type through buffTarget, 10 and 11 the two effect
			// arrays, 14 additionBuf, 19 icon and 20 des; Int32 values are boxed and arrays placed
			// by reference.
			object[] temp = new object[21];
			temp[0] = _id;
			temp[1] = _name;
			temp[2] = _type;
			temp[3] = _itemparameterid;
			temp[4] = _rangeType;
			temp[5] = _rangeDistance;
			temp[6] = _duration;
			temp[7] = _triggertype;
			temp[8] = _triggerInterval;
			temp[9] = _buffTarget;
			temp[10] = _buffFx;
			temp[11] = _buffFXf;
			temp[12] = _buffValType;
			temp[13] = _buffValue;
			temp[14] = _additionBuf;
			temp[15] = _specialValue;
			temp[16] = _offset;
			temp[17] = _offdamagetype;
			temp[18] = _offdamageval;
			temp[19] = _icon;
			temp[20] = _des;
			return temp;

		}
}
