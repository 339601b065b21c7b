using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads UAV level rows keyed by level number and derives per-level gold and exp plus cumulative
/// experience for progress display.
/// </summary>
public class UavLevelXToData : DataBasicXml
{
	private Dictionary<int, Uavlevel> _dic;
	public UavLevelXToData()
	{
		_dic = new Dictionary<int, Uavlevel>();
		GetXmlFromPath("uavlevel");
		LoadXmlDataToDic<Uavlevel>(XmlsManager.Xml.uavlevel, OnParseElement);
    }

	public Dictionary<int,Uavlevel> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Uavlevel em = elem as Uavlevel;
		// This path uses Add and throws on a repeated level, while dataToMyClass overwrites one.
		_dic.Add(em.level,em);
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Uavlevel em = new Uavlevel();
		em.Parse(childxml);
		
		_dic[em.level] = em;
	}

	public int GetExpByGold(int level)
	{
		// Returns the gold of the given level, despite the method name, or 0 when the level is
		// absent.
		if (_dic.ContainsKey (level)) 
		{
			return dic[level].gold;
		}
		return 0;
	}

	/// <summary>
	/// 获取升到当前等级对应的总经验
	/// </summary>
	public int GetExpByLevel(int level)
	{
		if (_dic.ContainsKey (level)) 
		{
			return dic[level].exp;
		}
		return 0;
	}

	/// <summary>
	/// 获取整体飞机经验 用于计算滑条位置
	/// </summary>
	public int GetExpTotal(int level)
	{
		int totalExp = 0;

		foreach (Uavlevel item in _dic.Values)
		{
			if(item.level <= level)
			{
				totalExp += item.exp;
			}
		}

		return totalExp;
	}

	/// <summary>
	/// 获取整体飞机经验 用于计算滑条位置
	/// </summary>
	public int GetExpTotal(int level,int exp)
	{
		// Starts from the given exp and adds the exp of every row enumerated before the matching
		// level, so rows must be in ascending level order. Level 3 with exp 50 gives 50 + 100 +
		// 200 = 350. An absent level adds all rows.
		int totalExp = exp;
		
		foreach (Uavlevel item in _dic.Values)
		{
			if(level == item.level)
			{
				break;
			}
			totalExp += item.exp;
		}
		
		return totalExp;
	}


}
