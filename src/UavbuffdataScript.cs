/*
 * Loads one buff record from XML. Most fields are integers parsed with int.Parse, three list
 * fields are converted by ParseToIntArr, and name, icon and des are kept as raw text. Parse checks
 * each element in declaration order and overwrites only the fields whose elements exist, so a
 * missing element leaves 0, null or an earlier value. ToString lists all twenty-one fields in the
 * same order.
 */
using System;
using System.Xml;
using UnityEngine;

[Serializable]
public class UavbuffdataScript : ScriptableBase
{
	public int id;

	public string name;

	public int type;

	/// <summary>
	/// Unlike SuitScript's array of the same name, this is a single integer read with int.Parse, so
	/// text holding several values would throw here.
	/// </summary>
	public int itemparameterid;

	public int rangeType;

	public int rangeDistance;

	public int duration;

	public int triggertype;

	public int triggerInterval;

	public int buffTarget;

	/// <summary>
	/// buffFx and buffFXf are separate elements whose names differ in their last letters. XPath
	/// lookup is case-sensitive, so each must be spelled exactly as here.
	/// </summary>
	public int[] buffFx;

	public int[] buffFXf;

	public int buffValType;

	public int buffValue;

	/// <summary>
	/// Null when the additionBuf element is absent; otherwise it holds whatever ParseToIntArr
	/// returns for that text.
	/// </summary>
	public int[] additionBuf;

	public int specialValue;

	public int offset;

	public int offdamagetype;

	public int offdamageval;

	public string icon;

	public string des;

    public UavbuffdataScript()
	{
	}

	/// <summary>
	/// Reading stops at the first bad integer. A malformed duration, for instance, leaves
	/// triggertype through des unread, while id through rangeDistance are already set.
	/// </summary>
	public override void Parse(XmlNode node)
	{
		if (node.SelectSingleNode("id") != null)
		{
			this.id = int.Parse(node.SelectSingleNode("id").InnerText);
		}
		if (node.SelectSingleNode("name") != null)
		{
			this.name = node.SelectSingleNode("name").InnerText;
		}
		if (node.SelectSingleNode("type") != null)
		{
			this.type = int.Parse(node.SelectSingleNode("type").InnerText);
		}
		if (node.SelectSingleNode("itemparameterid") != null)
		{
			this.itemparameterid = int.Parse(node.SelectSingleNode("itemparameterid").InnerText);
		}
		if (node.SelectSingleNode("rangeType") != null)
		{
			this.rangeType = int.Parse(node.SelectSingleNode("rangeType").InnerText);
		}
		if (node.SelectSingleNode("rangeDistance") != null)
		{
			this.rangeDistance = int.Parse(node.SelectSingleNode("rangeDistance").InnerText);
		}
		if (node.SelectSingleNode("duration") != null)
		{
			this.duration = int.Parse(node.SelectSingleNode("duration").InnerText);
		}
		if (node.SelectSingleNode("triggertype") != null)
		{
			this.triggertype = int.Parse(node.SelectSingleNode("triggertype").InnerText);
		}
		if (node.SelectSingleNode("triggerInterval") != null)
		{
			this.triggerInterval = int.Parse(node.SelectSingleNode("triggerInterval").InnerText);
		}
		if (node.SelectSingleNode("buffTarget") != null)
		{
			this.buffTarget = int.Parse(node.SelectSingleNode("buffTarget").InnerText);
		}
		if (node.SelectSingleNode("buffFx") != null)
		{
			this.buffFx = ParseToIntArr(node.SelectSingleNode("buffFx").InnerText);
		}
		if (node.SelectSingleNode("buffFXf") != null)
		{
			this.buffFXf = ParseToIntArr(node.SelectSingleNode("buffFXf").InnerText);
		}
		if (node.SelectSingleNode("buffValType") != null)
		{
			this.buffValType = int.Parse(node.SelectSingleNode("buffValType").InnerText);
		}
		if (node.SelectSingleNode("buffValue") != null)
		{
			this.buffValue = int.Parse(node.SelectSingleNode("buffValue").InnerText);
		}
		if (node.SelectSingleNode("additionBuf") != null)
		{
			this.additionBuf = ParseToIntArr(node.SelectSingleNode("additionBuf").InnerText);
		}
		if (node.SelectSingleNode("specialValue") != null)
		{
			this.specialValue = int.Parse(node.SelectSingleNode("specialValue").InnerText);
		}
		if (node.SelectSingleNode("offset") != null)
		{
			this.offset = int.Parse(node.SelectSingleNode("offset").InnerText);
		}
		if (node.SelectSingleNode("offdamagetype") != null)
		{
			this.offdamagetype = int.Parse(node.SelectSingleNode("offdamagetype").InnerText);
		}
		if (node.SelectSingleNode("offdamageval") != null)
		{
			this.offdamageval = int.Parse(node.SelectSingleNode("offdamageval").InnerText);
		}
		if (node.SelectSingleNode("icon") != null)
		{
			this.icon = node.SelectSingleNode("icon").InnerText;
		}
		if (node.SelectSingleNode("des") != null)
		{
			this.des = node.SelectSingleNode("des").InnerText;
		}
	}

	public override string ToString()
	{
		// The three array fields print as their type name, System.Int32[], because string.Format
		// calls each array's default ToString.
		return string.Format("UavbuffdataScript:[,id={0},name={1},type={2},itemparameterid={3},rangeType={4},rangeDistance={5},duration={6},triggertype={7},triggerInterval={8},buffTarget={9},buffFx={10},buffFXf={11},buffValType={12},buffValue={13},additionBuf={14},specialValue={15},offset={16},offdamagetype={17},offdamageval={18},icon={19},des={20}]", new object[]
		{
			this.id,
			this.name,
			this.type,
			this.itemparameterid,
			this.rangeType,
			this.rangeDistance,
			this.duration,
			this.triggertype,
			this.triggerInterval,
			this.buffTarget,
			this.buffFx,
			this.buffFXf,
			this.buffValType,
			this.buffValue,
			this.additionBuf,
			this.specialValue,
			this.offset,
			this.offdamagetype,
			this.offdamageval,
			this.icon,
			this.des
		});
	}
}
