/*
 * Holds one level row from an XML config node: Parse reads it into level, needexp, name and icon,
 * and ToString prints them. Absent elements leave their fields unchanged.
 */
using System;
using System.Xml;

[Serializable]
public class LevelupScript : ScriptableBase
{
    /// <summary>
    /// 等级
    /// </summary>
    public int level;

    /// <summary>
    /// 升级经验
    /// </summary>
    public int needexp;

    /// <summary>
    /// 名称
    /// </summary>
    public string name;

    /// <summary>
    /// 段位图标
    /// </summary>
    public string icon;

    public LevelupScript()
    {
    }

    /// <summary>
    /// level and needexp must hold integer text. name and icon are copied as raw InnerText, so an
    /// empty element yields an empty string.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("level") != null)
        {
            level = int.Parse(node.SelectSingleNode("level").InnerText);
        }
        if (node.SelectSingleNode("needexp") != null)
        {
            needexp = int.Parse(node.SelectSingleNode("needexp").InnerText);
        }
        if (node.SelectSingleNode("name") != null)
        {
            name = node.SelectSingleNode("name").InnerText;
        }
        if (node.SelectSingleNode("icon") != null)
        {
            icon = node.SelectSingleNode("icon").InnerText;
        }
    }

    public override string ToString()
    {
        return string.Format("LevelupScript:[,level={0},needexp={1},name={2},icon={3}]", new object[] { level, needexp, name, icon });
    }
}
