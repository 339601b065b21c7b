/*
 * Holds one mission row from an XML config node. Parse looks up each of 57 child elements by name
 * and stores it in the matching public field, and ToString prints all 57 in the same order for
 * logging. The row mixes identity and grouping numbers, seven generic data slots, prerequisite and
 * trigger settings, currency and experience rewards, nine item and count reward pairs, and display
 * text. Numeric columns go through int.Parse and text columns are copied from InnerText. Nothing
 * is validated or cross-checked, and an absent element leaves its field at its prior value.
 */
using System;
using System.Xml;

/// <summary>
/// Has public fields only, and each field name equals its XML tag name. A new column therefore
/// needs a field, a Parse block and a ToString slot, added together.
/// </summary>
[Serializable]
public class MissionScript : ScriptableBase
{
    /// <summary>
    /// 任务ID
    /// </summary>
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    public int type;

    /// <summary>
    /// 主组
    /// </summary>
    public int group;

    /// <summary>
    /// 小组
    /// </summary>
    public int sgroup;

    /// <summary>
    /// 任务子类型
    /// </summary>
    public int stype;

    /// <summary>
    /// 任务客户端类型
    /// </summary>
    public int client;

    /// <summary>
    /// 任务行为类型
    /// </summary>
    public int behavior;

    /// <summary>
    /// 任务数值1
    /// </summary>
    public int data1;

    /// <summary>
    /// 任务数值2
    /// </summary>
    public int data2;

    /// <summary>
    /// 任务数值3
    /// </summary>
    public int data3;

    /// <summary>
    /// 任务数值4
    /// </summary>
    public int data4;

    /// <summary>
    /// 任务数值5
    /// </summary>
    public int data5;

    /// <summary>
    /// 任务数值6
    /// </summary>
    public int data6;

    /// <summary>
    /// 任务数值7
    /// </summary>
    public int data7;

    /// <summary>
    /// 前置任务
    /// </summary>
    public int premission;

    /// <summary>
    /// 触发条件
    /// </summary>
    public int trigger;

    /// <summary>
    /// 触发类型
    /// </summary>
    public int triggerdata;

    /// <summary>
    /// 重复
    /// </summary>
    public int repeat;

    /// <summary>
    /// 周期
    /// </summary>
    public int cycle;

    /// <summary>
    /// 经验奖励
    /// </summary>
    public int exp;

    /// <summary>
    /// 金币奖励
    /// </summary>
    public int gold;

    /// <summary>
    /// 钻石奖励
    /// </summary>
    public int diamond;

    /// <summary>
    /// 物品奖励1
    /// </summary>
    public int item1;

    /// <summary>
    /// 数量1
    /// </summary>
    public int num1;

    /// <summary>
    /// 物品奖励2
    /// </summary>
    public int item2;

    /// <summary>
    /// 数量2
    /// </summary>
    public int num2;

    /// <summary>
    /// 物品奖励3
    /// </summary>
    public int item3;

    /// <summary>
    /// 数量3
    /// </summary>
    public int num3;

    /// <summary>
    /// 物品奖励4
    /// </summary>
    public int item4;

    /// <summary>
    /// 数量4
    /// </summary>
    public int num4;

    /// <summary>
    /// 物品奖励5
    /// </summary>
    public int item5;

    /// <summary>
    /// 数量5
    /// </summary>
    public int num5;

    /// <summary>
    /// 物品奖励6
    /// </summary>
    public int item6;

    /// <summary>
    /// 数量6
    /// </summary>
    public int num6;

    /// <summary>
    /// 物品奖励7
    /// </summary>
    public int item7;

    /// <summary>
    /// 数量7
    /// </summary>
    public int num7;

    /// <summary>
    /// 物品奖励8
    /// </summary>
    public int item8;

    /// <summary>
    /// 数量8
    /// </summary>
    public int num8;

    /// <summary>
    /// 物品奖励9
    /// </summary>
    public int item9;

    /// <summary>
    /// 数量9
    /// </summary>
    public int num9;

    /// <summary>
    /// 战力点奖励
    /// </summary>
    public int point;

    /// <summary>
    /// 引导积分奖励
    /// </summary>
    public int achpoint;

    /// <summary>
    /// 公司点奖励
    /// </summary>
    public int corppoint;

    /// <summary>
    /// 称号
    /// </summary>
    public string ptitle;

    /// <summary>
    /// 邮件奖励
    /// </summary>
    public int mail;

    /// <summary>
    /// 对应资源栏位是否显示
    /// </summary>
    public int show;

    /// <summary>
    /// 对应的成就资源栏位是否隐藏
    /// </summary>
    public int conceal;

    /// <summary>
    /// 图片名称
    /// </summary>
    public string picturename;

    /// <summary>
    /// 任务标题
    /// </summary>
    public string title;

    /// <summary>
    /// 任务描述
    /// </summary>
    public string des;

    /// <summary>
    /// 对应URL
    /// </summary>
    public string url;

    /// <summary>
    /// 坐标XxYxZ
    /// </summary>
    public string coordinates;

    /// <summary>
    /// 任务开始时间
    /// </summary>
    public string starttime;

    /// <summary>
    /// 任务结束时间
    /// </summary>
    public string endtime;

    /// <summary>
    /// 新手任务章节名称
    /// </summary>
    public string chaptername;

    /// <summary>
    /// 章节描述
    /// </summary>
    public string chapterdes;

    /// <summary>
    /// 章节任务指引
    /// </summary>
    public string chaptertalk;

    /// <summary>
    /// Parameterless constructor used before Parse; ptitle and the other strings stay null if their
    /// elements never appear.
    /// </summary>
    public MissionScript()
    {
    }

    /// <summary>
    /// Reads the elements in a fixed order with no try/catch. The first bad number throws out of
    /// Parse and leaves the remaining fields at their old values, so a caller that catches the
    /// exception can be left with a partly filled object.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        // id is read first. A row whose id element is missing keeps id at 0, and this class does
        // not reject it.
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("type") != null)
        {
            type = int.Parse(node.SelectSingleNode("type").InnerText);
        }
        // group and sgroup are two separate integers; this class does not combine them or check
        // one against the other.
        if (node.SelectSingleNode("group") != null)
        {
            group = int.Parse(node.SelectSingleNode("group").InnerText);
        }
        if (node.SelectSingleNode("sgroup") != null)
        {
            sgroup = int.Parse(node.SelectSingleNode("sgroup").InnerText);
        }
        if (node.SelectSingleNode("stype") != null)
        {
            stype = int.Parse(node.SelectSingleNode("stype").InnerText);
        }
        // client and behavior are plain integers; no enum or range check is applied to them.
        if (node.SelectSingleNode("client") != null)
        {
            client = int.Parse(node.SelectSingleNode("client").InnerText);
        }
        if (node.SelectSingleNode("behavior") != null)
        {
            behavior = int.Parse(node.SelectSingleNode("behavior").InnerText);
        }
        // data1 to data7 are stored as seven plain integers. This class gives them no meaning and
        // does not tie them to type or behavior.
        if (node.SelectSingleNode("data1") != null)
        {
            data1 = int.Parse(node.SelectSingleNode("data1").InnerText);
        }
        if (node.SelectSingleNode("data2") != null)
        {
            data2 = int.Parse(node.SelectSingleNode("data2").InnerText);
        }
        if (node.SelectSingleNode("data3") != null)
        {
            data3 = int.Parse(node.SelectSingleNode("data3").InnerText);
        }
        if (node.SelectSingleNode("data4") != null)
        {
            data4 = int.Parse(node.SelectSingleNode("data4").InnerText);
        }
        if (node.SelectSingleNode("data5") != null)
        {
            data5 = int.Parse(node.SelectSingleNode("data5").InnerText);
        }
        if (node.SelectSingleNode("data6") != null)
        {
            data6 = int.Parse(node.SelectSingleNode("data6").InnerText);
        }
        if (node.SelectSingleNode("data7") != null)
        {
            data7 = int.Parse(node.SelectSingleNode("data7").InnerText);
        }
        // premission is kept only as a number. No lookup confirms that the mission it names
        // exists, so a dangling or circular reference passes through Parse unnoticed.
        if (node.SelectSingleNode("premission") != null)
        {
            premission = int.Parse(node.SelectSingleNode("premission").InnerText);
        }
        if (node.SelectSingleNode("trigger") != null)
        {
            trigger = int.Parse(node.SelectSingleNode("trigger").InnerText);
        }
        if (node.SelectSingleNode("triggerdata") != null)
        {
            triggerdata = int.Parse(node.SelectSingleNode("triggerdata").InnerText);
        }
        // repeat and cycle are read as integers. An empty element such as <repeat/> is not treated
        // as 0; it makes int.Parse throw.
        if (node.SelectSingleNode("repeat") != null)
        {
            repeat = int.Parse(node.SelectSingleNode("repeat").InnerText);
        }
        if (node.SelectSingleNode("cycle") != null)
        {
            cycle = int.Parse(node.SelectSingleNode("cycle").InnerText);
        }
        // exp, gold and diamond are independent amounts. On a fresh object, a zero in the XML and
        // a missing element both leave the field at 0, so the two cases look the same afterwards.
        if (node.SelectSingleNode("exp") != null)
        {
            exp = int.Parse(node.SelectSingleNode("exp").InnerText);
        }
        if (node.SelectSingleNode("gold") != null)
        {
            gold = int.Parse(node.SelectSingleNode("gold").InnerText);
        }
        if (node.SelectSingleNode("diamond") != null)
        {
            diamond = int.Parse(node.SelectSingleNode("diamond").InnerText);
        }
        // Item rewards are nine numbered pairs, read slot by slot. itemN and numN are parsed
        // separately, so a row can give an item id with no count, leaving the count at 0, or the
        // reverse.
        if (node.SelectSingleNode("item1") != null)
        {
            item1 = int.Parse(node.SelectSingleNode("item1").InnerText);
        }
        if (node.SelectSingleNode("num1") != null)
        {
            num1 = int.Parse(node.SelectSingleNode("num1").InnerText);
        }
        if (node.SelectSingleNode("item2") != null)
        {
            item2 = int.Parse(node.SelectSingleNode("item2").InnerText);
        }
        if (node.SelectSingleNode("num2") != null)
        {
            num2 = int.Parse(node.SelectSingleNode("num2").InnerText);
        }
        if (node.SelectSingleNode("item3") != null)
        {
            item3 = int.Parse(node.SelectSingleNode("item3").InnerText);
        }
        if (node.SelectSingleNode("num3") != null)
        {
            num3 = int.Parse(node.SelectSingleNode("num3").InnerText);
        }
        if (node.SelectSingleNode("item4") != null)
        {
            item4 = int.Parse(node.SelectSingleNode("item4").InnerText);
        }
        if (node.SelectSingleNode("num4") != null)
        {
            num4 = int.Parse(node.SelectSingleNode("num4").InnerText);
        }
        if (node.SelectSingleNode("item5") != null)
        {
            item5 = int.Parse(node.SelectSingleNode("item5").InnerText);
        }
        if (node.SelectSingleNode("num5") != null)
        {
            num5 = int.Parse(node.SelectSingleNode("num5").InnerText);
        }
        if (node.SelectSingleNode("item6") != null)
        {
            item6 = int.Parse(node.SelectSingleNode("item6").InnerText);
        }
        if (node.SelectSingleNode("num6") != null)
        {
            num6 = int.Parse(node.SelectSingleNode("num6").InnerText);
        }
        if (node.SelectSingleNode("item7") != null)
        {
            item7 = int.Parse(node.SelectSingleNode("item7").InnerText);
        }
        if (node.SelectSingleNode("num7") != null)
        {
            num7 = int.Parse(node.SelectSingleNode("num7").InnerText);
        }
        if (node.SelectSingleNode("item8") != null)
        {
            item8 = int.Parse(node.SelectSingleNode("item8").InnerText);
        }
        if (node.SelectSingleNode("num8") != null)
        {
            num8 = int.Parse(node.SelectSingleNode("num8").InnerText);
        }
        // The ninth pair is the last one; a tenth item element in the XML would be ignored,
        // because no field or block reads it.
        if (node.SelectSingleNode("item9") != null)
        {
            item9 = int.Parse(node.SelectSingleNode("item9").InnerText);
        }
        if (node.SelectSingleNode("num9") != null)
        {
            num9 = int.Parse(node.SelectSingleNode("num9").InnerText);
        }
        // point, achpoint and corppoint are three more integer rewards, read the same way as exp
        // and gold.
        if (node.SelectSingleNode("point") != null)
        {
            point = int.Parse(node.SelectSingleNode("point").InnerText);
        }
        if (node.SelectSingleNode("achpoint") != null)
        {
            achpoint = int.Parse(node.SelectSingleNode("achpoint").InnerText);
        }
        if (node.SelectSingleNode("corppoint") != null)
        {
            corppoint = int.Parse(node.SelectSingleNode("corppoint").InnerText);
        }
        // ptitle is text while the reward columns around it are integers, so it is copied from
        // InnerText rather than parsed.
        if (node.SelectSingleNode("ptitle") != null)
        {
            ptitle = node.SelectSingleNode("ptitle").InnerText;
        }
        // mail is an integer column, not message text, and goes through int.Parse like the other
        // reward numbers.
        if (node.SelectSingleNode("mail") != null)
        {
            mail = int.Parse(node.SelectSingleNode("mail").InnerText);
        }
        // show and conceal are separate integers; nothing here stops both from being set at once.
        if (node.SelectSingleNode("show") != null)
        {
            show = int.Parse(node.SelectSingleNode("show").InnerText);
        }
        if (node.SelectSingleNode("conceal") != null)
        {
            conceal = int.Parse(node.SelectSingleNode("conceal").InnerText);
        }
        // picturename is stored as a name string; nothing here checks that the named picture
        // exists.
        if (node.SelectSingleNode("picturename") != null)
        {
            picturename = node.SelectSingleNode("picturename").InnerText;
        }
        // title and des are display text taken from InnerText, which joins all descendant text, so
        // any markup nested inside them is flattened to its text.
        if (node.SelectSingleNode("title") != null)
        {
            title = node.SelectSingleNode("title").InnerText;
        }
        if (node.SelectSingleNode("des") != null)
        {
            des = node.SelectSingleNode("des").InnerText;
        }
        // url is stored as raw text; this class neither validates nor opens it.
        if (node.SelectSingleNode("url") != null)
        {
            url = node.SelectSingleNode("url").InnerText;
        }
        // coordinates stays a single string. This class does not split it into X, Y and Z, so any
        // numeric use has to parse it from this text.
        if (node.SelectSingleNode("coordinates") != null)
        {
            coordinates = node.SelectSingleNode("coordinates").InnerText;
        }
        // starttime and endtime are kept as strings, not DateTime values. No date format is
        // checked and no order between the two is enforced here.
        if (node.SelectSingleNode("starttime") != null)
        {
            starttime = node.SelectSingleNode("starttime").InnerText;
        }
        if (node.SelectSingleNode("endtime") != null)
        {
            endtime = node.SelectSingleNode("endtime").InnerText;
        }
        // The three chapter text fields are copied verbatim; an element that is present but empty
        // gives an empty string.
        if (node.SelectSingleNode("chaptername") != null)
        {
            chaptername = node.SelectSingleNode("chaptername").InnerText;
        }
        if (node.SelectSingleNode("chapterdes") != null)
        {
            chapterdes = node.SelectSingleNode("chapterdes").InnerText;
        }
        if (node.SelectSingleNode("chaptertalk") != null)
        {
            chaptertalk = node.SelectSingleNode("chaptertalk").InnerText;
        }
    }

    public override string ToString()
    {
        // The argument array must stay aligned with the 57 placeholders {0} to {56}. Adding or
        // reordering a field on only one side mislabels values, and a placeholder index beyond the
        // end of the array throws FormatException.
        return string.Format("MissionScript:[,id={0},type={1},group={2},sgroup={3},stype={4},client={5},behavior={6},data1={7},data2={8},data3={9},data4={10},data5={11},data6={12},data7={13},premission={14},trigger={15},triggerdata={16},repeat={17},cycle={18},exp={19},gold={20},diamond={21},item1={22},num1={23},item2={24},num2={25},item3={26},num3={27},item4={28},num4={29},item5={30},num5={31},item6={32},num6={33},item7={34},num7={35},item8={36},num8={37},item9={38},num9={39},point={40},achpoint={41},corppoint={42},ptitle={43},mail={44},show={45},conceal={46},picturename={47},title={48},des={49},url={50},coordinates={51},starttime={52},endtime={53},chaptername={54},chapterdes={55},chaptertalk={56}]", new object[] { id, type, group, sgroup, stype, client, behavior, data1, data2, data3, data4, data5, data6, data7, premission, trigger, triggerdata, repeat, cycle, exp, gold, diamond, item1, num1, item2, num2, item3, num3, item4, num4, item5, num5, item6, num6, item7, num7, item8, num8, item9, num9, point, achpoint, corppoint, ptitle, mail, show, conceal, picturename, title, des, url, coordinates, starttime, endtime, chaptername, chapterdes, chaptertalk });
    }
}
