/*
 * Orders DataTask entries for sorting: tasks whose behavior is the batch-charge condition follow
 * their own rules, and the rest are ordered by status group and then by id. A negative result puts
 * x before y.
 */
using UnityEngine;

public class TaskComparison
{

    public TaskComparison()
    {
    }

    public int Compare(DataTask x, DataTask y)
    {
        // When x is a batch-charge task, its status decides: a claimable one sorts ahead, and one
        // that is neither claimable nor complete sorts ahead unless y is claimable.
        if (x.behavior == (int)LimitActivityCondition.BatchCharge)
        {
            if (x.stat == AchievementType.Task_CanGet)
            {
                return -1;
            }
            else if (x.stat == AchievementType.Task_Complete)
            {
                if (y.stat == AchievementType.Task_Complete)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (y.stat == AchievementType.Task_CanGet)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        else if (y.behavior == (int)LimitActivityCondition.BatchCharge)
        {
            if (y.stat == AchievementType.Task_CanGet)
            {
                return 1;
            }
            else if (y.stat == AchievementType.Task_Complete)
            {
                if (x.stat == AchievementType.Task_Complete)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (x.stat == AchievementType.Task_CanGet)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            return -1;
        }
        if (y == null)
        {
            return 1;
        }
        int value = 0;
        // Equal statuses sort by ascending id: x.id 5 and y.id 3 give 2, so y comes first.
        if (x.stat == y.stat)
        {
            value = x.id - y.id;
            return value;
        }
        else if (x.stat == AchievementType.Task_Receive)
        {
            return -1;
        }
        else if (y.stat == AchievementType.Task_Receive)
        {
            return 1;
        }
        else if(x.stat == AchievementType.Task_Activity || x.stat == AchievementType.Task_Task)
        {
            return -1;
        }
        else if (y.stat == AchievementType.Task_Activity || y.stat == AchievementType.Task_Task)
        {
            return 1;
        }
        return value;
        
    }

}
