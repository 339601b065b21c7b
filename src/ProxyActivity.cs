/*
 * Keeps the client's activity and reward state, filled by server messages arriving through
 * BroadcastMsg and read through lookup helpers. Show entries arrive as one message and are sorted
 * by SortId. Reward definitions arrive as another message, and progress arrives one message per
 * reward into a dictionary keyed by RewardId. The lookups join these by reward Id and ActivityId.
 * The show, recharge, reward-data and progress handlers broadcast a HUD_ACTIVITY event after
 * storing, and most lookups read MsgActivityShow or MsgActivityRewardData without a null check, so
 * they expect the matching message to have arrived.
 */
using System.Collections.Generic;
using Broadcast;

public class ProxyActivity : ProxyBase
{
    /// <summary>
    /// Backing field for Instance; End sets it back to null.
    /// </summary>
    private static ProxyActivity _instance;

    /// <summary>
    /// Latest show message; its ShowDatas list is sorted in place on receipt and extended by
    /// recharge messages.
    /// </summary>
    public MsgActivityShow MsgActivityShow;

    public MsgActivityRewardData MsgActivityRewardData;
    /// <summary>
    /// Keyed by RewardId, and a later message for the same reward replaces the earlier one. Entries
    /// are never removed here, and a new reward-data message leaves them in place.
    /// </summary>
    public Dictionary<int, MsgActivityRewardProgress> ActivityRewardProgresses = new Dictionary<int, MsgActivityRewardProgress>();

    /// <summary>
    /// Stored on receipt only; no event is broadcast for it.
    /// </summary>
    public MsgActivityLandingPrizeOpen MsgActivityLandingPrizeOpen;

    public ProxyActivity() : base(ProxyType.ProxyActivity)
    {
    }

    /// <summary>
    /// Created lazily. The constructor goes through ProxyBase, whose Init registers every listener,
    /// so the first read of Instance also subscribes to the network events.
    /// </summary>
    public static ProxyActivity Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new ProxyActivity();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public override void AddListener()
    {
        // Each network event is keyed by its numeric NetEvent code turned into a string, so
        // ReleaseListener must build the same string and handler pairs to unsubscribe.
        BroadcastMsg.Instance.AddListener<object>(((ushort)NetEvent.GAME_TOCODE).ToString(), OnToCode);

        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_SHOW).ToString(), OnMsgActivityShow); //大类
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.ENM_SEND_RECHARGE_FEEDBACK).ToString(), OnMsgActivityRecharge); //大类-充值
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_REWARD_DATA).ToString(), OnMsgActivityRewardData); //子类
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_REWARD_PROGRESS).ToString(), OnMsgActivityRewardProgress);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_LANDING_PRIZE).ToString(), OnMsgActivityRewardGetResult);

        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RES_LANDING_PRIZE).ToString(), OnMsgActivityLandingPrizeOpen);
    }

    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<object>(((ushort)NetEvent.GAME_TOCODE).ToString(), OnToCode);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_SHOW).ToString(), OnMsgActivityShow);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.ENM_SEND_RECHARGE_FEEDBACK).ToString(), OnMsgActivityRecharge);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_REWARD_DATA).ToString(), OnMsgActivityRewardData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_REWARD_PROGRESS).ToString(), OnMsgActivityRewardProgress);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RES_ACTIVITY_LANDING_PRIZE).ToString(), OnMsgActivityRewardGetResult);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RES_LANDING_PRIZE).ToString(), OnMsgActivityLandingPrizeOpen);
    }

    /// <summary>
    /// Returns null when no progress has arrived for rewardId, where the dictionary indexer would
    /// throw.
    /// </summary>
    public MsgActivityRewardProgress FindActivityRewardProgress(int rewardId)
    {
        if (ActivityRewardProgresses.ContainsKey(rewardId))
        {
            return ActivityRewardProgresses[rewardId];
        }
        return null;
    }

    /// <summary>
    /// 判断该活动是否完成
    /// </summary>
    public bool CheckProgressesByActivityId(ActivityShowData activity)
    {
        // Returns true as soon as one reward of this activity has a stored progress whose State is
        // anything other than Task_Complete. Rewards with no stored progress are skipped, so an
        // activity whose progresses are all complete or all missing gives false.
        var finish = false;
        var count = MsgActivityRewardData.RewardDatas.Count;
        for (var i = 0; i < count; i++)
        {
            var activityReward = MsgActivityRewardData.RewardDatas[i];
            if (activityReward.ActivityId == activity.ActivityId)
            {
                var rewardProgress = FindActivityRewardProgress(activityReward.Id);
                if (rewardProgress != null && rewardProgress.State != AchievementType.Task_Complete)
                {
                    finish = true;
                    break;
                }
            }
        }
        return finish;
    }

    /// <summary>
    /// Only the first reward of activityId in RewardDatas order is looked at; its progress, or
    /// null, is returned even if later rewards of the same activity have progress.
    /// </summary>
    public MsgActivityRewardProgress FindProgressesByActivityId(int activityId)
    {
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.ActivityId == activityId)
            {
                return FindActivityRewardProgress(data.Id);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the stored progress only when Id also appears in the current RewardDatas; a progress
    /// kept for a reward no longer listed gives null.
    /// </summary>
    public MsgActivityRewardProgress FindProgressesById(int Id)
    {
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.Id == Id)
            {
                return FindActivityRewardProgress(data.Id);
            }
        }
        return null;
    }

    /// <summary>
    /// Gathers the activity's rewards in RewardDatas order and then maps each to its progress. A
    /// reward without progress adds a null entry, so the list has one slot per reward and callers
    /// must check each slot.
    /// </summary>
    public List<MsgActivityRewardProgress> FindProgressesByActivity(int activityId)
    {
        var list = new List<MsgActivityRewardProgress>();
        var list1 = new List<ActivityRewardData>();
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.ActivityId == activityId)
            {
                list1.Add(data);
            }
        }
        foreach (var data in list1)
        {
            list.Add(FindActivityRewardProgress(data.Id));
        }
        return list;
    }

    private void OnMsgActivityRecharge(MsgBase msg)
    {
        // Needs MsgActivityShow to be set already. The new entry is appended at the end rather
        // than placed by SortId, and a null Data adds and broadcasts nothing.
        MsgActivityRecharge tmp = msg as MsgActivityRecharge;
        if (tmp.Data != null)
        {
            MsgActivityShow.ShowDatas.Add(tmp.Data);
            BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString());
        }
    }

    private void OnMsgActivityShow(MsgBase msg)
    {
        MsgActivityShow tmp = msg as MsgActivityShow;
        MsgActivityShow = tmp;
        // Bubble sort ascending by SortId; swapping only on strictly greater keeps equal SortIds
        // in server order. Example: 3,1,2 becomes 1,3,2 and then 1,2,3 in the first pass, and the
        // second pass swaps nothing.
        for (var i = 0; i < MsgActivityShow.ShowDatas.Count; i++)
        {
            for (var j = 0; j < MsgActivityShow.ShowDatas.Count - i - 1; j++)
            {
                if (MsgActivityShow.ShowDatas[j].SortId > MsgActivityShow.ShowDatas[j + 1].SortId)
                {
                    var tmp1 = MsgActivityShow.ShowDatas[j];
                    MsgActivityShow.ShowDatas[j] = MsgActivityShow.ShowDatas[j + 1];
                    MsgActivityShow.ShowDatas[j + 1] = tmp1;
                }
            }
        }

        BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString());
    }
    

    private void OnMsgActivityRewardData(MsgBase msg)
    {
        MsgActivityRewardData tmp = msg as MsgActivityRewardData;
        // Replaces all reward definitions at once; stored progresses stay and are joined against
        // the new list.
        MsgActivityRewardData = tmp;
        BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_DATA.ToString());
    }

    private void OnMsgActivityRewardProgress(MsgBase msg)
    {
        MsgActivityRewardProgress tmp = msg as MsgActivityRewardProgress;
        ActivityRewardProgresses[tmp.RewardId] = tmp;
        // Both UI events go out only when the reward is in the current definitions. The payloads
        // are the reward Id and its ActivityId, so each view can refresh just its own entry.
        ActivityRewardData data = Instance.FindActivityRewardData(tmp.RewardId);
        if (data != null)
        {
            BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), data.Id);
            BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_GOODS.ToString(), data.ActivityId);
        }
    }

    private void OnMsgActivityLandingPrizeOpen(MsgBase msg)
    {
        MsgActivityLandingPrizeOpen tmp = msg as MsgActivityLandingPrizeOpen;
        MsgActivityLandingPrizeOpen = tmp;
    }

    private void OnMsgActivityRewardGetResult(MsgBase msg)
    {
        MsgActivityRewardGetResult tmp = msg as MsgActivityRewardGetResult;
        bool flag = false;
        // ErrorId 0 is success and asks ProxyPlayer to send the rewards. Values 1 to 4 each queue
        // a localized message, and 5 or any other value shows nothing.
        if (tmp.ErrorId == 0)
        {
            flag = true;
            ProxyPlayer.Instance.ActivitySendRewards();
        }
        else if (tmp.ErrorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.THE_WRONG_LOCATION));
        }
        else if (tmp.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.REWARD_DOES_NOT_EXIST));
        }
        else if (tmp.ErrorId == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.REWARD_OVERDUE));
        }
        else if (tmp.ErrorId == 4)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.DO_NOT_MEET_THE_CONDITIONS));
        }
        else if (tmp.ErrorId == 5)
        {
        }

        if (!flag)
        {
            return;
        }

        int rewardId = tmp.RewardId;
        // The claimed reward must be in the current definitions, because rewardData is read
        // without a null check.
        ActivityRewardData rewardData = FindActivityRewardData(rewardId);
        // Item id to count, handed to Common.TipReward.
        Dictionary<int, int> tipreward = new Dictionary<int, int>();
        if (rewardData.PreRewardId == -2) //判断是否是选择奖励
        {
            if (tmp.ChangeId == 0) //0表示是选择奖励的第一个
            {
                // Ids 0 and -1 both mean the slot holds no item, so the slot is skipped.
                if (rewardData.RewardId1 != 0 && rewardData.RewardId1 != -1)
                {
                    tipreward.Add(rewardData.RewardId1, rewardData.RewardCount1);
                }
            }
            else //1表示是选择奖励的第二个
            {
                if (rewardData.RewardId2 != 0 && rewardData.RewardId2 != -1)
                {
                    tipreward.Add(rewardData.RewardId2, rewardData.RewardCount2);
                }
            }
        }
        else
        {
            // A normal reward shows both slots. Example: RewardId1 1001 with count 5 and RewardId2
            // -1 gives a tip of {1001: 5}.
            if (rewardData.RewardId1 != 0 && rewardData.RewardId1 != -1)
            {
                tipreward.Add(rewardData.RewardId1, rewardData.RewardCount1);
            }
            if (rewardData.RewardId2 != 0 && rewardData.RewardId2 != -1)
            {
                tipreward.Add(rewardData.RewardId2, rewardData.RewardCount2);
            }
        }

        Common.TipReward(tipreward, 0);
    }

    /// <summary>
    /// Linear search by reward Id. Unlike the other reward lookups, it returns null instead of
    /// throwing when no reward data has arrived.
    /// </summary>
    public ActivityRewardData FindActivityRewardData(int rewardId)
    {
        if (MsgActivityRewardData == null)
        {
            return null;
        }
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.Id == rewardId)
            {
                return data;
            }
        }
        return null;
    }

    public ActivityShowData FindActivityRewardShowData(int activityId)
    {
        // Searches ShowDatas in its sorted order and returns the first entry for activityId, or
        // null.
        foreach (var data in MsgActivityShow.ShowDatas)
        {
            if (data.ActivityId == activityId)
            {
                return data;
            }
        }
        return null;
    }

    public ActivityRewardData FindLastRewardIdBySameActivity(int rewardId)
    {
        // rewardId must exist, since rewardData is dereferenced without a check.
        ActivityRewardData rewardData = FindActivityRewardData(rewardId);
        ActivityRewardData lastRd = null;
        // Scans RewardDatas in list order, keeping the latest same-activity reward with a smaller
        // Id seen before the target. Reaching the target returns it, so entries after the target
        // never count. Example: activity order 10, 12, 11 with target 11 gives 10, and a target
        // listed first gives null.
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.ActivityId == rewardData.ActivityId)
            {
                if (data.Id == rewardData.Id)
                {
                    if (lastRd == null)
                    {
                        return null;
                    }
                    else
                    {
                        return lastRd;
                    }
                }
                else
                    if (data.Id < rewardData.Id)
                {
                    lastRd = data;
                }
            }
        }
        return lastRd;
    }

    public int GetActivityRewardShowDataIndexFromSameType(int activityId)
    {
        // activityId must match a show entry, since its ActivityRewardType is read directly.
        var activityData = FindActivityRewardShowData(activityId);
        var list1 = new List<ActivityShowData>();
        // Finds the activity's position among show entries of the same ActivityRewardType, in
        // sorted order. Example: types A, B, A, A with the target as the third entry gives 1.
        foreach (var data in MsgActivityShow.ShowDatas)
        {
            if (data.ActivityRewardType == activityData.ActivityRewardType)
                list1.Add(data);
        }
        for (int i = 0; i < list1.Count; i++)
        {
            if (list1[i].ActivityId == activityId)
                return i;
        }
        return 0;
    }

    public int GetActivityRewardDataCount(int activityId)
    {
        var count = 0;
        // Counts the reward definitions that belong to activityId; 0 when there are none.
        foreach (var data in MsgActivityRewardData.RewardDatas)
        {
            if (data.ActivityId == activityId)
            {
                count++;
            }
        }
        return count;
    }

    public override void End()
    {
        // base.End unsubscribes first. Clearing the singleton means the next Instance read builds
        // a fresh proxy with empty state and new subscriptions.
        base.End();
        Instance = null;
    }

    private void OnToCode(object key)
    {
        // Sends the payload's string form into a new NetSendLoginGameToCode, which is not kept.
        new NetSendLoginGameToCode(key.ToString());
    }
}
