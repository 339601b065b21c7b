/// <summary>
/// Holds one read-only record of ten values: six ints, a name string and three int arrays. It is
/// filled from an XML element, a PvemapScript object or a ten-slot object array, and CopyTo exports
/// it in that same slot order. The arrays are passed by reference on every path (script parse,
/// Copy, CopyFrom, CopyTo), so changing an element of itemPos on one holder shows in every other
/// holder. XML text for the array fields goes through ParseToIntArr, and base.Parse runs only after
/// all fields are set.
/// </summary>
public class Pvemap:XmlObject
{
	/// <summary>
	/// These overrides read _id and _name, which both Parse overloads and CopyFrom assign.
	/// </summary>
	public override int id
	{
		get
		{
			return _id;
		}
	}

	public override string name
	{
		get
		{
			return _name;
		}
	}

	private int _itemType;

	public int itemType
	{
		get
		{
			return _itemType;
		}
	}

	private int _colliderType;

	public int colliderType
	{
		get
		{
			return _colliderType;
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

	private int[] _itemRot;

	public int[] itemRot
	{
		get
		{
			return _itemRot;
		}
	}

	private int[] _colliderSize;

	public int[] colliderSize
	{
		get
		{
			return _colliderSize;
		}
	}

	private int _itemEffect;

	public int itemEffect
	{
		get
		{
			return _itemEffect;
		}
	}

	private int _paran;

	public int paran
	{
		get
		{
			return _paran;
		}
	}

	private int _cameraEffect;

	public int cameraEffect
	{
		get
		{
			return _cameraEffect;
		}
	}

    public override void Parse(System.Xml.XmlNode node)
	{
if(node.SelectSingleNode("id") != null)
{
_id = int.Parse(node.SelectSingleNode("id").InnerText);
}
if(node.SelectSingleNode("name") != null)
{
// The name text is stored unconverted, so an empty element gives an empty string rather than an
// exception.
_name = node.SelectSingleNode("name").InnerText;
}
if(node.SelectSingleNode("itemType") != null)
{
_itemType = int.Parse(node.SelectSingleNode("itemType").InnerText);
}
if(node.SelectSingleNode("colliderType") != null)
{
_colliderType = int.Parse(node.SelectSingleNode("colliderType").InnerText);
}
if(node.SelectSingleNode("itemPos") != null)
{
// The three array elements go through ParseToIntArr rather than int.Parse. A missing element keeps
// the previous array, which is null on a new object.
_itemPos =  ParseToIntArr(node.SelectSingleNode("itemPos").InnerText);
}
if(node.SelectSingleNode("itemRot") != null)
{
_itemRot =  ParseToIntArr(node.SelectSingleNode("itemRot").InnerText);
}
if(node.SelectSingleNode("colliderSize") != null)
{
_colliderSize =  ParseToIntArr(node.SelectSingleNode("colliderSize").InnerText);
}
if(node.SelectSingleNode("itemEffect") != null)
{
_itemEffect = int.Parse(node.SelectSingleNode("itemEffect").InnerText);
}
if(node.SelectSingleNode("paran") != null)
{
_paran = int.Parse(node.SelectSingleNode("paran").InnerText);
}
if(node.SelectSingleNode("cameraEffect") != null)
{
_cameraEffect = int.Parse(node.SelectSingleNode("cameraEffect").InnerText);
}
		base.Parse (node);
	}

	public override void Parse(ScriptableBase node)
	{
		PvemapScript script = (PvemapScript)node;
		_id = script.id;
		_name = script.name;
		_itemType = script.itemType;
		_colliderType = script.colliderType;
		_itemPos = script.itemPos;
		_itemRot = script.itemRot;
		_colliderSize = script.colliderSize;
		_itemEffect = script.itemEffect;
		_paran = script.paran;
		_cameraEffect = script.cameraEffect;
		base.Parse (node);
	}

	public override string ToString()
	{
		// string.Format prints each int array by its type name, System.Int32[], not by its
		// elements.
		return string.Format("Pvemap:[,id={0},name={1},itemType={2},colliderType={3},itemPos={4},itemRot={5},colliderSize={6},itemEffect={7},paran={8},cameraEffect={9}]",id,name,itemType,colliderType,itemPos,itemRot,colliderSize,itemEffect,paran,cameraEffect);
	}

	#region 清空方法
	public override void Clear()
	{
	}
	#endregion
	#region 浅拷贝方法
	public override object Copy()
	{
		// MemberwiseClone copies references, so the clone shares all three arrays with this
		// object.
		return this.MemberwiseClone();
	}
	#endregion

		public void CopyFrom(object[] obj)
	{
if(obj==null)
{
return;
}
// obj[1] must be a string or null, and obj[4] to obj[6] must be int[] or null. A null in any int
// slot throws NullReferenceException when it is unboxed.
_id = (int)obj[0];
_name = (string)obj[1];
_itemType = (int)obj[2];
_colliderType = (int)obj[3];
_itemPos = (int[])obj[4];
_itemRot = (int[])obj[5];
_colliderSize = (int[])obj[6];
_itemEffect = (int)obj[7];
_paran = (int)obj[8];
_cameraEffect = (int)obj[9];
	}

	public object[] CopyTo()
	{
		object[] temp = new object[10];
temp[0] = _id;
temp[1] = _name;
temp[2] = _itemType;
temp[3] = _colliderType;
temp[4] = _itemPos;
temp[5] = _itemRot;
temp[6] = _colliderSize;
temp[7] = _itemEffect;
temp[8] = _paran;
temp[9] = _cameraEffect;
		return temp;
	}

}
