/*
 * Builds one tab of the task window. RefreshData returns every shown TaskItem to a queue-based
 * pool, walks ProxyTask's sorted task list, and re-creates items for tasks of this panel's
 * Task_Type that pass a state filter, stacked 110 units apart. InitData then picks a chapter task
 * through GetMainChap and feeds it to the header labels, TaskRewardPanel and WomanTalk. Type-6
 * score tasks go to TaskScoreSchedule on every refresh. Update runs the MissionS countdown and a
 * talk step that TaskRewardPanel.OnGetRewardBtn arms by setting NextTalkStep to 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

//任务面板
public class TaskPanel : MonoBehaviour {
    public TaskType Task_Type;
    public GameObject TaskItemPref;//任务Item预设
    public UIScrollView ScrollView;

    public UIGrid AliveTaskItemsRoot;//生成的任务Items父节点[右边的scrollview]

    public TaskScoreSchedule TaskScoreSchedule; //任务成长顶端的积分栏

    public TaskRewardPanel TaskRewardPanel;

    public GameObject PoolTaskItemsRoot;//对列Items父节点

    public UILabel TaskTitle;//章节标题

    public UILabel TaskDesc;//章节描述

    public WomanTalk WomanTalk;

    #region drop

    /// <summary>
    /// Chapter task shown in the header; kept between refreshes so GetMainChap can fall back to it.
    /// </summary>
    private DataTask _mainChap;//主任务章节
    #endregion

    #region 全局变量

    /// <summary>
    /// Inactive items parked under PoolTaskItemsRoot; RecycleAllItem fills it and ProvideOneItem
    /// drains it.
    /// </summary>
    private Queue<TaskItem> TaskItemPool = new Queue<TaskItem>();// 任务Item 对象池

    /// <summary>
    /// Items currently shown, in display order; its Count also sets the next item's y offset in
    /// EnqueueTaskItem.
    /// </summary>
    private Queue<TaskItem> TaskItems = new Queue<TaskItem>();//生成的任务Items

    #endregion
    #region 函数

    public void Init() {
        TaskItemPref.SetActive(false);
        RefreshData();
        if (GuideManager.Inst.IsGuideRuning()) {
            // When a guide is running at init, dragging the list is disabled; nothing in this
            // class turns it back on.
            ScrollView.enabled = false;
        }

    }

    void Update() {

        // TaskRewardPanel.OnGetRewardBtn sets step 1 after a claim. Only the GrowTask panel
        // consumes it, and only once no guide runs. It then stores step 2 in both ProxyTask and
        // PlayerPrefs, so it does not fire again on the next frame.
        if (!GuideManager.Inst.IsGuideRuning() && ProxyTask.Instance.NextTalkStep == 1 && Task_Type == TaskType.GrowTask) {
            WomanTalk.WomanTalkClick();
            PlayerPrefs.SetInt("TalkStep", 2);
            ProxyTask.Instance.NextTalkStep = 2;
        }

        if (Task_Type == TaskType.MissionS) {
            // This runs every frame on the MissionS panel, so any title set in InitData is
            // overwritten with the time remaining until MissionSTime.
            TaskTitle.text = UITools.ParseDataToTimes((GameRunningData.Instance.MissionSTime-Time.time));
        }
    }

    /// <summary>
    /// When nothing matches, the chapter chosen before stays selected, in its state as last sent
    /// (a claimed chapter shows as claimed).
    /// For MissionS the first entry with sgroup 4 is taken whatever its state; other types take the
    /// first one not yet complete.
    /// </summary>
    void GetMainChap(TaskType type) {
        if (ProxyTask.Instance.TaskDict == null || ProxyTask.Instance.TaskDict.Count == 0)
            return;
        // Reload the previous chapter by id so the fallback reflects the latest state sent; the
        // out parameter overwrites _mainChap with whatever the lookup returns.
        if (_mainChap != null)
            ProxyTask.Instance.TaskDict.TryGetValue(_mainChap.id, out _mainChap);
        // The first match in the dictionary's enumeration order wins.
        foreach (DataTask item in ProxyTask.Instance.TaskDict.Values) {
            if (item == null||item.mission==null)
                continue;
            if (type != TaskType.MissionS) {
                if (item.mission.type == (int)type) {
                    if (item.stat != AchievementType.Task_Complete) {
                        _mainChap = item;
                        break;
                    }
                }
            }
            else {
                if (item.mission.sgroup == 4) {
                    _mainChap = item;
                    break;
                }
            }
           
        }
    }

    private void InitData() {
        switch (Task_Type) {
            case TaskType.DailyTask:
                TaskTitle.gameObject.SetActive(true);
                TaskDesc.gameObject.SetActive(true);
                TaskTitle.text = LanguageManager.GetText(LanguageKey.WINTASK_TASK_DAILY);
                break;
            case TaskType.GrowTask:
                // The GrowTask tab shows the chapter found among GrowRewardTask entries, not among
                // GrowTask ones.
                GetMainChap(TaskType.GrowRewardTask);

                if (_mainChap != null) {
                    TaskTitle.gameObject.SetActive(true);
                    TaskTitle.text = _mainChap.mission.chaptername;
                    TaskDesc.gameObject.SetActive(true);
                    TaskDesc.text = _mainChap.mission.chapterdes;
                    TaskRewardPanel.UpdateData(_mainChap);
                    WomanTalk.UpdateData(_mainChap);
                }
                else {
                    TaskTitle.text = LanguageManager.GetText(LanguageKey.WINTASK_ALL_FINISH);
                    // Once no chapter is found, the talk character is hidden; this method only
                    // ever hides it.
                    WomanTalk.gameObject.SetActive(false);
                    TaskDesc.text = string.Empty;
                }
                break;
            case TaskType.MissionS:
                GetMainChap(TaskType.MissionS);
                if (_mainChap!= null) {
                    TaskDesc.text = _mainChap.mission.chapterdes;
                    TaskRewardPanel.UpdateData(_mainChap);
                }
                else { 
                    TaskTitle.text = LanguageManager.GetText(LanguageKey.WINTASK_ALL_FINISH);
                    TaskDesc.text = string.Empty;
                }

                break;
        }
    }

    private void AddRepositionFinish() {
        float delayTime = 0;
        // Staggers a scale-in per shown item: each child grows from 0.5 to 1 over 0.2 s, starting
        // 0.1 s after the previous one. With four items, the last starts at 0.3 s and ends at 0.5
        // s.
        for (int j = 0; j < AliveTaskItemsRoot.transform.childCount; j++) {
            GameObject obj = AliveTaskItemsRoot.transform.GetChild(j).gameObject;
            GameObject objBg = obj.transform.FindChild("Root").gameObject;
            TweenScale twPos = obj.AddComponent<TweenScale>();
            twPos.to = Vector3.one;
            twPos.from = Vector3.one * 0.5f;
            twPos.delay = delayTime;
            delayTime += 0.1f;
            twPos.duration = 0.2f;
            twPos.animationCurve = null;
            twPos.ignoreTimeScale = true;
            twPos.method = UITweener.Method.EaseInOut;
            // The tween removes itself when done, so the next refresh adds a fresh component
            // instead of piling them up.
            EventDelegate.Add(twPos.onFinished, delegate () {
                Destroy(twPos);
            });
        }
    }

    public void RefreshData(bool effect = true) {
        // Default view: all three states, with tasks of fully complete sgroups hidden on the
        // growth tabs.
        List<int> validStates = new List<int>() { AchievementType.Task_Runing, AchievementType.Task_CanGet, AchievementType.Task_Complete };
        List<TaskType> groupCompleteTask = new List<TaskType>() { TaskType.GrowTask, TaskType.GrowRewardTask };
        RefreshData(validStates, groupCompleteTask, effect);
        InitData();
    }

    /// <summary>
    /// 根据成就数据刷新界面
    /// </summary>
    public void RefreshData(List<int> states, List<TaskType> groupCompleteTasks = null, bool effect = true) {
        // Recycling first lets CreateTaskItem reuse every existing item, and it empties TaskItems
        // so positions restart at y = 0.
        RecycleAllItem();
        ProxyTask.Instance.SortAllTaskList();
        List<DataTask> scoreTaskList = new List<DataTask>();
        if (ProxyTask.Instance.TaskDict != null && ProxyTask.Instance.TaskDict.Count > 0) {
            foreach (DataTask data in ProxyTask.Instance.DataList) {
                if (data.type == (int)Task_Type) {
                    // A task passes if it is flagged to show after finishing or its state is in
                    // states; it must then also have Show set.
                    if ((data.ShowAfterFinish || states.Contains(data.stat))) {
                        if (data.Show && data.mission.sgroup != 4) {  //sgroup==4主线任务主界面不显示
                            // A task is hidden here only when its type is listed and ProxyTask
                            // reports its whole sgroup complete. For example, a GrowTask in a
                            // finished group is skipped by RefreshData(bool) but shown by the
                            // Invoke_ tabs, which pass null.
                            if (groupCompleteTasks == null || !groupCompleteTasks.Contains((TaskType)data.type)
                                || !ProxyTask.Instance.SGroupAllComplete(data.mission.sgroup)) {
                                CreateTaskItem(data);
                            }
                        }
                    }
                }

                // Type-6 score tasks are collected regardless of this panel's type and the state
                // filter.
                if (data.type == 6) {
                    scoreTaskList.Add(data);
                }
            }
        }

        if (TaskScoreSchedule != null) {
            TaskScoreSchedule.UpdateData(scoreTaskList);
        }

        // effect = false skips both the scroll reset and the scale-in animation.
        if (effect) {
            ReadyReposition();
        }
    }

    void ReadyReposition() {
        ScrollView.ResetPosition();
        // The method is called by its string name, so renaming AddRepositionFinish stops the
        // animation without a compile error.
        Invoke("AddRepositionFinish", 0.2f);
    }

    void Reposition() {
        ScrollView.ResetPosition();
    }

    void ReqPickTask(int taskId) {
        new NetSendGetTaskPrize(taskId);
    }

    void CreateTaskItem(DataTask dataTask) {
        TaskItem item = null;
        if (TaskItemPool.Count > 0) {
            item = ProvideOneItem();
        }
        else {
            // A new instance goes into the pool and straight back out through ProvideOneItem, so
            // it gets the same parenting and position as a recycled one.
            item = ((GameObject)Instantiate(TaskItemPref.gameObject)).GetComponent<TaskItem>();
            TaskItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolTaskItemsRoot.transform;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            if (TaskItemPool.Count > 0) {
                item = ProvideOneItem();
            }
        }
        item.UpdateUI(dataTask, ScrollView);
    }

    void RecycleAllItem() {
        while (TaskItems.Count > 0) {
            TaskItem item = TaskItems.Dequeue();
            TaskItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolTaskItemsRoot.transform;
        }
    }

    TaskItem ProvideOneItem() {
        TaskItem item = TaskItemPool.Dequeue();
        EnqueueTaskItem(item);
        return item;
    }

    void EnqueueTaskItem(TaskItem item)  {
        item.transform.parent = AliveTaskItemsRoot.transform;
        item.transform.localScale = Vector3.one;
        // Items are stacked by hand: the third item (Count 2) sits at y = -220, and the UIGrid is
        // not repositioned here.
        item.transform.localPosition = new Vector3(0, -110 * TaskItems.Count, 0);
        item.gameObject.SetActive(true);
        TaskItems.Enqueue(item);
    }

    /// <summary>
    /// The tab handlers pass no groupCompleteTasks, so completed-group filtering applies only in
    /// RefreshData(bool).
    /// </summary>
    public void Inovke_ShowAll() {
        gameObject.SetActive(true);
        List<int> validStates = new List<int>() { AchievementType.Task_Runing, AchievementType.Task_CanGet, AchievementType.Task_Complete };
        RefreshData(validStates);
        InitData();
    }

    public void Invoke_ShowUnFinish() {
        gameObject.SetActive(true);
        List<int> validStates = new List<int>() { AchievementType.Task_Runing };
        RefreshData(validStates);
        InitData();
    }

    public void Invoke_ShowFinish() {
        gameObject.SetActive(true);
        List<int> validStates = new List<int>() { AchievementType.Task_CanGet, AchievementType.Task_Complete };
        RefreshData(validStates);
        InitData();
    }
    #endregion
}
