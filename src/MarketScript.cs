/*
 * Holds one market row from an XML config node. Parse reads ten integer columns into fields, and
 * ToString prints them in the same order. Every field is an int, so every element that is present
 * must contain integer text or int.Parse throws. Absent elements keep 0 on a new object.
 */
using System;
using System.Xml;

[Serializable]
public class MarketScript : ScriptableBase
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;

    /// <summary>
    /// 摊位
    /// </summary>
    public int stall;

    /// <summary>
    /// 金币
    /// </summary>
    public int money;

    /// <summary>
    /// 钻石武器
    /// </summary>
    public int rmbwepon;

    /// <summary>
    /// 钻石数量
    /// </summary>
    public int rmbweponnum;

    /// <summary>
    /// 点券武器
    /// </summary>
    public int dimerpon;

    /// <summary>
    /// 点券数量
    /// </summary>
    public int dimerponnum;

    /// <summary>
    /// 点券价格
    /// </summary>
    public int dimprice;

    /// <summary>
    /// 无折扣福利
    /// </summary>
    public int nodiscount;

    /// <summary>
    /// 折扣福利
    /// </summary>
    public int discount;

    public MarketScript()
    {
    }

    /// <summary>
    /// Fields are filled in declaration order. A FormatException on dimprice, for example, leaves
    /// id through dimerponnum already set and dimprice, nodiscount and discount unchanged.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("stall") != null)
        {
            stall = int.Parse(node.SelectSingleNode("stall").InnerText);
        }
        if (node.SelectSingleNode("money") != null)
        {
            money = int.Parse(node.SelectSingleNode("money").InnerText);
        }
        if (node.SelectSingleNode("rmbwepon") != null)
        {
            rmbwepon = int.Parse(node.SelectSingleNode("rmbwepon").InnerText);
        }
        if (node.SelectSingleNode("rmbweponnum") != null)
        {
            rmbweponnum = int.Parse(node.SelectSingleNode("rmbweponnum").InnerText);
        }
        // The tag names dimerpon and dimerponnum are matched literally; no other spelling is
        // accepted for them.
        if (node.SelectSingleNode("dimerpon") != null)
        {
            dimerpon = int.Parse(node.SelectSingleNode("dimerpon").InnerText);
        }
        if (node.SelectSingleNode("dimerponnum") != null)
        {
            dimerponnum = int.Parse(node.SelectSingleNode("dimerponnum").InnerText);
        }
        if (node.SelectSingleNode("dimprice") != null)
        {
            dimprice = int.Parse(node.SelectSingleNode("dimprice").InnerText);
        }
        if (node.SelectSingleNode("nodiscount") != null)
        {
            nodiscount = int.Parse(node.SelectSingleNode("nodiscount").InnerText);
        }
        if (node.SelectSingleNode("discount") != null)
        {
            discount = int.Parse(node.SelectSingleNode("discount").InnerText);
        }
    }

    public override string ToString()
    {
        // The output keeps the field order of Parse, so a logged line can be compared column by
        // column with the XML row.
        return string.Format("MarketScript:[,id={0},stall={1},money={2},rmbwepon={3},rmbweponnum={4},dimerpon={5},dimerponnum={6},dimprice={7},nodiscount={8},discount={9}]", new object[] { id, stall, money, rmbwepon, rmbweponnum, dimerpon, dimerponnum, dimprice, nodiscount, discount });
    }
}
