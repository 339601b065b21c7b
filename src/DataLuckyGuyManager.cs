/*
 * Queues prize-wheel draw results for the wheel window to animate. AddGetIdList records one
 * result: a ten-draw result is appended to the two parallel ten-draw lists, and a single-draw
 * result overwrites the single pair. Each call also pushes an entry onto dataList and raises
 * isRefresh. The window reads entries from the front and drops each one with RemoveDataByIndex(0),
 * or drops them all with RemoveAllData.
 */
using UnityEngine;
using System.Collections.Generic;


public class DataLuckyGuyManager
{
    public enum GuyType
    {
        None,
        SingleTime,
        TenTime,
    }

    public GuyType guyType;
    public int freeCount;

    /// <summary>
    /// Gains exactly one entry for each AddGetIdList call, so its count is the number of results
    /// not yet consumed.
    /// </summary>
    private List<LuckyGuyData> dataList = new List<LuckyGuyData>();

    public List<int> tenTimeIdList = new List<int>();
    /// <summary>
    /// Stays parallel to tenTimeIdList: both lists gain an entry together in AddGetIdList and lose
    /// the same position in RemoveDataByIndex.
    /// </summary>
    public List<int> tenTimeIndexList = new List<int>();

    public int singleGetId;
    public int singleGetIndex;

    public bool isRefresh;

    public DataLuckyGuyManager()
    {
    }

    public LuckyGuyData GetData() {
        if (dataList.Count == 0) {
            return null;
        }
        return dataList[0];
    }

    public int GetDataListCount() {
        return dataList.Count;
    }

    public void AddNewDataToList(LuckyGuyData vData) {
        dataList.Add(vData);
    }

    public void AddGetIdList(GuyType vType, int vGetId, int vIndex) {
        if (vType == GuyType.TenTime)
        {
            tenTimeIdList.Add(vGetId);
            tenTimeIndexList.Add(vIndex);
        }
        else {
            singleGetId = vGetId;
            singleGetIndex = vIndex;
        }

        AddNewDataToList(new LuckyGuyData());

        guyType = vType;
        isRefresh = true;
    }

    /// <summary>
    /// Each list is bounds-checked on its own. After a single draw, dataList holds one entry and
    /// the ten-draw lists are empty, so index 0 removes only the dataList entry.
    /// </summary>
    public void RemoveDataByIndex(int vIndex) {
        if (dataList.Count > vIndex) {
            dataList.RemoveAt(vIndex);
        }

        if (tenTimeIdList.Count > vIndex) {
            tenTimeIdList.RemoveAt(vIndex);
        }

        if (tenTimeIndexList.Count > vIndex) {
            tenTimeIndexList.RemoveAt(vIndex);
        }
    }

    public void RemoveAllData() {
        // Counts down from the last index, so every entry of dataList is removed by this
        // loop; the id lists below are replaced with fresh lists instead.
        int _count = dataList.Count;
        while ((--_count) > -1)
        {
            dataList.RemoveAt(_count);
        }

        tenTimeIdList = new List<int>();
        tenTimeIndexList = new List<int>();
    }
}

public class DataLuckyShowData {
    public int num;
    public string picUrl = string.Empty;
    public string name = string.Empty;
}

public class LuckyGuyData {
    private int curGridId;
    private int ItemId;
    private int ItemCount;
}
