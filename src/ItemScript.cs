/*
 * Holds one item row read from an XML config node. Parse looks up 25 child elements by name and
 * copies each one it finds into the matching public field: numbers go through int.Parse, the two
 * list columns go through the inherited ParseToIntArr, and text is taken from InnerText. ToString
 * then prints the same 25 values for logging. A caller builds the object with the empty
 * constructor and then calls Parse; until then every int is 0 and every string and array is null.
 * An element that is missing leaves its field as it was before the call.
 */
using System;
using System.Xml;

/// <summary>
/// Marked Serializable so the runtime serializers can write it; all of its state is held in public
/// fields with no property wrappers.
/// </summary>
[Serializable]
public class ItemScript : ScriptableBase
{
    /// <summary>
    /// id
    /// </summary>
    public int id;

    /// <summary>
    /// 物品类型名称
    /// </summary>
    public string name;

    /// <summary>
    /// 图片ID
    /// </summary>
    public string picid;

    /// <summary>
    /// 物品品质代表颜色0白色 1绿色 2蓝色 3紫色 4橙色
    /// </summary>
    public int quality;

    /// <summary>
    /// 物品描述
    /// </summary>
    public string description;

    /// <summary>
    /// 售卖价格
    /// </summary>
    public int value;

    /// <summary>
    /// 服务器用的物品大类分类法
    /// </summary>
    public int serverclass;

    /// <summary>
    /// 物品分类 0：弹药 1：枪械 2：皮肤 3：道具
    /// </summary>
    public int classType;

    /// <summary>
    /// 换仓位置 0头 1衣 2护目 3副武器 4投掷武器 5战术装备
    /// </summary>
    public int subclass;

    /// <summary>
    /// 购买类型 1金币 0没钱
    /// </summary>
    public int buytype;

    /// <summary>
    /// 购买价格
    /// </summary>
    public int buyprice;

    /// <summary>
    /// 货币类型1 1RMB 2金币
    /// </summary>
    public int currency;

    /// <summary>
    /// 出售价格
    /// </summary>
    public int sellprice;

    /// <summary>
    /// 叠加数量 0不可叠加
    /// </summary>
    public int overlap;

    /// <summary>
    /// 耐久度(只针对装备类)
    /// </summary>
    public int durable;

    /// <summary>
    /// 交易 1.可以 0不可以
    /// </summary>
    public int candeal;

    /// <summary>
    /// 使用 1可以 0不可以
    /// </summary>
    public int canuse;

    /// <summary>
    /// 解锁需求
    /// </summary>
    public int requirement;

    /// <summary>
    /// 解锁需要数量
    /// </summary>
    public int reqnum;

    /// <summary>
    /// 触发效果类型
    /// </summary>
    public int triggerid;

    /// <summary>
    /// 效果触发参数
    /// </summary>
    public int[] triggerParam;

    /// <summary>
    /// 冷却时间
    /// </summary>
    public int cdTime;

    /// <summary>
    /// 是否可反复使用
    /// </summary>
    public int batchuse;

    /// <summary>
    /// 道具来源
    /// </summary>
    public string source;

    /// <summary>
    /// 道具去处
    /// </summary>
    public int[] moveaddress;

    /// <summary>
    /// Empty constructor; the object gets its data only from Parse, so a new instance holds just
    /// the defaults 0 and null.
    /// </summary>
    public ItemScript()
    {
    }

    /// <summary>
    /// Each block runs the same XPath query twice, once to test for the child element and once to
    /// read it. SelectSingleNode returns the first matching child, so a duplicate element is
    /// ignored. If a present element has empty or non-numeric text, int.Parse throws
    /// FormatException; a number outside the Int32 range throws OverflowException. Either way Parse
    /// stops part-way, and the fields already read keep their new values.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            // For example, <id> 1001 </id> sets id to 1001, because int.Parse accepts leading and
            // trailing whitespace.
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("name") != null)
        {
            // String fields take InnerText as it is, which joins the text of all descendant nodes;
            // an empty element gives an empty string, not null.
            name = node.SelectSingleNode("name").InnerText;
        }
        if (node.SelectSingleNode("picid") != null)
        {
            picid = node.SelectSingleNode("picid").InnerText;
        }
        if (node.SelectSingleNode("quality") != null)
        {
            quality = int.Parse(node.SelectSingleNode("quality").InnerText);
        }
        if (node.SelectSingleNode("description") != null)
        {
            description = node.SelectSingleNode("description").InnerText;
        }
        if (node.SelectSingleNode("value") != null)
        {
            value = int.Parse(node.SelectSingleNode("value").InnerText);
        }
        if (node.SelectSingleNode("serverclass") != null)
        {
            serverclass = int.Parse(node.SelectSingleNode("serverclass").InnerText);
        }
        // The element is named class but the field is classType, because class is a C# keyword;
        // renaming either side breaks the link between them.
        if (node.SelectSingleNode("class") != null)
        {
            classType = int.Parse(node.SelectSingleNode("class").InnerText);
        }
        if (node.SelectSingleNode("subclass") != null)
        {
            subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);
        }
        if (node.SelectSingleNode("buytype") != null)
        {
            buytype = int.Parse(node.SelectSingleNode("buytype").InnerText);
        }
        if (node.SelectSingleNode("buyprice") != null)
        {
            buyprice = int.Parse(node.SelectSingleNode("buyprice").InnerText);
        }
        if (node.SelectSingleNode("currency") != null)
        {
            currency = int.Parse(node.SelectSingleNode("currency").InnerText);
        }
        if (node.SelectSingleNode("sellprice") != null)
        {
            sellprice = int.Parse(node.SelectSingleNode("sellprice").InnerText);
        }
        if (node.SelectSingleNode("overlap") != null)
        {
            overlap = int.Parse(node.SelectSingleNode("overlap").InnerText);
        }
        if (node.SelectSingleNode("durable") != null)
        {
            durable = int.Parse(node.SelectSingleNode("durable").InnerText);
        }
        if (node.SelectSingleNode("candeal") != null)
        {
            candeal = int.Parse(node.SelectSingleNode("candeal").InnerText);
        }
        if (node.SelectSingleNode("canuse") != null)
        {
            canuse = int.Parse(node.SelectSingleNode("canuse").InnerText);
        }
        if (node.SelectSingleNode("requirement") != null)
        {
            requirement = int.Parse(node.SelectSingleNode("requirement").InnerText);
        }
        if (node.SelectSingleNode("reqnum") != null)
        {
            reqnum = int.Parse(node.SelectSingleNode("reqnum").InnerText);
        }
        if (node.SelectSingleNode("triggerid") != null)
        {
            triggerid = int.Parse(node.SelectSingleNode("triggerid").InnerText);
        }
        // List values are turned into an int array by ParseToIntArr, and the returned array
        // replaces any earlier one.
        if (node.SelectSingleNode("triggerParam") != null)
        {
            triggerParam = ParseToIntArr(node.SelectSingleNode("triggerParam").InnerText);
        }
        if (node.SelectSingleNode("cdTime") != null)
        {
            cdTime = int.Parse(node.SelectSingleNode("cdTime").InnerText);
        }
        if (node.SelectSingleNode("batchuse") != null)
        {
            batchuse = int.Parse(node.SelectSingleNode("batchuse").InnerText);
        }
        if (node.SelectSingleNode("source") != null)
        {
            source = node.SelectSingleNode("source").InnerText;
        }
        // moveaddress uses the same int-array conversion as triggerParam.
        if (node.SelectSingleNode("moveaddress") != null)
        {
            moveaddress = ParseToIntArr(node.SelectSingleNode("moveaddress").InnerText);
        }
    }

    public override string ToString()
    {
        // The labels follow the XML tag names, so classType prints as class. The two int[] fields
        // are passed as objects, so string.Format prints their type name, System.Int32[], rather
        // than their elements. Null strings or arrays print as empty.
        return string.Format("ItemScript:[,id={0},name={1},picid={2},quality={3},description={4},value={5},serverclass={6},class={7},subclass={8},buytype={9},buyprice={10},currency={11},sellprice={12},overlap={13},durable={14},candeal={15},canuse={16},requirement={17},reqnum={18},triggerid={19},triggerParam={20},cdTime={21},batchuse={22},source={23},moveaddress={24}]", new object[] { id, name, picid, quality, description, value, serverclass, classType, subclass, buytype, buyprice, currency, sellprice, overlap, durable, candeal, canuse, requirement, reqnum, triggerid, triggerParam, cdTime, batchuse, source, moveaddress });
    }
}
