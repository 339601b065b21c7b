/*
 * Holds store state: a refresh time, several counters and a list of item records. GetList hands
 * out the live list, and RemoveList swaps in a new empty one, so earlier references keep the old
 * entries.
 */
using System;
using System.Collections.Generic;

public class DataStoreGetItem
{
	public int id;
	public int type;
	public int count;
	public int gold;
	public int diamond;
}

public class DataWinStoreManager 
{
	public DateTime refreshTime;	
	public List<DataStoreGetItem> GetList()
	{
		return getList;
	}
	
	public void RemoveList()
	{
		getList = new List<DataStoreGetItem> ();
	}

	public int GunFreeGoldCD;
	public int GunFreeDiamondCD;
	public int GunFreeGoldCount = 3;
	public int GunGoldCount;
	public int GunDiamondCount;
	public int saveCount;
	public List<DataStoreGetItem> getList = new List<DataStoreGetItem> ();
}
