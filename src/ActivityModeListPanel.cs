/*
 * Builds the activity tab list from GameProData's activity table. It reuses entry objects through
 * two queues: ActivityItems holds the live entries and ActivityItemPool holds the hidden ones.
 * RefreshPanel recycles every live entry, then creates one entry per visible activity. The first
 * entry is clicked automatically, or, during a guide, the entry whose type matches the guide step.
 * Broadcast listeners and the reward shortcut select entries by activity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broadcast;
using UnityEngine;
using CSUI.Core;

public class ActivityModeListPanel : MonoBehaviour
{
    /// <summary>
    /// Live entries in display order, which is also the order used for selection passes.
    /// </summary>
    private Queue<ActivityDataItem> ActivityItems = new Queue<ActivityDataItem>();

    private Queue<ActivityDataItem> ActivityItemPool = new Queue<ActivityDataItem>();

    /// <summary>
    /// Private and only ever set to true, so the non-guide auto-click happens just once for the
    /// lifetime of this panel.
    /// </summary>
    private bool haveStartToggle = false;

    private List<DataActivity> _achieveMedalActivityList = new List<DataActivity>();

    public GameObject activityItemPref;

    public UIGrid AliveActivityItemsRoot;

    public GameObject PoolActivityItemsRoot;

    //活动经理
    private ManagerExcitingActivities _manager;

    public ManagerExcitingActivities Manager
    {
        get { return _manager; }
    }

    private void Start()
    {
        // The listeners added here are released in OnDestroy with the same keys.
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.GO_TO_REWARD_PANEL.ToString(), OpenRewardPanelIme);
        activityItemPref.SetActive(false);
        BroadcastMsg.Instance.AddListener<ActivityType>(MSG_HUD.OPEN_ACTIVITY_PANEL.ToString(), OnActivityPanel);
    }

    private void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<ActivityType>(MSG_HUD.OPEN_ACTIVITY_PANEL.ToString(), OnActivityPanel);
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.GO_TO_REWARD_PANEL.ToString(), OpenRewardPanelIme);
    }

    public void RefreshPanel(ManagerExcitingActivities manager)
    {
        _manager = manager;
        RecycleAllItem();
        var FixedList = GameProData.Inst().ActivityData.AllActivityList;//固定活动数据
        _achieveMedalActivityList.Clear();
        foreach (var item in FixedList)
        {
            _achieveMedalActivityList.Add(item.Value);
        }

        // Activities with activityShow false are skipped. Ids of 103 and above are listed only if
        // at least one ShowDatas entry has a matching BaoliuId4.
        foreach (var item in _achieveMedalActivityList)
        {
            if (!item.activityShow)
            {
                continue;
            }

            if (item.id >= 103)
            {
                int i = 0;
                foreach (var data in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
                {
                    if (data.BaoliuId4 == item.id)
                        i++;
                }
                if (i <= 0)
                {
                    continue;
                }
            }
            CreateActivityItem(item);
        }
    }

    private void RecycleAllItem()
    {
        // Moves every live entry back to the pool, hiding it and reparenting it under the pool
        // root.
        while (ActivityItems.Count > 0)
        {
            ActivityDataItem item = ActivityItems.Dequeue();

            ActivityItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolActivityItemsRoot.transform;
        }
    }

    private ActivityDataItem ProvideOneItem()
    {
        // Dequeue needs a non-empty pool. Callers check the count first.
        ActivityDataItem itm = ActivityItemPool.Dequeue();

        EnqueueTaskItem(itm);

        return itm;
    }

    private void EnqueueTaskItem(ActivityDataItem item)
    {
        ActivityItems.Enqueue(item);

        // Adds the entry to the grid and asks the grid to reposition, so it takes its place in the
        // layout.
        AliveActivityItemsRoot.AddChild(item.transform);
        AliveActivityItemsRoot.enabled = true;
        AliveActivityItemsRoot.repositionNow = true;
        item.gameObject.SetActive(true);
    }

    private void CreateActivityItem(DataActivity dataActivity)
    {
        ActivityDataItem item = null;
        // Reuses a pooled entry when one exists. Otherwise it instantiates one, places it in the
        // pool, and immediately takes it back out, so every entry goes through the same activation
        // path.
        if (ActivityItemPool.Count > 0)
        {
            item = ProvideOneItem();
        } 
        else
        {
            item = ((GameObject)Instantiate(activityItemPref.gameObject)).GetComponent<ActivityDataItem>();

            ActivityItemPool.Enqueue(item);

            item.gameObject.SetActive(true);

            item.transform.parent = PoolActivityItemsRoot.transform; 

            item.transform.localScale = new Vector3(1, 1, 1);

            // An initial offset of 191 per live entry. The grid reposition then sets the final
            // layout.
            item.transform.localPosition = new Vector3(0, 191 * ActivityItems.Count, 0);
            if (ActivityItemPool.Count > 0)
            {
                item = ProvideOneItem();
            }
        }

        item.Init(dataActivity,this);

        item.UpdateUI();
        if (GuideManager.Inst.IsGuideRuning())//当有引导的时候
        {
            // While a guide runs, only the entry whose type matches the guide's clickType is
            // clicked. That click also sets haveStartToggle.
            if (GuideManager.Inst.guideData.clickType == (int)dataActivity.type)
            {
                item.transform.GetComponent<ActivityDataItem>().Invoke_Click();
                haveStartToggle = true;
            }
        }
        else
        {
            if (!haveStartToggle)
            {
                item.transform.GetComponent<ActivityDataItem>().Invoke_Click();
            }

            haveStartToggle = true;
        }
    }

    public void UpdateNameDisplay(ActivityDataItem Item)
    {
        foreach (var item in ActivityItems)
        {
            // Compares by reference, so exactly the given entry is selected and all others are
            // unselected.
            if (Item == item)
            {
                item.Select();
            }else item.UnSelect();
        }
    }

    private void OnActivityPanel(ActivityType type)
    {
        foreach (var item in ActivityItems)
        {
            // Every live entry of the requested type is clicked and selected.
            if (item.DataActivity.type == type)
            {
                item.Invoke_Click();
                item.Select();
            }
            else item.UnSelect();
        }
    }

    //检索出ActivityId对应的活动type并执行行为
    public void OnActivityPanel(int ActivityID)
    {

        // Resolves the id to its type and selects by type, so all entries sharing that type are
        // selected.
        foreach (var item in _achieveMedalActivityList)
        {
            
            if (ActivityID == item.id)
            {
                 OnActivityPanel(item.type);
            }
        }
    }

    private  void OpenRewardPanelIme()
    {
        foreach (var item in ActivityItems)
        {
            // Opens each Reward entry and also asks the manager to show the first-recharge view
            // for that activity id.
            if (item.DataActivity.type == ActivityType.Reward)
            {
                item.Invoke_Click();
                item.Select();
                _manager.ShowFirstRecharge(item.DataActivity.id);
            }
            else item.UnSelect();
        }
        
    }
}
