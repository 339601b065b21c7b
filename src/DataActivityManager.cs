/*
 * Keeps activity records keyed by their id.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;


public class DataActivityManager
{
    public bool isRefresh = false;
    Dictionary<int, DataActivity> _list = new Dictionary<int, DataActivity>();
    void Start()
    {
    }
    /// <summary>
    ///信息表数据，通过服务器请求数据类
    /// </summary>
    public Dictionary<int, DataActivity> AllActivityList
    {
        get { return _list; }
        // The setter swaps in a whole dictionary, discarding everything added earlier.
        set { _list = value; }
    }

    public void AddActivityData(DataActivity vdata)
    {
        // Adding an id that is already present replaces the stored record, so each id holds at
        // most one entry, the latest one.
        if (_list.ContainsKey(vdata.id))
        {
            _list[vdata.id] = vdata;
        }
        else
        {
            _list.Add(vdata.id, vdata);
        }
    }

    public void RemoveActivityDataById(int activityId)
    {
        // Removing an id that is not present does nothing.
        if (_list.ContainsKey(activityId))
        {
            _list.Remove(activityId);
        }
    }
}
