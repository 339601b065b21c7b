/*
 * Holds one per-scene supply row from an XML config node. Parse reads the id, the name, the scene
 * name and three supply counts into fields, and ToString formats them. No relation between the
 * counts is checked here, such as preinstall not exceeding supply; values are stored exactly as
 * parsed.
 */
using System;
using System.Xml;

[Serializable]
public class MapsupplyScript : ScriptableBase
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
    /// 场景名称
    /// </summary>
    public string ScenceName;

    /// <summary>
    /// 补给包总数量
    /// </summary>
    public int supply;

    /// <summary>
    /// 开局随机放置数量
    /// </summary>
    public int preinstall;

    /// <summary>
    /// 每次随机补充数量
    /// </summary>
    public int supplynumber;

    public MapsupplyScript()
    {
    }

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
        // Both the element and the field are spelled ScenceName. The lookup is case-sensitive, so
        // the XML tag must match this spelling exactly.
        if (node.SelectSingleNode("ScenceName") != null)
        {
            ScenceName = node.SelectSingleNode("ScenceName").InnerText;
        }
        if (node.SelectSingleNode("supply") != null)
        {
            // A count can be negative if the XML says so, because int.Parse accepts a leading
            // minus sign.
            supply = int.Parse(node.SelectSingleNode("supply").InnerText);
        }
        if (node.SelectSingleNode("preinstall") != null)
        {
            preinstall = int.Parse(node.SelectSingleNode("preinstall").InnerText);
        }
        if (node.SelectSingleNode("supplynumber") != null)
        {
            supplynumber = int.Parse(node.SelectSingleNode("supplynumber").InnerText);
        }
    }

    public override string ToString()
    {
        return string.Format("MapsupplyScript:[,id={0},name={1},ScenceName={2},supply={3},preinstall={4},supplynumber={5}]", new object[] { id, name, ScenceName, supply, preinstall, supplynumber });
    }
}
