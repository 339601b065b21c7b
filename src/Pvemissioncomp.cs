/// <summary>
/// Holds one read-only record of an id, two int arrays, two condition/parameter pairs and two
/// sound-related ints. It is filled from an XML element, a PvemissioncompScript object or a
/// nine-slot object array, and CopyTo exports it in the same order. Only id is overridden here; no
/// method in this class assigns a name. Arrays keep their references through the script parse,
/// Copy, CopyFrom and CopyTo, and base.Parse is called after the fields are set.
/// </summary>
public class Pvemissioncomp:XmlObject
{
	public override int id
	{
		get
		{
			return _id;
		}
	}

	private int[] _monsterPosIds;

	public int[] monsterPosIds
	{
		get
		{
			return _monsterPosIds;
		}
	}

	private int[] _itemPos;

	public int[] itemPos
	{
		get
		{
			return _itemPos;
		}
	}

	private int _msCondition1;

	public int msCondition1
	{
		get
		{
			return _msCondition1;
		}
	}

	private int _conditionParam1;

	public int conditionParam1
	{
		get
		{
			return _conditionParam1;
		}
	}

	private int _msCondition2;

	public int msCondition2
	{
		get
		{
			return _msCondition2;
		}
	}

	private int _conditionParam2;

	public int conditionParam2
	{
		get
		{
			return _conditionParam2;
		}
	}

	private int _musicId;

	public int musicId
	{
		get
		{
			return _musicId;
		}
	}

	private int _evrSoundId;

	public int evrSoundId
	{
		get
		{
			return _evrSoundId;
		}
	}

    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("id") != null)
{
_id = int.Parse(node.SelectSingleNode("id").InnerText);
}
if(node.SelectSingleNode("monsterPosIds") != null)
{
// Both array elements are parsed by ParseToIntArr. A missing element keeps the previous array.
_monsterPosIds =  ParseToIntArr(node.SelectSingleNode("monsterPosIds").InnerText);
}
if(node.SelectSingleNode("itemPos") != null)
{
_itemPos =  ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
}
if(node.SelectSingleNode("msCondition1") != null)
{
// Each element of a condition pair is read independently. If only <msCondition1> is present,
// conditionParam1 keeps its old value, so a pair can end up half updated.
_msCondition1 = int.Parse(node.SelectSingleNode("msCondition1").InnerText);
}
if(node.SelectSingleNode("conditionParam1") != null)
{
_conditionParam1 = int.Parse(node.SelectSingleNode("conditionParam1").InnerText);
}
if(node.SelectSingleNode("msCondition2") != null)
{
_msCondition2 = int.Parse(node.SelectSingleNode("msCondition2").InnerText);
}
if(node.SelectSingleNode("conditionParam2") != null)
{
_conditionParam2 = int.Parse(node.SelectSingleNode("conditionParam2").InnerText);
}
if(node.SelectSingleNode("musicId") != null)
{
_musicId = int.Parse(node.SelectSingleNode("musicId").InnerText);
}
if(node.SelectSingleNode("evrSoundId") != null)
{
_evrSoundId = int.Parse(node.SelectSingleNode("evrSoundId").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		// A non-PvemissioncompScript node throws InvalidCastException before any field is written.
		PvemissioncompScript script = (PvemissioncompScript)node;
		_id = script.id;
		_monsterPosIds = script.monsterPosIds;
		_itemPos = script.itemPos;
		_msCondition1 = script.msCondition1;
		_conditionParam1 = script.conditionParam1;
		_msCondition2 = script.msCondition2;
		_conditionParam2 = script.conditionParam2;
		_musicId = script.musicId;
		_evrSoundId = script.evrSoundId;
		base.Parse (node);
	}

	public override string ToString()
	{
		// monsterPosIds and itemPos appear as System.Int32[] in this string, not as their
		// contents.
		return string.Format("Pvemissioncomp:[,id={0},monsterPosIds={1},itemPos={2},msCondition1={3},conditionParam1={4},msCondition2={5},conditionParam2={6},musicId={7},evrSoundId={8}]",id,monsterPosIds,itemPos,msCondition1,conditionParam1,msCondition2,conditionParam2,musicId,evrSoundId);
	}

	#region 清空方法
	/// <summary>
	/// Clear changes nothing, and every field keeps its value.
	/// </summary>
	public override void Clear()
	{
	}
	#endregion
	#region 浅拷贝方法
	public override object Copy()
	{
		return this.MemberwiseClone();
	}
	#endregion

		public void CopyFrom(object[] obj)
	{
if(obj==null)
{
return;
}
// The layout is 0 id, 1 monsterPosIds, 2 itemPos, 3 and 4 the first pair, 5 and 6 the second pair,
// 7 musicId, 8 evrSoundId. A boxed null or a wrong type in an int slot throws.
_id = (int)obj[0];
_monsterPosIds = (int[])obj[1];
_itemPos = (int[])obj[2];
_msCondition1 = (int)obj[3];
_conditionParam1 = (int)obj[4];
_msCondition2 = (int)obj[5];
_conditionParam2 = (int)obj[6];
_musicId = (int)obj[7];
_evrSoundId = (int)obj[8];
	}

	public object[] CopyTo()
	{
		// The nine slots mirror the CopyFrom layout, so the two methods must change together.
		object[] temp = new object[9];
temp[0] = _id;
temp[1] = _monsterPosIds;
temp[2] = _itemPos;
temp[3] = _msCondition1;
temp[4] = _conditionParam1;
temp[5] = _msCondition2;
temp[6] = _conditionParam2;
temp[7] = _musicId;
temp[8] = _evrSoundId;
		return temp;
	}

}
