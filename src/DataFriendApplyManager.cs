/*
 * Stores friend requests keyed by requester id, ignoring null input and replacing any entry that
 * has the same id. ExistUnHandleFriendApply reports whether any stored request still has stat 0.
 * isRefreshFriendApplyList is a flag for readers and is not set by this class.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataFriendApplyManager
{
    public bool isRefreshFriendApplyList = false;

    private Dictionary<int, DataFriendApply> _friendApplyList = new Dictionary<int, DataFriendApply>();

    public Dictionary<int, DataFriendApply> friendApplyList
    {
        get
        {
            return _friendApplyList;
        }
    }

    public void AddFriendOrRefreshFriendApply(DataFriendApply vData)
    {
        if (vData == null)
        {
            return;
        }
        if (_friendApplyList.ContainsKey(vData.id))
        {
            _friendApplyList[vData.id] = vData;
        }
        else
        {
            _friendApplyList.Add(vData.id, vData);
        }
    }

    public void RemoveFriendFormApplyListByID(int vId)
    {
        if (_friendApplyList.ContainsKey(vId))
        {
            _friendApplyList.Remove(vId);
        }
    }

    public bool ExistUnHandleFriendApply()
    {
        // An empty list returns false at once; otherwise the first entry with stat 0 ends the scan
        // with true.
        if (_friendApplyList == null || _friendApplyList.Count == 0)
        {
            return false;
        }
        foreach (KeyValuePair<int, DataFriendApply> vFapply in _friendApplyList)
        {
            if (vFapply.Value.stat == 0)
            {
                return true;
            }
        }
        return false;

    }
}
