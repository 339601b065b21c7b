/*
 * Holds one accessory row read from an XML table. Parse copies each child element it finds under
 * the given node into the matching public field, and ToString prints every field on one bracketed
 * line. Until Parse runs after the empty constructor, every int is 0 and every string is null.
 * Each element is looked up by name and is optional, so a missing element leaves its field as it
 * was. Calling Parse twice on one instance can therefore mix values from two nodes.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Xml;

[System.Serializable]
public class AccessoriesScript : ScriptableBase
{
public int id;	//ID  4001
public string name;	//配件名称  Name001
public string picid;	//图片地址  4001
public string description;	//简单的描述信息  文本01
/// <summary>
/// Filled from the XML element named class, not classtype, and ToString prints it back as class=.
/// Renaming the field does not change which element is read.
/// </summary>
public int classtype;	//配件类型(0光2全2单3头)  2
public int subclass;	//配件细类(235配件射击270外观285皮肤)  2
public int quality;	//定位品质  1
public int value;	//属性加成型配件100外形类为1  100
public int price;	//默认挂载价格  0
/// <summary>
/// The sample 200000000 fits in an int, whose maximum is 2147483647. A table value above that makes
/// int.Parse throw OverflowException instead of storing a number.
/// </summary>
public int dollar;	//金钱价  200000000
public int diamonds;	//钻石价  0
public int weaponsoft;	//枪械分类（1主2副30刀4其他）  2
public int suitid;	//配件套装编号  0
public int cost;	//消耗型Cost（Cost）  0
public int range;	//配件视野属性  3000
public int fspeed;	//开火速度加成率  1000
public int faccuracy;	//枪口散射减少率  1000
public int sclipbnum;	//补充弹药数  0
public int fstability;	//后坐力减少率  1000
public int headDef;	//爆头防御  0
public int armor;	//防弹  0
public int bodyDef;	//易伤防御  0
public int boomDef;	//防爆伤害  0
public int addSpeed;	//移动速度加成率  500
public int addattributesNum;	//换弹速度加成率  1000
public int MinStep;	//最低淬火字母  0
public int MaxStep;	//最高淬火字母  0
public int compound;	//是继承属性  0
public int compoundMoney;	//银币数量  0

    public AccessoriesScript()
    {
    }

/// <summary>
/// Tests each element with SelectSingleNode, then selects it a second time to read InnerText.
/// Number fields go through int.Parse, which accepts surrounding whitespace and a sign but throws
/// FormatException on text such as an empty &lt;price&gt;&lt;/price&gt;. One bad cell therefore
/// stops the row partway, with earlier fields already set. Text fields take InnerText as is, so an
/// empty element gives an empty string while a missing one leaves null.
/// </summary>
public override void Parse(XmlNode node)
{
if (node.SelectSingleNode("id") !=null){
this.id = int.Parse(node.SelectSingleNode("id").InnerText);}
if (node.SelectSingleNode("name") !=null){
this.name = node.SelectSingleNode("name").InnerText;}
if (node.SelectSingleNode("picid") !=null){
this.picid = node.SelectSingleNode("picid").InnerText;}
if (node.SelectSingleNode("description") !=null){
this.description = node.SelectSingleNode("description").InnerText;}
if (node.SelectSingleNode("class") !=null){
this.classtype = int.Parse(node.SelectSingleNode("class").InnerText);}
if (node.SelectSingleNode("subclass") !=null){
this.subclass = int.Parse(node.SelectSingleNode("subclass").InnerText);}
if (node.SelectSingleNode("quality") !=null){
this.quality = int.Parse(node.SelectSingleNode("quality").InnerText);}
if (node.SelectSingleNode("value") !=null){
this.value = int.Parse(node.SelectSingleNode("value").InnerText);}
if (node.SelectSingleNode("price") !=null){
this.price = int.Parse(node.SelectSingleNode("price").InnerText);}
if (node.SelectSingleNode("dollar") !=null){
this.dollar = int.Parse(node.SelectSingleNode("dollar").InnerText);}
if (node.SelectSingleNode("diamonds") !=null){
this.diamonds = int.Parse(node.SelectSingleNode("diamonds").InnerText);}
if (node.SelectSingleNode("weaponsoft") !=null){
this.weaponsoft = int.Parse(node.SelectSingleNode("weaponsoft").InnerText);}
if (node.SelectSingleNode("suitid") !=null){
this.suitid = int.Parse(node.SelectSingleNode("suitid").InnerText);}
if (node.SelectSingleNode("cost") !=null){
this.cost = int.Parse(node.SelectSingleNode("cost").InnerText);}
if (node.SelectSingleNode("range") !=null){
this.range = int.Parse(node.SelectSingleNode("range").InnerText);}
if (node.SelectSingleNode("fspeed") !=null){
this.fspeed = int.Parse(node.SelectSingleNode("fspeed").InnerText);}
if (node.SelectSingleNode("faccuracy") !=null){
this.faccuracy = int.Parse(node.SelectSingleNode("faccuracy").InnerText);}
if (node.SelectSingleNode("sclipbnum") !=null){
this.sclipbnum = int.Parse(node.SelectSingleNode("sclipbnum").InnerText);}
if (node.SelectSingleNode("fstability") !=null){
this.fstability = int.Parse(node.SelectSingleNode("fstability").InnerText);}
if (node.SelectSingleNode("headDef") !=null){
this.headDef = int.Parse(node.SelectSingleNode("headDef").InnerText);}
if (node.SelectSingleNode("armor") !=null){
this.armor = int.Parse(node.SelectSingleNode("armor").InnerText);}
if (node.SelectSingleNode("bodyDef") !=null){
this.bodyDef = int.Parse(node.SelectSingleNode("bodyDef").InnerText);}
if (node.SelectSingleNode("boomDef") !=null){
this.boomDef = int.Parse(node.SelectSingleNode("boomDef").InnerText);}
if (node.SelectSingleNode("addSpeed") !=null){
this.addSpeed = int.Parse(node.SelectSingleNode("addSpeed").InnerText);}
if (node.SelectSingleNode("addattributesNum") !=null){
this.addattributesNum = int.Parse(node.SelectSingleNode("addattributesNum").InnerText);}
if (node.SelectSingleNode("MinStep") !=null){
this.MinStep = int.Parse(node.SelectSingleNode("MinStep").InnerText);}
if (node.SelectSingleNode("MaxStep") !=null){
this.MaxStep = int.Parse(node.SelectSingleNode("MaxStep").InnerText);}
if (node.SelectSingleNode("compound") !=null){
this.compound = int.Parse(node.SelectSingleNode("compound").InnerText);}
if (node.SelectSingleNode("compoundMoney") !=null){
this.compoundMoney = int.Parse(node.SelectSingleNode("compoundMoney").InnerText);}
}
    /// <summary>
    /// Placeholders {0} to {28} must stay in step with the argument list, so a new field needs both
    /// a placeholder and an argument at the same position. Null strings print as nothing, so a row
    /// with no name element shows name=,.
    /// </summary>
    public override string ToString()
    {
        return string.Format("AccessoriesScript:[," +
"id={0}," +
"name={1}," +
"picid={2}," +
"description={3}," +
"class={4}," +
"subclass={5}," +
"quality={6}," +
"value={7}," +
"price={8}," +
"dollar={9}," +
"diamonds={10}," +
"weaponsoft={11}," +
"suitid={12}," +
"cost={13}," +
"range={14}," +
"fspeed={15}," +
"faccuracy={16}," +
"sclipbnum={17}," +
"fstability={18}," +
"headDef={19}," +
"armor={20}," +
"bodyDef={21}," +
"boomDef={22}," +
"addSpeed={23}," +
"addattributesNum={24}," +
"MinStep={25}," +
"MaxStep={26}," +
"compound={27}," +
"compoundMoney={28}]"
                 ,id ,name ,picid ,description ,classtype ,subclass ,quality ,value ,price ,dollar ,diamonds ,weaponsoft ,suitid ,cost ,range ,fspeed ,faccuracy ,sclipbnum ,fstability ,headDef ,armor ,bodyDef ,boomDef ,addSpeed ,addattributesNum ,MinStep ,MaxStep ,compound ,compoundMoney );
    }
}
