/*
 * Guide step that advances only when a daily task reward can be claimed. It scans the claimable
 * daily task list for any entry in the Task_CanGet state. If one exists, it ends the step and
 * broadcasts a task guide update; otherwise the step stays open.
 */
using UnityEngine;
using Guide;
using System.Collections.Generic;

public class JudgeTaskGetRewardBehaviour : GuideBehaviourBase
{
    public JudgeTaskGetRewardBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        List<DataTask> taskDailyTaskCanGetList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.DailyTask);
        int taskListcount = 0;
        DataTask taskDailyTaskData = null;
        bool isCanGetTask = false;
        for (int i = 0; i < taskDailyTaskCanGetList.Count; i++)
        {
            taskDailyTaskData = taskDailyTaskCanGetList[i];
            if (taskDailyTaskData.stat == AchievementType.Task_CanGet)
            {
                isCanGetTask = true;
                break;
            }
        }
        if (!isCanGetTask)
        {
            return;
        }
        GuideManager.Inst.RunStepEnd();
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_TASK.UPDATE_TASK_GUIDE.ToString());
    }
}
