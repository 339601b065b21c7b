/*
 * Holds one row with an id, a name, a description and four integer columns. The row is filled from
 * the child elements of an XML node or from a BattleobjectScript. It round-trips through a
 * seven-slot object array, and CopyTo and CopyFrom share the same slot order. Copy returns a
 * memberwise clone rather than a new parse.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Battleobject : XmlObject
{
    private string _description ;
	private int _model ;
	private int _type ;
	private int _data1 ;
	private int _data2 ;
	
	
    public Battleobject()
    {
	}
	

    public override int id 
    {
        get { return _id; }
	}

    public override string name 
    {
        get { return _name; }
	}

    public string description 
    {
        get { return _description; }
	}

    public int model 
    {
        get { return _model; }
	}

    public int type 
    {
        get { return _type; }
	}

    public int data1 
    {
        get { return _data1; }
	}

    public int data2 
    {
        get { return _data2; }
	}

	
    /// <summary>
    /// Each child element is looked up by name and read only when present, so a missing element
    /// leaves its field at its current value (0 or null on a fresh instance). int.Parse throws on
    /// text that is not a whole number in int range, and the fields assigned before that point keep
    /// their new values.
    /// </summary>
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("id") != null)
			_id = int.Parse(node.SelectSingleNode("id").InnerText);
		if (node.SelectSingleNode("name") != null)
			_name = node.SelectSingleNode("name").InnerText;
		if (node.SelectSingleNode("description") != null)
			_description = node.SelectSingleNode("description").InnerText;
		if (node.SelectSingleNode("model") != null)
			_model = int.Parse(node.SelectSingleNode("model").InnerText);
		if (node.SelectSingleNode("type") != null)
			_type = int.Parse(node.SelectSingleNode("type").InnerText);
		if (node.SelectSingleNode("data1") != null)
			_data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
		if (node.SelectSingleNode("data2") != null)
			_data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
		
		
        base.Parse(node);

    }

    /// <summary>
    /// The cast throws InvalidCastException if the asset is some other ScriptableBase type.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        BattleobjectScript so = (BattleobjectScript)node;
		//解析ScriptableObject
		_id = so.id;
		_name = so.name;
		_description = so.description;
		_model = so.model;
		_type = so.type;
		_data1 = so.data1;
		_data2 = so.data2;
		
		
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Battleobject:[,id={0},name={1},description={2},model={3},type={4},data1={5},data2={6}]" ,id,name,description,model,type,data1,data2);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// Slots 0 to 6 follow CopyTo's order. Each (int) cast unboxes and fails unless the slot holds
    /// a boxed int, so a boxed long in slot 3 throws.
    /// </summary>
    public void CopyFrom(object[] obj)
	{
		if(obj == null) return;
		_id = (int)obj[0];
		_name = (string)obj[1];
		_description = (string)obj[2];
		_model = (int)obj[3];
		_type = (int)obj[4];
		_data1 = (int)obj[5];
		_data2 = (int)obj[6];
	}
		
	public object[] CopyTo()
	{
		object[] objs =  new object[7];
		objs[0] = _id;
		objs[1] = _name;
		objs[2] = _description;
		objs[3] = _model;
		objs[4] = _type;
		objs[5] = _data1;
		objs[6] = _data2;
		return objs;
	}

}
