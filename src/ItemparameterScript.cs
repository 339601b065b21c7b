/*
 * Holds one item parameter row from an XML config node. Parse copies the id, name, type, num,
 * quality and battle child elements into fields, and ToString formats them for logging. A missing
 * element leaves its field at its prior value, which is 0 or null on a new object.
 */
using System;
using System.Xml;

[Serializable]
public class ItemparameterScript : ScriptableBase
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;

    /// <summary>
    /// 备注
    /// </summary>
    public string name;

    /// <summary>
    /// 道具大类
    /// </summary>
    public int type;

    /// <summary>
    /// 数量
    /// </summary>
    public int num;

    /// <summary>
    /// 品质
    /// </summary>
    public int quality;

    /// <summary>
    /// 战力
    /// </summary>
    public int battle;

    public ItemparameterScript()
    {
    }

    /// <summary>
    /// Every field except name goes through int.Parse, so empty or non-numeric text in any of those
    /// elements throws and leaves the later fields unread.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("name") != null)
        {
            name = node.SelectSingleNode("name").InnerText;
        }
        if (node.SelectSingleNode("type") != null)
        {
            type = int.Parse(node.SelectSingleNode("type").InnerText);
        }
        if (node.SelectSingleNode("num") != null)
        {
            num = int.Parse(node.SelectSingleNode("num").InnerText);
        }
        if (node.SelectSingleNode("quality") != null)
        {
            quality = int.Parse(node.SelectSingleNode("quality").InnerText);
        }
        if (node.SelectSingleNode("battle") != null)
        {
            battle = int.Parse(node.SelectSingleNode("battle").InnerText);
        }
    }

    public override string ToString()
    {
        return string.Format("ItemparameterScript:[,id={0},name={1},type={2},num={3},quality={4},battle={5}]", new object[] { id, name, type, num, quality, battle });
    }
}
