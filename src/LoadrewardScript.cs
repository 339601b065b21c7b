/*
 * Holds one reward row from an XML node: an order, an item id and a count. All three are read with
 * int.Parse, so non-numeric text throws.
 */
using System;
using System.Xml;

[Serializable]
public class LoadrewardScript : ScriptableBase
{
    /// <summary>
    /// 序号
    /// </summary>
    public int order;

    /// <summary>
    /// 道具ID
    /// </summary>
    public int itemid;

    /// <summary>
    /// 道具数量
    /// </summary>
    public int num;

    public LoadrewardScript()
    {
    }

    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("order") != null)
        {
            order = int.Parse(node.SelectSingleNode("order").InnerText);
        }
        if (node.SelectSingleNode("itemid") != null)
        {
            itemid = int.Parse(node.SelectSingleNode("itemid").InnerText);
        }
        if (node.SelectSingleNode("num") != null)
        {
            num = int.Parse(node.SelectSingleNode("num").InnerText);
        }
    }

    public override string ToString()
    {
        // Calls the three-argument string.Format overload directly instead of passing an object
        // array.
        return string.Format("LoadrewardScript:[,order={0},itemid={1},num={2}]", order, itemid, num);
    }
}
