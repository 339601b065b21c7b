/// <summary>
/// Holds one read-only record of seven integers and fills it in one of three ways: from an XML
/// element, from a PveeventScript object, or from a seven-slot object array. CopyTo writes the
/// values back out as an array. The two Parse overloads set the private fields first and call
/// base.Parse last, while CopyFrom and CopyTo never touch the base class. The array methods share
/// one slot order, so CopyFrom(CopyTo()) restores the same values.
/// </summary>
public class Pveevent:XmlObject
{
	private int _Id;

	public int Id
	{
		get
		{
			return _Id;
		}
	}

	private int _TriggerTime;

	public int TriggerTime
	{
		get
		{
			return _TriggerTime;
		}
	}

	private int _TriggerCD;

	public int TriggerCD
	{
		get
		{
			return _TriggerCD;
		}
	}

	private int _TargetType;

	public int TargetType
	{
		get
		{
			return _TargetType;
		}
	}

	private int _EventType;

	public int EventType
	{
		get
		{
			return _EventType;
		}
	}

	private int _Param;

	public int Param
	{
		get
		{
			return _Param;
		}
	}

	private int _EventConnect;

	public int EventConnect
	{
		get
		{
			return _EventConnect;
		}
	}

    /// <summary>
    /// Each child element is optional: when one is missing, its field keeps its previous value,
    /// which is 0 on a new object. Present text must be a whole number, so
    /// &lt;TriggerCD&gt;30&lt;/TriggerCD&gt; sets 30, but 1.5 or empty text makes int.Parse throw
    /// and stops before the later fields.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("Id") != null)
{
_Id = int.Parse(node.SelectSingleNode("Id").InnerText);
}
if(node.SelectSingleNode("TriggerTime") != null)
{
_TriggerTime = int.Parse(node.SelectSingleNode("TriggerTime").InnerText);
}
if(node.SelectSingleNode("TriggerCD") != null)
{
_TriggerCD = int.Parse(node.SelectSingleNode("TriggerCD").InnerText);
}
if(node.SelectSingleNode("TargetType") != null)
{
_TargetType = int.Parse(node.SelectSingleNode("TargetType").InnerText);
}
if(node.SelectSingleNode("EventType") != null)
{
_EventType = int.Parse(node.SelectSingleNode("EventType").InnerText);
}
if(node.SelectSingleNode("Param") != null)
{
_Param = int.Parse(node.SelectSingleNode("Param").InnerText);
}
if(node.SelectSingleNode("EventConnect") != null)
{
_EventConnect = int.Parse(node.SelectSingleNode("EventConnect").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		// The cast throws InvalidCastException unless node really is a PveeventScript, and that
		// happens before any field changes.
		PveeventScript script = (PveeventScript)node;
		_Id = script.Id;
		_TriggerTime = script.TriggerTime;
		_TriggerCD = script.TriggerCD;
		_TargetType = script.TargetType;
		_EventType = script.EventType;
		_Param = script.Param;
		_EventConnect = script.EventConnect;
		base.Parse (node);
	}

	public override string ToString()
	{
		return string.Format("Pveevent:[,Id={0},TriggerTime={1},TriggerCD={2},TargetType={3},EventType={4},Param={5},EventConnect={6}]",Id,TriggerTime,TriggerCD,TargetType,EventType,Param,EventConnect);
	}

	#region 清空方法
	/// <summary>
	/// Clear leaves every field as it is.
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
// Slots 0 to 6 must hold boxed ints. A short array or a different boxed type throws partway
// through, and the fields already assigned stay changed.
_Id = (int)obj[0];
_TriggerTime = (int)obj[1];
_TriggerCD = (int)obj[2];
_TargetType = (int)obj[3];
_EventType = (int)obj[4];
_Param = (int)obj[5];
_EventConnect = (int)obj[6];
	}

	public object[] CopyTo()
	{
		// The slot order here must match CopyFrom, so a field added to one method needs the same
		// index in the other.
		object[] temp = new object[7];
temp[0] = _Id;
temp[1] = _TriggerTime;
temp[2] = _TriggerCD;
temp[3] = _TargetType;
temp[4] = _EventType;
temp[5] = _Param;
temp[6] = _EventConnect;
		return temp;
	}

}
