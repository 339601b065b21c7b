/*
 * Keeps the client's task list in step with server task messages, answers task-related requests
 * and offers queries over the cached tasks. AddListener first restores the saved talk step and
 * then subscribes each handler to a stringified ServiceEvent code, and ReleaseListener must
 * unsubscribe the same keys with the same generic types. Incoming task data and deletions update
 * TaskDict and its per-sgroup index SGroupTaskDict together, then broadcast a change message. The
 * query methods only read TaskDict or SGroupTaskDict, while SortAllTaskList rebuilds DataList from
 * TaskDict. End clears the singleton, so the next Instance access builds a fresh proxy with empty
 * dictionaries.
 */
using Broadcast;
using System.Collections.Generic;
using UnityEngine;

public class ProxyTask : ProxyBase
{
    private static ProxyTask _instance = null;

    /// <summary>
    /// Next talk step, restored from PlayerPrefs when listeners are added; 1 if nothing was saved.
    /// </summary>
    public int NextTalkStep = 0;
    /// <summary>
    /// Derived from the server month value in OnGetSTime.
    /// </summary>
    public int CurMonth = 1;

    /// <summary>
    /// Every known task keyed by task id; the source of truth for all queries.
    /// </summary>
    public Dictionary<int, DataTask> TaskDict = new Dictionary<int, DataTask>();

    /// <summary>
    /// Same DataTask objects grouped first by mission sgroup, then by task id.
    /// </summary>
    public Dictionary<int, Dictionary<int, DataTask>> SGroupTaskDict = new Dictionary<int, Dictionary<int, DataTask>>();

    /// <summary>
    /// Sorted snapshot of TaskDict, valid only after SortAllTaskList has run.
    /// </summary>
    public List<DataTask> DataList = new List<DataTask>();

    public ProxyTask() : base(ProxyType.ProxyTask)
    {
    }

    public static ProxyTask Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyTask();
            }
            return _instance;
        }
        set { _instance = value; }
    }


    public override void End()
    {
        base.End();
        // Dropping the singleton means later Instance calls create a new proxy instead of reusing
        // this ended one.
        Instance = null;
    }

    public override void AddListener()
    {
        // Runs before subscribing so NextTalkStep is set even if no server message arrives.
        GetMissionTalkNum();
        // This key carries a plain object payload, unlike the MsgBase handlers below.
        BroadcastMsg.Instance.AddListener<object>(((ushort)ServiceEvent.C_INVITE_FRIEND_CN).ToString(), OnInviteFriendCn);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ServiceEvent.S_TASK_RECEIVE_GET_REWARD).ToString(),
            OnGetTaskPrize);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ServiceEvent.S_TASK_DATA).ToString(), OnGetDataTask);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ServiceEvent.S_TASK_DELETE).ToString(), OnRemoveDataTask);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ServiceEvent.S_TASK_REFRESH).ToString(),
            OnRefreshTaskItem);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ServiceEvent.S_MISSION_TIME).ToString(), OnGetSTime);
    }

    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<object>(((ushort) ServiceEvent.C_INVITE_FRIEND_CN).ToString(),
            OnInviteFriendCn);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ServiceEvent.S_TASK_RECEIVE_GET_REWARD).ToString(),
            OnGetTaskPrize);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ServiceEvent.S_TASK_DATA).ToString(),
            OnGetDataTask);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ServiceEvent.S_TASK_DELETE).ToString(),
            OnRemoveDataTask);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ServiceEvent.S_TASK_REFRESH).ToString(),
            OnRefreshTaskItem);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ServiceEvent.S_MISSION_TIME).ToString(),
            OnGetSTime);
    }

    /// <summary>
    /// Reads the "TalkStep" PlayerPrefs key; a missing key falls back to step 1.
    /// </summary>
    private void GetMissionTalkNum()
    {
        if (PlayerPrefs.HasKey("TalkStep"))
        {
            NextTalkStep = PlayerPrefs.GetInt("TalkStep");
        }
        else
        {
            NextTalkStep = 1;
        }
    }

    private void OnInviteFriendCn(object key)
    {
        // Constructing the send object is the whole action; key is turned into a string first.
        new NetSendInviteFriendCn(key.ToString());
    }

    private void OnGetDataTask(MsgBase msg)
    {
        var mData = msg as MsgReceiveTaskData;
        // Indexer assignment inserts a new task or replaces an existing one with the same id.
        TaskDict[mData.DataTask.id] = mData.DataTask;

        // Creates the inner dictionary the first time a task of this sgroup arrives.
        if (!SGroupTaskDict.ContainsKey(mData.DataTask.mission.sgroup))
        {
            SGroupTaskDict[mData.DataTask.mission.sgroup] = new Dictionary<int, DataTask>();
        }
        SGroupTaskDict[mData.DataTask.mission.sgroup][mData.DataTask.id] = mData.DataTask;

        // Broadcast after both dictionaries are updated, so listeners see a consistent state.
        BroadcastMsg.Instance.Broadcast(MSG_TASK.UPDATE_TASK_DATA.ToString());
        MsgTaskRedPoint redPoint = new MsgTaskRedPoint();
    }

    private void OnRemoveDataTask(MsgBase msg)
    {
        MsgReceiveTaskDelete mData = msg as MsgReceiveTaskDelete;
        // Unknown ids skip removal and the broadcast, but the red-point message below is still
        // built.
        if (TaskDict.ContainsKey(mData.TaskId))
        {
            // The task is read before removal because its sgroup, id and type are needed
            // afterwards.
            DataTask data = TaskDict[mData.TaskId];
            TaskDict.Remove(mData.TaskId);

            if (SGroupTaskDict.ContainsKey(data.mission.sgroup) &&
                SGroupTaskDict[data.mission.sgroup].ContainsKey(mData.TaskId))
            {
                SGroupTaskDict[data.mission.sgroup].Remove(mData.TaskId);
            }

            BroadcastMsg.Instance.Broadcast(MSG_TASK.REMOVE_TASK_DATA.ToString(), data.id, (TaskType)data.type);
        }
        MsgTaskRedPoint redPoint = new MsgTaskRedPoint();
    }

    private void OnGetSTime(MsgBase msg)
    {
        var mData = msg as MsgGetSTime;
        // Integer arithmetic: for Month 201703, 201703 % 201500 = 203 and 203 / 100 = 2.
        CurMonth = mData.Month % 201500 / 100;
        GameRunningData.Instance.MissionSTime = mData.Surplus;
    }

    private void OnRefreshTaskItem(MsgBase msg)
    {
        MsgRrefreshMission mData = msg as MsgRrefreshMission;

        // Result 0 shows nothing; 2 and any value outside 1 to 4 also fall through without a tip.
        if (mData.Result == 0)
        {
            return;
        }

        var tipsText = string.Empty;

        switch (mData.Result)
        {
            case 1:
                {
                    tipsText = LanguageManager.GetText(LanguageKey.GAMESTATICDATA_0);
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] {tipsText}, null, null);
                }
                break;

            case 2:
                break;

            case 3:
                {
                    tipsText = LanguageManager.GetText(LanguageKey.GAMESTATICDATA_2);
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tipsText }, null, null);
                }
                break;

            case 4:
                {
                    // Result 4 hands off to the diamond-shortage handling instead of a text tip.
                    GameProData.Inst().ShowDiamondInsufficient();
                }
                break;
        }
    }

    /// <summary>
    /// Returns tasks of the given type whose stat is Task_CanGet; an empty list if none match.
    /// </summary>
    public List<DataTask> GetTaskCangetIdsDataByType(TaskType taskType)
    {
        var result = new List<DataTask>();

        foreach (var id in TaskDict.Values)
        {
            if ((id.type == (int) taskType) && (id.stat == AchievementType.Task_CanGet))
            {
                result.Add(id);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns false when TaskDict is empty or any task of this type is not Task_Complete; true
    /// otherwise, including when no task has this type.
    /// </summary>
    public bool GetTaskUnFinishDataByType(TaskType taskType)
    {
        if (TaskDict == null || TaskDict.Count <= 0)
        {
            return false;
        }

        foreach (var id in TaskDict.Values)
        {
            if ((id.type == (int) taskType) && (id.stat != AchievementType.Task_Complete))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Filters TaskDict by the SevenDays type; order follows dictionary enumeration.
    /// </summary>
    public List<DataTask> GetTask7daysDataList()
    {
        var result = new List<DataTask>();

        foreach (var id in TaskDict.Values)
        {
            if (id.type == (int) TaskType.SevenDays)
            {
                result.Add(id);
            }
        }

        return result;
    }

    public List<DataTask> GetTaskRechargeDataList()
    {
        var result = new List<DataTask>();

        foreach (var id in TaskDict.Values)
        {
            if (id.type == (int) TaskType.Deposit)
            {
                result.Add(id);
            }
        }

        return result;
    }

    /// <summary>
    /// On an empty or null TaskDict it returns before clearing, so DataList keeps its previous
    /// contents.
    /// </summary>
    public void SortAllTaskList()
    {
        if (TaskDict == null)
        {
            return;
        }

        if (TaskDict.Count == 0)
        {
            return;
        }

        DataList.Clear();
        foreach (var task in TaskDict)
        {
            DataList.Add(task.Value);
        }
        // Order comes from TaskComparison.Compare.
        DataList.Sort(new TaskComparison().Compare);
    }

    private void OnGetTaskPrize(MsgBase msg)
    {
        MsgGetTaskPrize MsgData = msg as MsgGetTaskPrize;

        // Any nonzero result logs an error and shows no reward.
        if (MsgData.Result != 0)
        {
            Debug.LogError("Get Task Reward Failed!");
            return;
        }

        var mData = XmlsManager.Inst.mission.getDataById(MsgData.TaskId);

        var nItemId = new List<int>();
        var nItemNum = new List<int>();
        Taskreward TaskRewardById = null;
        var nCount = 0;

        nCount = MsgData.List.Count;

        // Slot 0 holds 0 and slot 1 holds one TipsUibase per reward entry, the shape passed to
        // ShowPropReward.
        object[] propdata = new object[2];
        propdata[0] = 0;
        object[] tempObject = new object[nCount];

        for (var i = 0; i < nCount; i++)
        {
            TipsUibase tipsuiBase = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(MsgData.List[i].ItemId, ref tipsuiBase);
            tipsuiBase.num = MsgData.List[i].Itemnum;
            tempObject[i] = tipsuiBase;
        }

        propdata[1] = tempObject;
        TipPropSubWin.ShowPropReward(propdata, null);
        // Cleared only after each entry has been copied into tempObject.
        MsgData.List.Clear();
    }

    /// <summary>
    /// False for an sgroup with no entry; true when every task in it is Task_Complete, and also
    /// when its inner dictionary is empty.
    /// </summary>
    public bool SGroupAllComplete(int sGroup)
    {
        if (SGroupTaskDict.ContainsKey(sGroup))
        {
            foreach (var pair in SGroupTaskDict[sGroup])
            {
                if (pair.Value.stat != AchievementType.Task_Complete)
                {
                    return false;
                }
            }
        }
        else
        {
            return false;
        }

        return true;
    }
}
