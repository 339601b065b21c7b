/*
 * Holds one key/value row, filled either from an XML element or from a BattleScript asset, and can
 * flatten itself into a two-slot object array and refill from one. Both Parse methods set the
 * fields first and call the base Parse last.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates; 


public class Battle : XmlObject
{
    private string _key ;
	private int _val ;
	
    public Battle()
    {
	}
	
	
    public string key 
    {
        get { return _key; }
	}

    public int val 
    {
        get { return _val; }
	}

	
	
    public override void Parse(System.Xml.XmlNode node)
    {
		//解析表格
		if (node.SelectSingleNode("key") != null)
			_key = node.SelectSingleNode("key").InnerText;
		if (node.SelectSingleNode("val") != null)
			_val = int.Parse(node.SelectSingleNode("val").InnerText);
		
		
        base.Parse(node);

    }

    public override void Parse(ScriptableBase node)
    {
        BattleScript so = (BattleScript)node;
		//解析ScriptableObject
		_key = so.key;
		_val = so.val;
		
		
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Battle:[,key={0},val={1}]" ,key,val);
    }

    public override void Clear()
    {
    }

    public override object Copy()
    {
        return base.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
	{
		// A null array leaves both fields unchanged. Otherwise slot 0 must hold a string and slot
		// 1 a boxed int, the same order CopyTo writes.
		if(obj == null) return;
		_key = (string)obj[0];
		_val = (int)obj[1];
	}
		
	public object[] CopyTo()
	{
		object[] objs =  new object[2];
		objs[0] = _key;
		objs[1] = _val;
		return objs;
	}

}
