/*
 * Pairs a card draw's RanageData entries with its error ID, starting with an empty list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 卡牌抽取结果数据结构
/// </summary>
public class RanageResult
{
	public List<RanageData> list;
	public int Errorid;
	
	public RanageResult()
	{
		list = new List<RanageData>();
	}
}
