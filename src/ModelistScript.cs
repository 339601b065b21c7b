/*
 * Holds one entry of a mode list read from an XML config node. Parse fills eight fields, all
 * integers except modelname, and ToString prints them in declaration order. listid and id are two
 * separate values, read independently.
 */
using System;
using System.Xml;

[Serializable]
public class ModelistScript : ScriptableBase
{
    /// <summary>
    /// 模式显示分类ID
    /// </summary>
    public int listid;

    /// <summary>
    /// 模式名称
    /// </summary>
    public string modelname;

    /// <summary>
    /// 所属组标签ID
    /// </summary>
    public int grouplable;

    /// <summary>
    /// 模式ID
    /// </summary>
    public int id;

    /// <summary>
    /// 模式是否隐藏显示标签：0代表显示（默认），1代表隐藏
    /// </summary>
    public int modelable;

    /// <summary>
    /// 默认选择模式（0:主列表默认选择，1:子列表默认选择）
    /// </summary>
    public int defaultselectmodel;

    /// <summary>
    /// 是否海外（0：国服 1：海外  2：国际）
    /// </summary>
    public int international;

    /// <summary>
    /// 隐藏模式不显示
    /// </summary>
    public int hide;

    public ModelistScript()
    {
    }

    public override void Parse(XmlNode node)
    {
        // Elements are looked up by name, so their order in the XML does not matter even though
        // listid is read first here.
        if (node.SelectSingleNode("listid") != null)
        {
            listid = int.Parse(node.SelectSingleNode("listid").InnerText);
        }
        if (node.SelectSingleNode("modelname") != null)
        {
            modelname = node.SelectSingleNode("modelname").InnerText;
        }
        // The tag is spelled grouplable and must match exactly, since the lookup is sensitive to
        // case and spelling.
        if (node.SelectSingleNode("grouplable") != null)
        {
            grouplable = int.Parse(node.SelectSingleNode("grouplable").InnerText);
        }
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        // modelable, defaultselectmodel, international and hide are stored as raw integers. No
        // range check limits them to the small code sets listed in their field comments.
        if (node.SelectSingleNode("modelable") != null)
        {
            modelable = int.Parse(node.SelectSingleNode("modelable").InnerText);
        }
        if (node.SelectSingleNode("defaultselectmodel") != null)
        {
            defaultselectmodel = int.Parse(node.SelectSingleNode("defaultselectmodel").InnerText);
        }
        if (node.SelectSingleNode("international") != null)
        {
            international = int.Parse(node.SelectSingleNode("international").InnerText);
        }
        if (node.SelectSingleNode("hide") != null)
        {
            hide = int.Parse(node.SelectSingleNode("hide").InnerText);
        }
    }

    public override string ToString()
    {
        // Prints every field, including hide and international, so hidden or region-limited
        // entries still appear in logs.
        return string.Format("ModelistScript:[,listid={0},modelname={1},grouplable={2},id={3},modelable={4},defaultselectmodel={5},international={6},hide={7}]", new object[] { listid, modelname, grouplable, id, modelable, defaultselectmodel, international, hide });
    }
}
