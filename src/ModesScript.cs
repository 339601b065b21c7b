/*
 * Holds one game mode row from an XML config node. Parse reads 34 child elements into fields:
 * int.Parse for numbers, ParseToIntArr for the modeMap and maplable lists, and raw InnerText for
 * text. ToString prints the same 34 values. SucceedsCount is the only field with an initializer,
 * so it starts as the string "0" and changes only when the node carries that element. Absent
 * elements leave fields as they were, and nothing checks ranges or links between fields.
 */
using System;
using System.Xml;

/// <summary>
/// Has public fields only. The SucceedsCount initializer runs when the constructor runs, before any
/// Parse call.
/// </summary>
[Serializable]
public class ModesScript : ScriptableBase
{
    /// <summary>
    /// 模式形态的ID
    /// </summary>
    public int id;

    /// <summary>
    /// 模式介绍资源名称
    /// </summary>
    public string modeMsg;

    /// <summary>
    /// 模式Title资源名称
    /// </summary>
    public string modeStr;

    /// <summary>
    /// 模式包含类型 0:表示该模式可以在所有类型的地图中运行 1：城市 2：峡谷 3：废墟
    /// </summary>
    public int[] modeMap;

    /// <summary>
    /// 人数
    /// </summary>
    public int maxpeople;

    /// <summary>
    /// 模型选择界面显示图片资源名称
    /// </summary>
    public string modeSpriteName;

    /// <summary>
    /// 匹配类型
    ///1匹配PK，不显示积分；
    ///2匹配PK，显示积分；
    ///3匹配1V1，不显示积分；
    ///4匹配1V1，显示积分；
    ///5没有匹配，不显示积分，普通模式；
    /// </summary>
    public int modetype;

    /// <summary>
    /// 武器数量
    /// </summary>
    public int weapons;

    /// <summary>
    /// 投掷物数量
    /// </summary>
    public int throws;

    /// <summary>
    /// 类型
    /// </summary>
    public int condition;

    /// <summary>
    /// 胜利目标参数
    /// </summary>
    public int parameter;

    /// <summary>
    /// 限制时间 单位：s
    /// </summary>
    public int limitTime;

    /// <summary>
    /// 时标准时间 单位：s
    /// </summary>
    public int standardTime;

    /// <summary>
    /// 胜利减少时间 单位：s
    /// </summary>
    public int winExp;

    /// <summary>
    /// 失败减少时间 单位：s
    /// </summary>
    public int loseExp;

    /// <summary>
    /// 基础金币
    /// </summary>
    public int baseGold;

    /// <summary>
    /// 击杀的金币
    /// </summary>
    public int killGold;

    /// <summary>
    /// 胜利奖励公司点数
    /// </summary>
    public int winhonor;

    /// <summary>
    /// 失败奖励公司点数
    /// </summary>
    public int losehonor;

    /// <summary>
    /// 击杀武器耐久度减少倍数百分比
    /// </summary>
    public int killDurable;

    /// <summary>
    /// 死亡武器耐久度减少倍数百分比
    /// </summary>
    public int deathDurable;

    /// <summary>
    /// 1/0 是否为可开放模式，用来手动屏蔽还没开发完毕的模式
    /// </summary>
    public int open;

    /// <summary>
    /// 如果是死亡竞赛类型,那么该值代表回合满足模式时需要的回合数 0:为不关心内容 1：类型转换时需要多少回合数才判断模式胜利或失败
    /// </summary>
    public int round;

    /// <summary>
    /// 预留 默认选择的模式ID
    /// </summary>
    public int defaultSelectModel;

    /// <summary>
    /// 开放时间
    /// </summary>
    public string opentime;

    /// <summary>
    /// 适配的地图标签
    /// </summary>
    public int[] maplable;

    /// <summary>
    /// 飞机次数
    /// </summary>
    public int uav;

    /// <summary>
    /// 公司点expPvPWin
    /// </summary>
    public int pvprewardid1;

    /// <summary>
    /// 公司点expPvPLost
    /// </summary>
    public int pvprewardid2;

    /// <summary>
    /// 是否开启复仇反击模式
    /// </summary>
    public int revenge;

    /// <summary>
    /// 0-2    0为混战 1为1V1 2为2V2
    /// </summary>
    public int sides;

    /// <summary>
    /// 0为标准区 1为推荐区
    /// </summary>
    public int guntype;

    /// <summary>
    /// 最大生命值：玩家默认为100 BOSS>=1000
    /// </summary>
    public int maxHp;

    /// <summary>
    /// 记录最近30场的成功率
    /// </summary>
    public string SucceedsCount = "0";

    /// <summary>
    /// Construction sets SucceedsCount to "0" and everything else to 0 or null; Parse then
    /// overwrites only the fields whose elements exist.
    /// </summary>
    public ModesScript()
    {
    }

    /// <summary>
    /// Parse has no error handling. A non-numeric value in any int column throws and leaves every
    /// later column, including SucceedsCount, as it was.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        if (node.SelectSingleNode("id") != null)
        {
            id = int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if (node.SelectSingleNode("modeMsg") != null)
        {
            modeMsg = node.SelectSingleNode("modeMsg").InnerText;
        }
        if (node.SelectSingleNode("modeStr") != null)
        {
            modeStr = node.SelectSingleNode("modeStr").InnerText;
        }
        // modeMap is one of two array columns. Its element text is handed to ParseToIntArr, and
        // the returned array replaces any earlier one.
        if (node.SelectSingleNode("modeMap") != null)
        {
            modeMap = ParseToIntArr(node.SelectSingleNode("modeMap").InnerText);
        }
        if (node.SelectSingleNode("maxpeople") != null)
        {
            maxpeople = int.Parse(node.SelectSingleNode("maxpeople").InnerText);
        }
        if (node.SelectSingleNode("modeSpriteName") != null)
        {
            modeSpriteName = node.SelectSingleNode("modeSpriteName").InnerText;
        }
        // modetype is stored as the raw integer. The code set in its field comment is not
        // enforced, so any integer is accepted.
        if (node.SelectSingleNode("modetype") != null)
        {
            modetype = int.Parse(node.SelectSingleNode("modetype").InnerText);
        }
        if (node.SelectSingleNode("weapons") != null)
        {
            weapons = int.Parse(node.SelectSingleNode("weapons").InnerText);
        }
        // The element is named throw, which is a C# keyword, so the field is throws; ToString
        // prints it under the label throw to match the XML.
        if (node.SelectSingleNode("throw") != null)
        {
            throws = int.Parse(node.SelectSingleNode("throw").InnerText);
        }
        if (node.SelectSingleNode("condition") != null)
        {
            condition = int.Parse(node.SelectSingleNode("condition").InnerText);
        }
        if (node.SelectSingleNode("parameter") != null)
        {
            parameter = int.Parse(node.SelectSingleNode("parameter").InnerText);
        }
        // limitTime, standardTime, winExp and loseExp are all read as whole numbers, so a
        // fractional value such as 90.5 makes int.Parse throw.
        if (node.SelectSingleNode("limitTime") != null)
        {
            limitTime = int.Parse(node.SelectSingleNode("limitTime").InnerText);
        }
        if (node.SelectSingleNode("standardTime") != null)
        {
            standardTime = int.Parse(node.SelectSingleNode("standardTime").InnerText);
        }
        if (node.SelectSingleNode("winExp") != null)
        {
            winExp = int.Parse(node.SelectSingleNode("winExp").InnerText);
        }
        if (node.SelectSingleNode("loseExp") != null)
        {
            loseExp = int.Parse(node.SelectSingleNode("loseExp").InnerText);
        }
        if (node.SelectSingleNode("baseGold") != null)
        {
            baseGold = int.Parse(node.SelectSingleNode("baseGold").InnerText);
        }
        if (node.SelectSingleNode("killGold") != null)
        {
            killGold = int.Parse(node.SelectSingleNode("killGold").InnerText);
        }
        if (node.SelectSingleNode("winhonor") != null)
        {
            winhonor = int.Parse(node.SelectSingleNode("winhonor").InnerText);
        }
        if (node.SelectSingleNode("losehonor") != null)
        {
            losehonor = int.Parse(node.SelectSingleNode("losehonor").InnerText);
        }
        // killDurable and deathDurable are read as whole numbers with no clamp, so values above
        // 100 or below 0 pass through unchanged.
        if (node.SelectSingleNode("killDurable") != null)
        {
            killDurable = int.Parse(node.SelectSingleNode("killDurable").InnerText);
        }
        if (node.SelectSingleNode("deathDurable") != null)
        {
            deathDurable = int.Parse(node.SelectSingleNode("deathDurable").InnerText);
        }
        // open is read like any other integer. This class only stores it and does not hide or skip
        // a mode whose value is 0.
        if (node.SelectSingleNode("open") != null)
        {
            open = int.Parse(node.SelectSingleNode("open").InnerText);
        }
        if (node.SelectSingleNode("round") != null)
        {
            round = int.Parse(node.SelectSingleNode("round").InnerText);
        }
        if (node.SelectSingleNode("defaultSelectModel") != null)
        {
            defaultSelectModel = int.Parse(node.SelectSingleNode("defaultSelectModel").InnerText);
        }
        // opentime is text, not a parsed date, and its format is not checked here.
        if (node.SelectSingleNode("opentime") != null)
        {
            opentime = node.SelectSingleNode("opentime").InnerText;
        }
        // maplable is the second array column. It is parsed the same way as modeMap, independently
        // of it.
        if (node.SelectSingleNode("maplable") != null)
        {
            maplable = ParseToIntArr(node.SelectSingleNode("maplable").InnerText);
        }
        if (node.SelectSingleNode("uav") != null)
        {
            uav = int.Parse(node.SelectSingleNode("uav").InnerText);
        }
        // pvprewardid1 and pvprewardid2 are read as separate numbers; nothing links them to
        // winhonor or losehonor.
        if (node.SelectSingleNode("pvprewardid1") != null)
        {
            pvprewardid1 = int.Parse(node.SelectSingleNode("pvprewardid1").InnerText);
        }
        if (node.SelectSingleNode("pvprewardid2") != null)
        {
            pvprewardid2 = int.Parse(node.SelectSingleNode("pvprewardid2").InnerText);
        }
        if (node.SelectSingleNode("revenge") != null)
        {
            revenge = int.Parse(node.SelectSingleNode("revenge").InnerText);
        }
        // sides is a plain integer. The 0 to 2 range in its field comment is not checked, so a
        // value of 3 would be stored.
        if (node.SelectSingleNode("sides") != null)
        {
            sides = int.Parse(node.SelectSingleNode("sides").InnerText);
        }
        if (node.SelectSingleNode("guntype") != null)
        {
            guntype = int.Parse(node.SelectSingleNode("guntype").InnerText);
        }
        // maxHp is read as it stands; no minimum is applied, so 0 or a negative value is stored
        // unchanged.
        if (node.SelectSingleNode("maxHp") != null)
        {
            maxHp = int.Parse(node.SelectSingleNode("maxHp").InnerText);
        }
        // SucceedsCount is text, not a number. Whatever the element holds replaces the "0"
        // default, including an empty string for an empty element.
        if (node.SelectSingleNode("SucceedsCount") != null)
        {
            SucceedsCount = node.SelectSingleNode("SucceedsCount").InnerText;
        }
    }

    public override string ToString()
    {
        // modeMap and maplable are int arrays, so string.Format prints their type name,
        // System.Int32[], rather than their elements. Null text fields print as empty.
        return string.Format("ModesScript:[,id={0},modeMsg={1},modeStr={2},modeMap={3},maxpeople={4},modeSpriteName={5},modetype={6},weapons={7},throw={8},condition={9},parameter={10},limitTime={11},standardTime={12},winExp={13},loseExp={14},baseGold={15},killGold={16},winhonor={17},losehonor={18},killDurable={19},deathDurable={20},open={21},round={22},defaultSelectModel={23},opentime={24},maplable={25},uav={26},pvprewardid1={27},pvprewardid2={28},revenge={29},sides={30},guntype={31},maxHp={32},SucceedsCount={33}]", new object[] { id, modeMsg, modeStr, modeMap, maxpeople, modeSpriteName, modetype, weapons, throws, condition, parameter, limitTime, standardTime, winExp, loseExp, baseGold, killGold, winhonor, losehonor, killDurable, deathDurable, open, round, defaultSelectModel, opentime, maplable, uav, pvprewardid1, pvprewardid2, revenge, sides, guntype, maxHp, SucceedsCount });
    }
}
