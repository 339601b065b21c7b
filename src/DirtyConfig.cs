/*
 * Holds one entry of a prohibited-text list: an id and a single prohibit string. It is loaded from
 * XML, from a DirtyConfigScript, or from a two-slot object array (0 id, 1 prohibit) that CopyTo
 * produces in the same order.
 */
using System.Xml;

public class DirtyConfig : XmlObject
{
    private string _prohibit ;
	public DirtyConfig(){
	}
    public override int id{
        get{ return _id; }
    }
    /// <summary>
    /// 禁止字段
    /// </summary>
    public   string prohibit{
        get{ return _prohibit; }
    }
    public override void Parse (System.Xml.XmlNode node){
        if (node.SelectSingleNode("id") != null){
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("prohibit") != null){
            // The text is kept exactly as in the element, with no trimming or splitting; an empty
            // element yields an empty string.
            _prohibit = node.SelectSingleNode("prohibit").InnerText;
        }
        base.Parse(node);
    }
    public override void Parse(ScriptableBase node){
        DirtyConfigScript tempData = (DirtyConfigScript) node;
        _id = tempData.id ;
        _prohibit = tempData.prohibit ;
        base.Parse(node);
	}
	public override string ToString() {
		return string.Format("DirtyConfig:[,id={0},prohibit={1}]",id,prohibit);
	}
    public override void Clear() {        
    }

    public override object Copy(){
        return this.MemberwiseClone();
    }
    /// <summary>
    /// A null array leaves both fields unchanged.
    /// </summary>
    public void CopyFrom(object[] obj){
        if(obj == null){
            return ;
        }
        _id = (int)obj[0];
        _prohibit = (string)obj[1];
	}

    public object[] CopyTo(){
	    object[] obj = new object[2];
        obj[0] = _id;
        obj[1] = _prohibit;
        return obj;
    }
}
