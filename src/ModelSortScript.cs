/*
 * Holds one mode category row from an XML config node. Parse reads id, name, picid, show and
 * modeid, and ToString prints them for logging.
 */
using System;
using System.Xml;

[Serializable]
public class ModelSortScript : ScriptableBase
{
    /// <summary>
    /// 模式形态id
    /// </summary>
    public int id;

    /// <summary>
    /// 模式中文名称
    /// </summary>
    public string name;

    /// <summary>
    /// 图片资源
    /// </summary>
    public string picid;

    /// <summary>
    /// 客户端是否显示
    /// </summary>
    public int show;

    /// <summary>
    /// 服务器模式ID字符串
    /// </summary>
    public string modeid;

    public ModelSortScript()
    {
    }

    /// <summary>
    /// Absent elements leave their fields untouched, so show stays 0 on a fresh object when the XML
    /// omits it.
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
        if (node.SelectSingleNode("picid") != null)
        {
            picid = node.SelectSingleNode("picid").InnerText;
        }
        if (node.SelectSingleNode("show") != null)
        {
            show = int.Parse(node.SelectSingleNode("show").InnerText);
        }
        // modeid is kept as a string rather than an int, so values that are not plain numbers are
        // stored without error. It is the only identifier here that int.Parse never sees.
        if (node.SelectSingleNode("modeid") != null)
        {
            modeid = node.SelectSingleNode("modeid").InnerText;
        }
    }

    public override string ToString()
    {
        return string.Format("ModelSortScript:[,id={0},name={1},picid={2},show={3},modeid={4}]", new object[] { id, name, picid, show, modeid });
    }
}
