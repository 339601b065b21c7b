/*
 * Holds one Tips record, an id and a des string, loaded from XML or a TipsScript and exposed
 * read-only.
 */
using System.Xml;

public class Tips :XmlObject
{
    private string _des;

    public override int id
    {
        get
        {
            return _id;
        }
    }
    public string des
    {
        get
        {
            return _des;
        }

    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        }

        // If the des element is absent, _des stays null on a fresh instance, and ToString then
        // prints des= with nothing after it.
        if (node.SelectSingleNode("des") != null)
        {
            _des = node.SelectSingleNode("des").InnerText;
        }
        base.Parse(node);
    }

    public override void Parse(ScriptableBase node)
    {
        TipsScript dataScript = (TipsScript)node;
        _id = dataScript.id;
        _des = dataScript.des;
        base.Parse(node);
    }

    public override string ToString()
    {
        return string.Format("Tips:[,id={0},des={1}]",id,des);
    }

    public override void Clear()
    {
    }
    public override object Copy()
    {
        return this.MemberwiseClone();
    }
    public void CopyFrom(object[] obj)
    {
        if(obj == null)
        {
            return;
        }
        // Slot 0 must be a boxed int and slot 1 a string or null, in the same order CopyTo writes
        // them.
        _id = (int)obj[0];
    _des = (string)obj[1];
    }
    public object[] CopyTo()
    {
        object[] temp= new object[2];
        temp[0] = _id;
        temp[1] = _des;
        return temp;
    }
}
