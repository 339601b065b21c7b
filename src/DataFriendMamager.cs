/*
 * Holds friend, stranger and black lists keyed by player id, plus ascending id lists of online and
 * offline friends and a list of stranger ids. Writers set isRefreshFriendList, isRefreshBlackList
 * and isRefreshChatList, which UI components poll in Update and clear after rebuilding. Adding a
 * friend or an online-state update moves the id between the online and offline lists. It also
 * drops any qualifying invite stored for a friend who is offline and posts notify message 7102.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataFriendMamager
{
    public bool isRefreshFriendList = false;
    public bool isRefreshBlackList = false;
    public bool isRefreshChatList = false;
    private Dictionary<int, DataFriend> _friendList = new Dictionary<int, DataFriend>();
    public Dictionary<int, DataFriend> _strangeList = new Dictionary<int, DataFriend>();
    public Dictionary<int, DataFriend> _blackList = new Dictionary<int, DataFriend>();
  
    /// <summary>
    /// Each friend id sits in at most one of these two lists, and SortById keeps both ascending.
    /// </summary>
    private List<int> _onLineFriendIdList = new List<int>();
    private List<int> _offLineFriendIdList = new List<int>();
    private List<int> _strangeFriendIdList = new List<int>();

    #region 属性 

    public Dictionary<int, DataFriend> friendList
    {
        get
        {
            return _friendList;
        }
    }

    public Dictionary<int, DataFriend> strangeList
    {
        get
        {
            return _strangeList;
        }
    }

    public Dictionary<int, DataFriend> blackList
    {
        get
        {
            return _blackList;
        }
    }

    public List<int> onLineFriendIdList
    {
        get
        {
            return _onLineFriendIdList;
        }
    }

    public List<int> offLineFriendIdList
    {
        get
        {
            return _offLineFriendIdList;
        }
    }

    public List<int> strangeFriendIdList
    {
        get
        {
            return _strangeFriendIdList;
        }
    }

    #endregion

    #region friend list
    public void AddFriendOrRefreshFriend(DataFriend vData)
    {
        if (vData == null)
        {
            return;
        }
        if (_friendList.ContainsKey(vData.friendId))
        {
            // An existing entry is replaced by the new object rather than updated in place.
            _friendList[vData.friendId] = vData;
        }
        else
        {
            _friendList.Add(vData.friendId, vData);
        }

        isRefreshFriendList = true;
        isRefreshChatList = true;
        // Runs on every add, so an update with a changed isOnline moves the id between the online
        // and offline lists.
        SetFriendIsOnline(vData.friendId, vData.isOnline);

        if (!vData.isOnline && ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.ContainsKey(vData.friendId))
        {
            ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.Remove(vData.friendId);
        }
        ReceiveNotify.AddMessage(7102);
    }

    private void SetFriendIsOnline(int vId, bool vIsOnLine)
    {
        if (vIsOnLine)
        {
            if (!_onLineFriendIdList.Contains(vId))
            {
                _onLineFriendIdList.Add(vId);
            }

            if (_offLineFriendIdList.Contains(vId))
            {
                _offLineFriendIdList.Remove(vId);
            }
        }
        else
        {
            if (_onLineFriendIdList.Contains(vId))
            {
                _onLineFriendIdList.Remove(vId);
            }

            if (!_offLineFriendIdList.Contains(vId))
            {
                _offLineFriendIdList.Add(vId);
            }
        }
        // Both lists are sorted ascending again on every call, even when no id moved.
        this.SortById(_onLineFriendIdList);
        this.SortById(_offLineFriendIdList);
    }

    public void RemoveFriendFormListByID(int vId)
    {
        // Refresh flags are raised only when the id was a friend, but the id lists are cleaned
        // either way.
        if (_friendList.ContainsKey(vId))
        {
            _friendList.Remove(vId);
            isRefreshFriendList = true;
            isRefreshChatList = true;
        }

        if (_onLineFriendIdList.Contains(vId))
        {
            _onLineFriendIdList.Remove(vId);
        }

        if (_offLineFriendIdList.Contains(vId))
        {
            _offLineFriendIdList.Remove(vId);
        }
    }
    #endregion

    #region stranger

    public void AddStrange(DataFriend vData)
    {
        if (vData == null)
        {
            return;
        }
        if (_strangeList.ContainsKey(vData.friendId))
        {
            _strangeList[vData.friendId] = vData;
        }
        else
        {
            _strangeList.Add(vData.friendId, vData);
        }

        // The id list holds each stranger id once; a repeated add only replaces the stored entry.
        if (!_strangeFriendIdList.Contains(vData.friendId))
        {
            _strangeFriendIdList.Add(vData.friendId);
        }
    }

    #endregion

    #region black list

    public void AddFriendOrRefreshBlack(DataFriend vData)
    {
        if (vData == null)
        {
            return;
        }
        if (_blackList.ContainsKey(vData.friendId))
        {
            _blackList[vData.friendId] = vData;
        }
        else
        {
            _blackList.Add(vData.friendId, vData);
        }

        isRefreshBlackList = true;

    }

    public void RemoveBlackFormListByID(int vId)
    {
        if (_blackList.ContainsKey(vId))
        {
            _blackList.Remove(vId);
            isRefreshBlackList = true;
        }
    }

    public void RefreshOnlienStat(int vPlayerId, bool vIsOnline, int vRank, int vTeamId, int vFightTeamId)
    {
        // A player can be in both the black list and the friend list, and each list the player is
        // in gets the new online, rank, team and fight-team values.
        if (_blackList.ContainsKey(vPlayerId))
        {
            _blackList[vPlayerId].isOnline = vIsOnline;
            _blackList[vPlayerId].rank = vRank;
            _blackList[vPlayerId].teamId = vTeamId;
            _blackList[vPlayerId].fightTeamId = vFightTeamId;
            isRefreshBlackList = true;
        }
        if (_friendList.ContainsKey(vPlayerId))
        {
            _friendList[vPlayerId].isOnline = vIsOnline;
            _friendList[vPlayerId].rank = vRank;
            _friendList[vPlayerId].teamId = vTeamId;
            _friendList[vPlayerId].fightTeamId = vFightTeamId;
            SetFriendIsOnline(vPlayerId, vIsOnline);
            isRefreshFriendList = true;
        }

        // Checked after the updates above, so an invite is dropped as soon as this call reports
        // the friend offline.
        if (_friendList.ContainsKey(vPlayerId) && !(_friendList[vPlayerId].isOnline) && ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.ContainsKey(_friendList[vPlayerId].friendId))
        {
            ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.Remove(_friendList[vPlayerId].friendId);
        }

        ReceiveNotify.AddMessage(7102);
    }

    #endregion

    #region get data

    public DataFriend GetDataFriendByStream(CS.Net.NetBitStream bs)
    {
        DataFriend vData = new DataFriend();
        vData.friendId = bs.ReadInt();
        // Any non-zero int reads as online. The reads must follow the stream order: id, then the
        // online flag, then a fixed-length string of 32 for the name.
        vData.isOnline = ( bs.ReadInt() == 0 ) ? false : true;
        vData.friendName = bs.ReadFixLengthString(32);

        return vData;
    }

    public DataFriend GetDataStrangeById(int id)
    {
        // An unknown id yields a fresh DataFriend, never null, so callers get friendId 0 and
        // default fields.
        DataFriend vDataFriend = new DataFriend();
        if (_strangeList.ContainsKey(id))
        {
            vDataFriend = _strangeList[id];
        }
        return vDataFriend;
    }

    public DataFriend GetDataFriendById(int id)
    {
        // Same fallback as for strangers: an id that is not a friend yields a fresh DataFriend
        // with friendId 0.
        DataFriend vDataFriend = new DataFriend();
        if (_friendList.ContainsKey(id))
        {
            vDataFriend = _friendList[id];
        }
        return vDataFriend;
    }

    #endregion

    /// <summary>
    /// Sorts in place, ascending, by comparing each position with every later one and swapping a
    /// smaller value forward; for example, [5,2,9,1] becomes [1,2,5,9]. Lists with zero or one item
    /// are left as they are because the outer loop does not run.
    /// </summary>
    public void SortById(List<int> vIdList)
    {
        int j = 0, k = vIdList.Count, vTempInt = 0;
        for (; j < k - 1; j++)
        {
            for (int t = j + 1; t < k; t++)
            {
                if (vIdList[j] > vIdList[t])
                {
                    vTempInt = vIdList[j];
                    vIdList[j] = vIdList[t];
                    vIdList[t] = vTempInt;
                }

            }
        }
    }

    /// <summary>
    /// value is matched against the id as text and value2 against the name after GetNormalName; a
    /// match on either returns true.
    /// </summary>
    public bool CheckIsInFriendList(string value, string value2)
    {
        foreach (DataFriend vData in _friendList.Values)
        {
            if (GameStaticData.GetNormalName(vData.friendName) == value2 || vData.friendId.ToString() == value)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIsInFriendList(int id)
    {
        return _friendList.ContainsKey(id);
    }

    /// <summary>
    /// Same test as for friends, run against the black list.
    /// </summary>
    public bool CheckIsInBlackList(string value, string value2)
    {
        foreach (DataFriend vData in _blackList.Values)
        {
            if ( GameStaticData.GetNormalName(vData.friendName) == value2 || vData.friendId.ToString() == value)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIsInBlackList(int id)
    {
        return _blackList.ContainsKey(id);
    }

}
