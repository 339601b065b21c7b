/*
 * Holds one effect attachment record: effect id and name, the bone name to attach to, offset and
 * rotation as float arrays, and a parameter type with its value kept as raw text. When loading
 * from XML, offset and rotation are converted through ParseToFloatArr. The other load paths take
 * the arrays as given. CopyFrom and CopyTo use a seven-slot array in field order.
 */
using System.Xml;

public class Effectconfig : XmlObject
{
    private int _effectid ;
    private string _effectname ;
    private string _bonename ;
    private float[] _offset ;
    private float[] _rotation ;
    private int _paramtype ;
    private string _paramval ;
	public Effectconfig(){
	}
    /// <summary>
    /// 特效ID
    /// </summary>
    public   int effectid{
        get{ return _effectid; }
    }
    /// <summary>
    /// 特效名字
    /// </summary>
    public   string effectname{
        get{ return _effectname; }
    }
    /// <summary>
    /// 绑点名字
    /// </summary>
    public   string bonename{
        get{ return _bonename; }
    }
    /// <summary>
    /// 偏移
    /// </summary>
    public   float[] offset{
        get{ return _offset; }
    }
    /// <summary>
    /// 旋转(绝对值)
    /// </summary>
    public   float[] rotation{
        get{ return _rotation; }
    }
    /// <summary>
    /// 参数类型
    /// </summary>
    public   int paramtype{
        get{ return _paramtype; }
    }
    /// <summary>
    /// 参数数值
    /// </summary>
    public   string paramval{
        get{ return _paramval; }
    }
    public override void Parse (System.Xml.XmlNode node){
        if (node.SelectSingleNode("effectid") != null){
            _effectid = int.Parse(node.SelectSingleNode("effectid").InnerText);
        }
        if (node.SelectSingleNode("effectname") != null){
            _effectname = node.SelectSingleNode("effectname").InnerText;
        }
        if (node.SelectSingleNode("bonename") != null){
            _bonename = node.SelectSingleNode("bonename").InnerText;
        }
        if (node.SelectSingleNode("offset") != null){
            // The element's whole text goes to ParseToFloatArr, and the array length is whatever
            // that call returns; nothing here checks it.
            _offset = ParseToFloatArr(node.SelectSingleNode("offset").InnerText);
        }
        if (node.SelectSingleNode("rotation") != null){
            _rotation = ParseToFloatArr(node.SelectSingleNode("rotation").InnerText);
        }
        if (node.SelectSingleNode("paramtype") != null){
            _paramtype = int.Parse(node.SelectSingleNode("paramtype").InnerText);
        }
        if (node.SelectSingleNode("paramval") != null){
            _paramval = node.SelectSingleNode("paramval").InnerText;
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node){
        EffectconfigScript tempData = (EffectconfigScript) node;
        _effectid = tempData.effectid ;
        _effectname = tempData.effectname ;
        _bonename = tempData.bonename ;
        // The arrays are assigned by reference, so this record and the script asset share the same
        // float arrays, and writing into one changes the other.
        _offset = tempData.offset ;
        _rotation = tempData.rotation ;
        _paramtype = tempData.paramtype ;
        _paramval = tempData.paramval ;
        base.Parse(node);
	}
	public override string ToString() {
		// Arrays are formatted with their own ToString, so offset and rotation appear as the type
		// name System.Single[] rather than as their numbers.
		return string.Format("Effectconfig:[,effectid={0},effectname={1},bonename={2},offset={3},rotation={4},paramtype={5},paramval={6}]",effectid,effectname,bonename,offset,rotation,paramtype,paramval);
	}
    public override void Clear() {        
    }

    /// <summary>
    /// MemberwiseClone is shallow: the clone shares the offset and rotation arrays with this
    /// instance, while its ints and strings cannot be changed through the original.
    /// </summary>
    public override object Copy(){
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj){
        if(obj == null){
            return ;
        }
        _effectid = (int)obj[0];
        _effectname = (string)obj[1];
        _bonename = (string)obj[2];
        // The casts keep the caller's array references; a null slot gives a null array.
        _offset = (float[])obj[3];
        _rotation = (float[])obj[4];
        _paramtype = (int)obj[5];
        _paramval = (string)obj[6];
	}

    public object[] CopyTo(){
	    object[] obj = new object[7];
        obj[0] = _effectid;
        obj[1] = _effectname;
        obj[2] = _bonename;
        obj[3] = _offset;
        obj[4] = _rotation;
        obj[5] = _paramtype;
        obj[6] = _paramval;
        return obj;
    }
}
