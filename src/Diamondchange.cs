/*
 * Holds one exchange entry: a currency type and the required amount of it, a name, and two item
 * id/count pairs. The id and name live in _id and _name, which this class does not declare and so
 * inherits, and are exposed through overridden properties. Parse(XmlNode), Parse(ScriptableBase)
 * and CopyFrom all fill the same fields. CopyTo writes them back in the slot order that CopyFrom
 * reads.
 */
using System.Xml;

public class Diamondchange : XmlObject
{
    private int _currencytype ;
    private int _number ;
    private int _itemid1 ;
    private int _num1 ;
    private int _itemid2 ;
    private int _num2 ;
	public Diamondchange(){
	}
    public override int id{
        get{ return _id; }
    }
    /// <summary>
    /// 货币类型 1幸运币 2钻石
    /// </summary>
    public   int currencytype{
        get{ return _currencytype; }
    }
    /// <summary>
    /// 兑换所需数量
    /// </summary>
    public   int number{
        get{ return _number; }
    }
    public override string name{
        get{ return _name; }
    }
    /// <summary>
    /// 道具ID1
    /// </summary>
    public   int itemid1{
        get{ return _itemid1; }
    }
    /// <summary>
    /// 道具数量
    /// </summary>
    public   int num1{
        get{ return _num1; }
    }
    /// <summary>
    /// 道具ID2
    /// </summary>
    public   int itemid2{
        get{ return _itemid2; }
    }
    /// <summary>
    /// 道具数量
    /// </summary>
    public   int num2{
        get{ return _num2; }
    }
    /// <summary>
    /// A missing child element leaves its field as it was. An id or count that is empty or
    /// non-numeric makes int.Parse throw before base.Parse runs.
    /// </summary>
    public override void Parse (System.Xml.XmlNode node){
        if (node.SelectSingleNode("id") != null){
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("currencytype") != null){
            _currencytype = int.Parse(node.SelectSingleNode("currencytype").InnerText);
        }
        if (node.SelectSingleNode("number") != null){
            _number = int.Parse(node.SelectSingleNode("number").InnerText);
        }
        if (node.SelectSingleNode("name") != null){
            _name = node.SelectSingleNode("name").InnerText;
        }
        if (node.SelectSingleNode("itemid1") != null){
            _itemid1 = int.Parse(node.SelectSingleNode("itemid1").InnerText);
        }
        if (node.SelectSingleNode("num1") != null){
            _num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
        }
        if (node.SelectSingleNode("itemid2") != null){
            _itemid2 = int.Parse(node.SelectSingleNode("itemid2").InnerText);
        }
        if (node.SelectSingleNode("num2") != null){
            _num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
        }
        base.Parse(node);
    }
    /// <summary>
    /// The cast throws InvalidCastException when node is not a DiamondchangeScript; otherwise all
    /// eight values, including id and name, are copied without checks.
    /// </summary>
    public override void Parse(ScriptableBase node){
        DiamondchangeScript tempData = (DiamondchangeScript) node;
        _id = tempData.id ;
        _currencytype = tempData.currencytype ;
        _number = tempData.number ;
        _name = tempData.name ;
        _itemid1 = tempData.itemid1 ;
        _num1 = tempData.num1 ;
        _itemid2 = tempData.itemid2 ;
        _num2 = tempData.num2 ;
        base.Parse(node);
	}
	public override string ToString() {
		return string.Format("Diamondchange:[,id={0},currencytype={1},number={2},name={3},itemid1={4},num1={5},itemid2={6},num2={7}]",id,currencytype,number,name,itemid1,num1,itemid2,num2);
	}
    public override void Clear() {        
    }

    public override object Copy(){
        return this.MemberwiseClone();
    }
    /// <summary>
    /// Slots are 0 id, 1 currencytype, 2 number, 3 name, 4 itemid1, 5 num1, 6 itemid2, 7 num2. An
    /// array shorter than 8 throws after the earlier slots are already applied, and a null array
    /// changes nothing.
    /// </summary>
    public void CopyFrom(object[] obj){
        if(obj == null){
            return ;
        }
        _id = (int)obj[0];
        _currencytype = (int)obj[1];
        _number = (int)obj[2];
        _name = (string)obj[3];
        _itemid1 = (int)obj[4];
        _num1 = (int)obj[5];
        _itemid2 = (int)obj[6];
        _num2 = (int)obj[7];
	}

    public object[] CopyTo(){
	    // Uses the same eight-slot order as CopyFrom, so the two round-trip.
	    object[] obj = new object[8];
        obj[0] = _id;
        obj[1] = _currencytype;
        obj[2] = _number;
        obj[3] = _name;
        obj[4] = _itemid1;
        obj[5] = _num1;
        obj[6] = _itemid2;
        obj[7] = _num2;
        return obj;
    }
}
