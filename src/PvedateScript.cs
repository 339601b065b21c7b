/*
 * Holds one PVE stage record parsed from XML. It has identifying text (sectionname, name, des and
 * map), integer time, level and clearance values, three groups of behavior, date, startreward,
 * rewarddate and behaviordes fields, and a final reward. Parse reads every element by name and
 * converts the numeric ones with int.Parse; ToString formats all twenty-nine fields.
 */
using UnityEngine;
using System;

[Serializable]
public class PvedateScript : ScriptableBase
{
	public int id;
	public string sectionname;
	public string name;
	public string des;
	public string map;
	public int time;
	public int level;
	public int clearance;
	/// <summary>
	/// date1 and date2 stand apart from the groups, placed after clearance and before behavior1.
	/// </summary>
	public int date1;
	public int date2;
	/// <summary>
	/// Group n pairs behaviorn with dates 2n+1 and 2n+2, followed by startrewardn, rewarddaten and
	/// behaviordesn. For example, group 2 is behavior2 with date5 and date6, and group 3 is
	/// behavior3 with date7 and date8.
	/// </summary>
	public int behavior1;
	public int date3;
	public int date4;
	public int startreward1;
	public int rewarddate1;
	public string behaviordes1;
	public int behavior2;
	public int date5;
	public int date6;
	public int startreward2;
	public int rewarddate2;
	public string behaviordes2;
	public int behavior3;
	public int date7;
	public int date8;
	public int startreward3;
	public int rewarddate3;
	public string behaviordes3;
	public int reward;

	
	public PvedateScript()
	{
	}
	
	/// <summary>
	/// Parse reads the elements in field order. Because each element is optional, an absent
	/// behavior2 block leaves those fields at their previous values (0 for a new instance), and the
	/// other groups are still read.
	/// </summary>
	public override void Parse (System.Xml.XmlNode node) {
		if(node.SelectSingleNode("id") != null)
			id = int.Parse(node.SelectSingleNode("id").InnerText);
		if(node.SelectSingleNode("sectionname") != null)
			sectionname = node.SelectSingleNode("sectionname").InnerText;
		if(node.SelectSingleNode("name") != null)
			name = node.SelectSingleNode("name").InnerText;
		if(node.SelectSingleNode("des") != null)
			des = node.SelectSingleNode("des").InnerText;
		if(node.SelectSingleNode("map") != null)
			map = node.SelectSingleNode("map").InnerText;
		if(node.SelectSingleNode("time") != null)
			time = int.Parse(node.SelectSingleNode("time").InnerText);
		if(node.SelectSingleNode("level") != null)
			level = int.Parse(node.SelectSingleNode("level").InnerText);
		if(node.SelectSingleNode("clearance") != null)
			clearance = int.Parse(node.SelectSingleNode("clearance").InnerText);
		if(node.SelectSingleNode("date1") != null)
			date1 = int.Parse(node.SelectSingleNode("date1").InnerText);
		if(node.SelectSingleNode("date2") != null)
			date2 = int.Parse(node.SelectSingleNode("date2").InnerText);
		if(node.SelectSingleNode("behavior1") != null)
			behavior1 = int.Parse(node.SelectSingleNode("behavior1").InnerText);
		if(node.SelectSingleNode("date3") != null)
			date3 = int.Parse(node.SelectSingleNode("date3").InnerText);
		if(node.SelectSingleNode("date4") != null)
			date4 = int.Parse(node.SelectSingleNode("date4").InnerText);
		if(node.SelectSingleNode("startreward1") != null)
			startreward1 = int.Parse(node.SelectSingleNode("startreward1").InnerText);
		if(node.SelectSingleNode("rewarddate1") != null)
			rewarddate1 = int.Parse(node.SelectSingleNode("rewarddate1").InnerText);
		// The behaviordes fields are stored as raw strings, while the rest of their group must
		// hold valid integers.
		if(node.SelectSingleNode("behaviordes1") != null)
			behaviordes1 = node.SelectSingleNode("behaviordes1").InnerText;
		if(node.SelectSingleNode("behavior2") != null)
			behavior2 = int.Parse(node.SelectSingleNode("behavior2").InnerText);
		if(node.SelectSingleNode("date5") != null)
			date5 = int.Parse(node.SelectSingleNode("date5").InnerText);
		if(node.SelectSingleNode("date6") != null)
			date6 = int.Parse(node.SelectSingleNode("date6").InnerText);
		if(node.SelectSingleNode("startreward2") != null)
			startreward2 = int.Parse(node.SelectSingleNode("startreward2").InnerText);
		if(node.SelectSingleNode("rewarddate2") != null)
			rewarddate2 = int.Parse(node.SelectSingleNode("rewarddate2").InnerText);
		if(node.SelectSingleNode("behaviordes2") != null)
			behaviordes2 = node.SelectSingleNode("behaviordes2").InnerText;
		if(node.SelectSingleNode("behavior3") != null)
			behavior3 = int.Parse(node.SelectSingleNode("behavior3").InnerText);
		if(node.SelectSingleNode("date7") != null)
			date7 = int.Parse(node.SelectSingleNode("date7").InnerText);
		if(node.SelectSingleNode("date8") != null)
			date8 = int.Parse(node.SelectSingleNode("date8").InnerText);
		if(node.SelectSingleNode("startreward3") != null)
			startreward3 = int.Parse(node.SelectSingleNode("startreward3").InnerText);
		if(node.SelectSingleNode("rewarddate3") != null)
			rewarddate3 = int.Parse(node.SelectSingleNode("rewarddate3").InnerText);
		if(node.SelectSingleNode("behaviordes3") != null)
			behaviordes3 = node.SelectSingleNode("behaviordes3").InnerText;
		if(node.SelectSingleNode("reward") != null)
			reward = int.Parse(node.SelectSingleNode("reward").InnerText);
	}
	
	public override string ToString() {
		// A new field needs its placeholder index and its argument position inserted together. An
		// index beyond the argument count raises FormatException, and a shifted position shows the
		// wrong values.
		return string.Format("PvedateScript:[,id={0},sectionname={1},name={2},des={3},map={4},time={5},level={6},clearance={7},date1={8},date2={9},behavior1={10},date3={11},date4={12},startreward1={13},rewarddate1={14},behaviordes1={15},behavior2={16},date5={17},date6={18},startreward2={19},rewarddate2={20},behaviordes2={21},behavior3={22},date7={23},date8={24},startreward3={25},rewarddate3={26},behaviordes3={27},reward={28}]",id,sectionname,name,des,map,time,level,clearance,date1,date2,behavior1,date3,date4,startreward1,rewarddate1,behaviordes1,behavior2,date5,date6,startreward2,rewarddate2,behaviordes2,behavior3,date7,date8,startreward3,rewarddate3,behaviordes3,reward);
	}
}
