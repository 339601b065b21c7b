/*
 * Holds friend data in several dictionaries keyed by friend id: friends, service friends, black
 * list, requests, additions and strangers. A friend whose id is between 100 and 200 is also
 * recorded as a service friend, and adding someone as a friend removes them from the strangers.
 * GetOnLineFriendIds lists service friends first and then online non-service friends, while
 * GetOffLineFriendIds lists offline non-service friends. Both sort the non-service part with
 * SortFriendInfo. SetRead and the ExistIsRead methods track a per-friend isread flag.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 好友数据管理类
/// </summary>
public class FriendManager
{
    /// <summary>
    /// 系统服务好友
    /// </summary>
    public Dictionary<int, FriendData> mServiceFriendList = new Dictionary<int, FriendData>();
    public Dictionary<int, FriendData> mFriendList = new Dictionary<int, FriendData>();
    public Dictionary<int, FriendBlackData> mBlackList = new Dictionary<int, FriendBlackData>();
    public Dictionary<int, FriendApplyData> mFriendApplyList = new Dictionary<int, FriendApplyData>();
    public Dictionary<int, FriendAddData> mFriendAddList = new Dictionary<int, FriendAddData>();
    public Dictionary<int, FriendData> mStrangeList = new Dictionary<int, FriendData>();

    public bool isShowFriendRedPoint = false;

    // 获取我的好友
    public List<int> GetOnLineFriendIds()
    {
        List<int> vListPlayerId = new List<int>();
        // Service friend ids come first whatever their online state, in dictionary order.
        foreach (FriendData fData in this.mServiceFriendList.Values)
        {
            vListPlayerId.Add(fData.friendId);
        }

        List<FriendData> vListDataFriend = new List<FriendData>();
        foreach (FriendData fData in this.mFriendList.Values)
        {
            vListDataFriend.Add(fData);
        }
        vListDataFriend.Sort(SortFriendInfo);

        foreach (FriendData fData in vListDataFriend)
        {
            // The empty branch skips service friends so they are not listed twice; other friends
            // are added only when isOnline is 1.
            if (this.mServiceFriendList.ContainsKey(fData.friendId))
            {

            }
            else if (fData.isOnline == 1)
            {

                vListPlayerId.Add(fData.friendId);
            }
            
        }

        return vListPlayerId;
    }

    public List<int> GetOffLineFriendIds()
    {

        List<FriendData> vListDataFriend = new List<FriendData>();
        foreach (FriendData fData in this.mFriendList.Values)
        {
            vListDataFriend.Add(fData);
        }
        vListDataFriend.Sort(SortFriendInfo);

        List<int> vListPlayerId = new List<int>();
        foreach (FriendData fData in vListDataFriend)
        {            
            // Service friends never appear in the offline list, and isOnline values other than 0
            // and 1 appear in neither list.
            if (this.mServiceFriendList.ContainsKey(fData.friendId))
            {

            }
            else if (fData.isOnline == 0)
            {
                vListPlayerId.Add(fData.friendId);
            }
        }

        return vListPlayerId;
    }

    /// <summary>
    /// Comparison for List.Sort: a larger addtime sorts first, and on equal addtime a larger
    /// vipLevel sorts first. When addtime and vipLevel are both equal, it returns -1 if a.level is
    /// lower and 0 otherwise. For example, addtimes 5 and 3 give -1, so the friend with addtime 5
    /// leads.
    /// </summary>
    private int SortFriendInfo(FriendData a, FriendData b)
    {
        if (a.addtime > b.addtime)
        {
            return -1;
        }
        else if (a.addtime == b.addtime)
        {
            if (a.vipLevel > b.vipLevel)
            {
                return -1;
            }
            else if (a.vipLevel == b.vipLevel)
            {
                if (a.level < b.level)
                {
                    return -1;
                }
                return 0;
            }
        }
        return 1;
    }
    // 获取陌生人
    public List<int> GetStrangeFriendIds()
    {
        // The order follows the dictionary, with no sorting.
        List<int> vListPlayerId = new List<int>();
        foreach (FriendData fData in this.mStrangeList.Values)
        {
            vListPlayerId.Add(fData.friendId);
        }
        return vListPlayerId;
    }

    /// <summary>
    /// Fills friends, the black list and requests with ten generated entries each, ids 0 to 9. Int
    /// Random.Range excludes its maximum, so a friend's isOnline is 0 or 1 and the black-list and
    /// request entries always get 0.
    /// </summary>
    private void InitTestData()
    {
        this.mFriendList.Clear();
        this.mBlackList.Clear();

        for (int i = 0; i < 10; i++)
        {
            FriendData vFriendData = new FriendData();
            vFriendData.friendId = i;
            vFriendData.name = "friend_" + i;
            vFriendData.icon = 12010101;
            vFriendData.level = UnityEngine.Random.Range(0, 100);
            vFriendData.isOnline = UnityEngine.Random.Range(0, 2);
            vFriendData.winCount = UnityEngine.Random.Range(1, 100);
            vFriendData.danGrading = UnityEngine.Random.Range(1, 100);
            vFriendData.star = UnityEngine.Random.Range(1, 100);
            vFriendData.maxScore = UnityEngine.Random.Range(1, 100);

            AddFriendData(vFriendData);
        }

        for (int i = 0; i < 10; i++)
        {
            FriendBlackData vBlackData = new FriendBlackData();
            vBlackData.friendId = i;
            vBlackData.name = "black_" + i;
            vBlackData.level = 1;
            vBlackData.icon = 12010102;
            vBlackData.isOnline = UnityEngine.Random.Range(0, 1);

            AddFriendBlackData(vBlackData);
        }

        for (int i = 0; i < 10; i++)
        {
            FriendApplyData vFriendApplyData = new FriendApplyData();
            vFriendApplyData.friendId = i;
            vFriendApplyData.name = "add_" + i;
            vFriendApplyData.level = 1;
            vFriendApplyData.icon = 12010102;
            vFriendApplyData.isOnline = UnityEngine.Random.Range(0, 1);

            AddFriendApplyData(vFriendApplyData);
        }



    }

    public void AddStrange(FriendData vData)
    {
        if (vData == null)
        {
            return;
        }
        if (mStrangeList.ContainsKey(vData.friendId))
        {
            mStrangeList[vData.friendId] = vData;
        }
        else
        {
            mStrangeList.Add(vData.friendId, vData);
        }
    }

    /// <summary>
    /// 根据好友id获取好友数据
    /// </summary>
    /// <param name="id">好友id</param>
    /// <returns></returns>
    public FriendData GetFriendDataById(int id)
    {
        if (this.mFriendList.ContainsKey(id))
        {
            return this.mFriendList[id];
        }
        return null;
    }

    public FriendData GetStrangeDataById(int id)
    {
        if (this.mStrangeList.ContainsKey(id))
        {
            return this.mStrangeList[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the friendId of the first service friend in dictionary order, or 0 when there is
    /// none.
    /// </summary>
    public int GetServiceId()
    {
        foreach (int vKey in mServiceFriendList.Keys)
        {
            return mServiceFriendList[vKey].friendId;
        }
        return 0;
    }

    /// <summary>
    /// 是否在我的好友列表中
    /// </summary>
    /// <param name="id">好友id</param>
    /// <returns></returns>
    public bool CheckIsInFriendList(int id)
    {
        return this.mFriendList.ContainsKey(id);
    }

    /// <summary>
    /// True when any friend has isread set; ExistIsReadByStrange does the same over the strangers.
    /// </summary>
    public bool ExistIsReadByFriend()
    {
        foreach (int i in mFriendList.Keys)
        {
            if (mFriendList[i].isread)
            {
                return true;
            }
        }
        return false;
    }

    public bool ExistIsReadByStrange()
    {
        foreach (int i in mStrangeList.Keys)
        {
            if (mStrangeList[i].isread)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否在黑名单好友列表中
    /// </summary>
    /// <param name="id">好友id</param>
    /// <returns></returns>
    public bool CheckIsInBlackList(int id)
    {
        return this.mBlackList.ContainsKey(id);
    }

    /// <summary>
    /// 添加好友列表数据
    /// </summary>
    /// <param name="friend">好友数据</param>
    public void AddFriendData(FriendData friend)
    {
        // An existing friend entry is kept, not replaced, while the service and stranger updates
        // below still run.
        if (!this.mFriendList.ContainsKey(friend.friendId))
        {
            this.mFriendList.Add(friend.friendId, friend);
        }

        // Ids 100 through 200 inclusive count as service friends; for example, 150 goes into both
        // dictionaries and 201 does not.
        if (100 <= friend.friendId && friend.friendId <= 200)
        {
            if (!mServiceFriendList.ContainsKey(friend.friendId))
            {
                this.mServiceFriendList.Add(friend.friendId, friend);
            }
        }
        // Becoming a friend removes the player from the stranger list.
        if(this.mStrangeList.ContainsKey(friend.friendId))
        {
            this.mStrangeList.Remove(friend.friendId);
        }        
    }

    /// <summary>
    /// 添加黑名单列表数据,根据id冲突，如果已存在则不添加
    /// </summary>
    /// <param name="friend">黑名单数据</param>
    public void AddFriendBlackData(FriendBlackData friend)
    {
        if (!this.mBlackList.ContainsKey(friend.friendId))
        {
            this.mBlackList.Add(friend.friendId, friend);
        }

    }

    /// <summary>
    /// 添加 好友申请列表
    /// </summary>
    /// <param name="friend">申请数据</param>
    public void AddFriendApplyData(FriendApplyData friend)
    {
        // A request for an id already present is ignored, so a newer request from the same player
        // does not replace the stored one.
        if (!this.mFriendApplyList.ContainsKey(friend.friendId))
        {
            this.mFriendApplyList.Add(friend.friendId, friend);
        }
    }

    /// <summary>
    /// Looks in friends first and falls back to strangers; an id in neither list changes nothing.
    /// </summary>
    public void SetRead(int id, bool isRead)
    {
        FriendData vData = null;
        if (CheckIsInFriendList(id))
        {
            vData = GetFriendDataById(id);
        }
        else
        {
            vData = GetStrangeDataById(id);
        }
        if (vData != null)
        {
            vData.isread = isRead;
        }
    }
}
