/*
 * Holds one step record read from XML, with the meaning of each field given by its summary
 * comment. Parse reads the child elements into fields, and most keep their current value when
 * their element is absent. startNode and saveNode are instead set back to -10 in that case,
 * matching their initializers. annotation is read last, after second, and ToString prints fields
 * in Parse's order rather than declaration order.
 */
using UnityEngine;
using System;
using System.Xml;

[Serializable]
public class GuideConfigScript:ScriptableBase
{
	public int id;
	/// <summary>
	/// 行为类型
	/// </summary>
	public int behaviourType;
	/// <summary>
	/// 气泡文字
	/// </summary>
	public string des;
	/// <summary>
	/// 窗口
	/// </summary>
	public string window;
	/// <summary>
	/// 按钮名
	/// </summary>
	public string clickName;
	/// <summary>
	/// 点击类型（开始）
	/// </summary>
	public int clickType;
	/// <summary>
	/// 点击路径
	/// </summary>
	public string clickPath;
	/// <summary>
	/// 是否有指引
	/// </summary>
	public int isPointer;
	/// <summary>
	/// 击杀次数（开始）
	/// </summary>
	public int killCount;
	/// <summary>
	/// 触发器下标
	/// </summary>
	public int trggerIndex;
	/// <summary>
	/// 说明
	/// </summary>
	public string annotation;
	/// <summary>
	/// 攻击器下标
	/// </summary>
	public int attackIndex;
	/// <summary>
	/// 等待时间（秒）
	/// </summary>
	public float waitForSecond;
	/// <summary>
	/// 开火类型
	/// </summary>
	public int fireType;
	/// <summary>
	/// 音效路径
	/// </summary>
	public string soundPath;
	/// <summary>
	/// 开始节点
	/// </summary>
	public int startNode=-10;
	/// <summary>
	/// 需要保存的节点
	/// </summary>
	public int saveNode=-10;
	/// <summary>
	/// 设置安全时间
	/// </summary>
	public int second;
	

	/// <summary>
	/// On a reused instance each call overwrites only the fields whose elements are present. The
	/// exceptions are startNode and saveNode, which are assigned on every call.
	/// </summary>
	override public void Parse(XmlNode node) {
        if(node.SelectSingleNode("id")!=null)
        {
            id=int.Parse(node.SelectSingleNode("id").InnerText);
        }
        if(node.SelectSingleNode("behaviourType")!=null)
        {
            behaviourType=int.Parse(node.SelectSingleNode("behaviourType").InnerText);
        }
        if(node.SelectSingleNode("des")!=null)
        {
            des=node.SelectSingleNode("des").InnerText;
        }
        if(node.SelectSingleNode("window")!=null)
        {
            window=node.SelectSingleNode("window").InnerText;
        }
        if(node.SelectSingleNode("clickName")!=null)
        {
            clickName=node.SelectSingleNode("clickName").InnerText;
        }
        if(node.SelectSingleNode("clickType")!=null)
        {
            clickType=int.Parse(node.SelectSingleNode("clickType").InnerText);
        }
        if(node.SelectSingleNode("clickPath")!=null)
        {
            clickPath=node.SelectSingleNode("clickPath").InnerText;
        }
        if(node.SelectSingleNode("isPointer")!=null)
        {
            isPointer=int.Parse(node.SelectSingleNode("isPointer").InnerText);
        }
        if(node.SelectSingleNode("killCount")!=null)
        {
            killCount=int.Parse(node.SelectSingleNode("killCount").InnerText);
        }
        // The XML must use the exact spelling trggerIndex for this value to be read.
        if(node.SelectSingleNode("trggerIndex")!=null)
        {
            trggerIndex=int.Parse(node.SelectSingleNode("trggerIndex").InnerText);
        }
        if(node.SelectSingleNode("attackIndex")!=null)
        {
            attackIndex=int.Parse(node.SelectSingleNode("attackIndex").InnerText);
        }
        if(node.SelectSingleNode("waitForSecond")!=null)
        {
            // waitForSecond is parsed with the invariant culture's decimal separator.
            waitForSecond=float.Parse(node.SelectSingleNode("waitForSecond").InnerText, System.Globalization.CultureInfo.InvariantCulture);
        }
        if(node.SelectSingleNode("fireType")!=null)
        {
            fireType=int.Parse(node.SelectSingleNode("fireType").InnerText);
        }
        if(node.SelectSingleNode("soundPath")!=null)
        {
            soundPath=node.SelectSingleNode("soundPath").InnerText;
        }

		// With no startNode element the field goes back to -10 instead of keeping an earlier
		// value, so a reused instance never carries startNode over from a previous record.
		// Example: record A sets 5, record B omits it, and after parsing B the field reads -10.
		if (node.SelectSingleNode("startNode") != null) {
			startNode = int.Parse (node.SelectSingleNode ("startNode").InnerText);
		} else {
			startNode=-10;
		}
		// saveNode follows the same rule and falls back to -10 when absent.
		if (node.SelectSingleNode("saveNode") != null) {
			saveNode = int.Parse (node.SelectSingleNode ("saveNode").InnerText);
		} else {
			saveNode=-10;
		}
		// second has no fallback, so it keeps its previous value, or zero on a new instance.
		if (node.SelectSingleNode("second") != null) {
			second = int.Parse (node.SelectSingleNode ("second").InnerText);
		}
		// annotation is read here, after the node fields, though it is declared earlier; the order
		// does not change the result.
		if(node.SelectSingleNode("annotation")!=null)
		{
			annotation=node.SelectSingleNode("annotation").InnerText;
		}
	}

	override public string ToString() {
		return string.Format("GuideConfigScript:[,id={0},behaviourType={1},des={2},window={3},clickName={4},clickType={5},clickPath={6},isPointer={7},killCount={8},trggerIndex={9},attackIndex={10},waitForSecond={11},fireType={12},soundPath={13},startNode={14},saveNode={15},second={16},annotation={17}]",id,behaviourType,des,window,clickName,clickType,clickPath,isPointer,killCount,trggerIndex,attackIndex,waitForSecond,fireType,soundPath,startNode,saveNode,second,annotation);
	}

}
