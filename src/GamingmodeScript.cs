/*
 * Holds one record of texts, integers, an integer list and ten numbered groups of game, gamekill
 * and gamepurchase values, all read from XML. Parse walks the child elements in a fixed order. It
 * converts each present element with int.Parse, or with ParseToIntArr for the doubles list, keeps
 * name, des and rule as text, and leaves fields whose element is absent untouched. ToString prints
 * every field in that same order. Parse never checks one field against another, so values reach
 * callers exactly as written in the data.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GamingmodeScript:ScriptableBase
{
	public int id;
	public string name;
	public string des;
	public string rule;
	public int type;
	public int teamtype;
	public int teamnum;
	public int teampeople;
	public int minpeoplenum;
	public int maxpeoplenum;
	public int modesid;
	public int level;
	public int dan;
	public int pmlevel;
	public int cost;
	public int service;
	public int item;
	public int num;
	public int channel;
	public int channelno;
	public int Buyinitial;
	public int initial;
	public int more;
	public int gamenum;
	/// <summary>
	/// Filled from the element named double, not doubles; stays null when that element is absent.
	/// </summary>
	public int[] doubles;
	/// <summary>
	/// Ten groups of three ints follow, numbered 1 to 10, each read from the element of the same
	/// name.
	/// </summary>
	public int game1;
	public int gamekill1;
	public int gamepurchase1;
	public int game2;
	public int gamekill2;
	public int gamepurchase2;
	public int game3;
	public int gamekill3;
	public int gamepurchase3;
	public int game4;
	public int gamekill4;
	public int gamepurchase4;
	public int game5;
	public int gamekill5;
	public int gamepurchase5;
	public int game6;
	public int gamekill6;
	public int gamepurchase6;
	public int game7;
	public int gamekill7;
	public int gamepurchase7;
	public int game8;
	public int gamekill8;
	public int gamepurchase8;
	public int game9;
	public int gamekill9;
	public int gamepurchase9;
	public int game10;
	public int gamekill10;
	public int gamepurchase10;

	/// <summary>
	/// Each lookup reads a different element, so the order of the lookups has no effect on the
	/// result. If an element name repeats, only its first occurrence is used. A parse exception
	/// partway through leaves earlier fields already set and later ones unchanged.
	/// </summary>
	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        // Strings keep InnerText as is, whitespace and nested text included; an absent element
        // leaves the field null on a new instance.
        if(node.SelectSingleNode("name")!=null)
        {
            name=node.SelectSingleNode("name").InnerText;
        }
        if(node.SelectSingleNode("des")!=null)
        {
            des=node.SelectSingleNode("des").InnerText;
        }
        if(node.SelectSingleNode("rule")!=null)
        {
            rule=node.SelectSingleNode("rule").InnerText;
        }
        // Every integer field here goes through int.Parse, so an element whose text is empty
        // throws FormatException rather than giving zero.
        if(node.SelectSingleNode("type")!=null)
        {
            type=int.Parse(node.SelectSingleNode("type").InnerText);
        }
        if(node.SelectSingleNode("teamtype")!=null)
        {
            teamtype=int.Parse(node.SelectSingleNode("teamtype").InnerText);
        }
        if(node.SelectSingleNode("teamnum")!=null)
        {
            teamnum=int.Parse(node.SelectSingleNode("teamnum").InnerText);
        }
        if(node.SelectSingleNode("teampeople")!=null)
        {
            teampeople=int.Parse(node.SelectSingleNode("teampeople").InnerText);
        }
        // Both bounds are stored as given; Parse does not compare them, so a minimum above the
        // maximum passes through unchanged.
        if(node.SelectSingleNode("minpeoplenum")!=null)
        {
            minpeoplenum=int.Parse(node.SelectSingleNode("minpeoplenum").InnerText);
        }
        if(node.SelectSingleNode("maxpeoplenum")!=null)
        {
            maxpeoplenum=int.Parse(node.SelectSingleNode("maxpeoplenum").InnerText);
        }
        if(node.SelectSingleNode("modesid")!=null)
        {
            modesid=int.Parse(node.SelectSingleNode("modesid").InnerText);
        }
        if(node.SelectSingleNode("level")!=null)
        {
            level=int.Parse(node.SelectSingleNode("level").InnerText);
        }
        if(node.SelectSingleNode("dan")!=null)
        {
            dan=int.Parse(node.SelectSingleNode("dan").InnerText);
        }
        if(node.SelectSingleNode("pmlevel")!=null)
        {
            pmlevel=int.Parse(node.SelectSingleNode("pmlevel").InnerText);
        }
        if(node.SelectSingleNode("cost")!=null)
        {
            cost=int.Parse(node.SelectSingleNode("cost").InnerText);
        }
        if(node.SelectSingleNode("service")!=null)
        {
            service=int.Parse(node.SelectSingleNode("service").InnerText);
        }
        if(node.SelectSingleNode("item")!=null)
        {
            item=int.Parse(node.SelectSingleNode("item").InnerText);
        }
        if(node.SelectSingleNode("num")!=null)
        {
            num=int.Parse(node.SelectSingleNode("num").InnerText);
        }
        if(node.SelectSingleNode("channel")!=null)
        {
            channel=int.Parse(node.SelectSingleNode("channel").InnerText);
        }
        if(node.SelectSingleNode("channelno")!=null)
        {
            channelno=int.Parse(node.SelectSingleNode("channelno").InnerText);
        }
        // SelectSingleNode matches names case-sensitively, so the XML must spell Buyinitial with a
        // capital B to reach this field rather than being skipped.
        if(node.SelectSingleNode("Buyinitial")!=null)
        {
            Buyinitial=int.Parse(node.SelectSingleNode("Buyinitial").InnerText);
        }
        if(node.SelectSingleNode("initial")!=null)
        {
            initial=int.Parse(node.SelectSingleNode("initial").InnerText);
        }
        if(node.SelectSingleNode("more")!=null)
        {
            more=int.Parse(node.SelectSingleNode("more").InnerText);
        }
        // gamenum is stored as a plain number; it does not limit which of the ten numbered groups
        // below are read.
        if(node.SelectSingleNode("gamenum")!=null)
        {
            gamenum=int.Parse(node.SelectSingleNode("gamenum").InnerText);
        }
        // The XML element is named double, a C# keyword, so the field is called doubles, and
        // ToString labels it double again. Renaming either side breaks the link.
        if(node.SelectSingleNode("double")!=null)
        {
            doubles=ParseToIntArr(node.SelectSingleNode("double").InnerText);
        }
        // Each member of a group is looked up on its own. An absent member stays zero on a new
        // instance while its partners can still be set: game3 present with gamekill3 absent gives
        // game3 its value and gamekill3 zero.
        if(node.SelectSingleNode("game1")!=null)
        {
            game1=int.Parse(node.SelectSingleNode("game1").InnerText);
        }
        if(node.SelectSingleNode("gamekill1")!=null)
        {
            gamekill1=int.Parse(node.SelectSingleNode("gamekill1").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase1")!=null)
        {
            gamepurchase1=int.Parse(node.SelectSingleNode("gamepurchase1").InnerText);
        }
        if(node.SelectSingleNode("game2")!=null)
        {
            game2=int.Parse(node.SelectSingleNode("game2").InnerText);
        }
        if(node.SelectSingleNode("gamekill2")!=null)
        {
            gamekill2=int.Parse(node.SelectSingleNode("gamekill2").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase2")!=null)
        {
            gamepurchase2=int.Parse(node.SelectSingleNode("gamepurchase2").InnerText);
        }
        if(node.SelectSingleNode("game3")!=null)
        {
            game3=int.Parse(node.SelectSingleNode("game3").InnerText);
        }
        if(node.SelectSingleNode("gamekill3")!=null)
        {
            gamekill3=int.Parse(node.SelectSingleNode("gamekill3").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase3")!=null)
        {
            gamepurchase3=int.Parse(node.SelectSingleNode("gamepurchase3").InnerText);
        }
        if(node.SelectSingleNode("game4")!=null)
        {
            game4=int.Parse(node.SelectSingleNode("game4").InnerText);
        }
        if(node.SelectSingleNode("gamekill4")!=null)
        {
            gamekill4=int.Parse(node.SelectSingleNode("gamekill4").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase4")!=null)
        {
            gamepurchase4=int.Parse(node.SelectSingleNode("gamepurchase4").InnerText);
        }
        if(node.SelectSingleNode("game5")!=null)
        {
            game5=int.Parse(node.SelectSingleNode("game5").InnerText);
        }
        if(node.SelectSingleNode("gamekill5")!=null)
        {
            gamekill5=int.Parse(node.SelectSingleNode("gamekill5").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase5")!=null)
        {
            gamepurchase5=int.Parse(node.SelectSingleNode("gamepurchase5").InnerText);
        }
        if(node.SelectSingleNode("game6")!=null)
        {
            game6=int.Parse(node.SelectSingleNode("game6").InnerText);
        }
        if(node.SelectSingleNode("gamekill6")!=null)
        {
            gamekill6=int.Parse(node.SelectSingleNode("gamekill6").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase6")!=null)
        {
            gamepurchase6=int.Parse(node.SelectSingleNode("gamepurchase6").InnerText);
        }
        if(node.SelectSingleNode("game7")!=null)
        {
            game7=int.Parse(node.SelectSingleNode("game7").InnerText);
        }
        if(node.SelectSingleNode("gamekill7")!=null)
        {
            gamekill7=int.Parse(node.SelectSingleNode("gamekill7").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase7")!=null)
        {
            gamepurchase7=int.Parse(node.SelectSingleNode("gamepurchase7").InnerText);
        }
        if(node.SelectSingleNode("game8")!=null)
        {
            game8=int.Parse(node.SelectSingleNode("game8").InnerText);
        }
        if(node.SelectSingleNode("gamekill8")!=null)
        {
            gamekill8=int.Parse(node.SelectSingleNode("gamekill8").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase8")!=null)
        {
            gamepurchase8=int.Parse(node.SelectSingleNode("gamepurchase8").InnerText);
        }
        if(node.SelectSingleNode("game9")!=null)
        {
            game9=int.Parse(node.SelectSingleNode("game9").InnerText);
        }
        if(node.SelectSingleNode("gamekill9")!=null)
        {
            gamekill9=int.Parse(node.SelectSingleNode("gamekill9").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase9")!=null)
        {
            gamepurchase9=int.Parse(node.SelectSingleNode("gamepurchase9").InnerText);
        }
        // game10 ends the sequence; an eleventh group in the XML is ignored because no field or
        // lookup exists for it.
        if(node.SelectSingleNode("game10")!=null)
        {
            game10=int.Parse(node.SelectSingleNode("game10").InnerText);
        }
        if(node.SelectSingleNode("gamekill10")!=null)
        {
            gamekill10=int.Parse(node.SelectSingleNode("gamekill10").InnerText);
        }
        if(node.SelectSingleNode("gamepurchase10")!=null)
        {
            // After this lookup Parse returns with no final step over the values it read.
            gamepurchase10=int.Parse(node.SelectSingleNode("gamepurchase10").InnerText);
        }
	}

	/// <summary>
	/// The format string uses placeholders {0} through {54} for the 55 arguments that follow, so
	/// adding or removing a field means changing both in step. An index past the argument count
	/// makes string.Format throw FormatException. doubles prints as its array type name.
	/// </summary>
	override public string ToString() {
        return string.Format("GamingmodeScript:[,id={0},name={1},des={2},rule={3},type={4},teamtype={5},teamnum={6},teampeople={7},minpeoplenum={8},maxpeoplenum={9},modesid={10},level={11},dan={12},pmlevel={13},cost={14},service={15},item={16},num={17},channel={18},channelno={19},Buyinitial={20},initial={21},more={22},gamenum={23},double={24},game1={25},gamekill1={26},gamepurchase1={27},game2={28},gamekill2={29},gamepurchase2={30},game3={31},gamekill3={32},gamepurchase3={33},game4={34},gamekill4={35},gamepurchase4={36},game5={37},gamekill5={38},gamepurchase5={39},game6={40},gamekill6={41},gamepurchase6={42},game7={43},gamekill7={44},gamepurchase7={45},game8={46},gamekill8={47},gamepurchase8={48},game9={49},gamekill9={50},gamepurchase9={51},game10={52},gamekill10={53},gamepurchase10={54}]",id,name,des,rule,type,teamtype,teamnum,teampeople,minpeoplenum,maxpeoplenum,modesid,level,dan,pmlevel,cost,service,item,num,channel,channelno,Buyinitial,initial,more,gamenum,doubles,game1,gamekill1,gamepurchase1,game2,gamekill2,gamepurchase2,game3,gamekill3,gamepurchase3,game4,gamekill4,gamepurchase4,game5,gamekill5,gamepurchase5,game6,gamekill6,gamepurchase6,game7,gamekill7,gamepurchase7,game8,gamekill8,gamepurchase8,game9,gamekill9,gamepurchase9,game10,gamekill10,gamepurchase10);
	}

}
