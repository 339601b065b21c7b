/*
 * Builds the left-hand list of activity entries for one group id and reuses entry objects through
 * a pool. Init runs the build only once per panel. RefreshPanel returns live entries to the pool
 * and then adds one entry per matching activity, taking it from the pool when possible and
 * otherwise instantiating the prefab. Live entries are kept in a queue in display order and
 * stacked downward. The first entry ever created is clicked automatically, and every entry's click
 * callback updates which entry looks selected.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
using CSUI;
using System;
public class RewardModeListPanel : MonoBehaviour
{
    public UIScrollView ScrollView;
    public UIGrid AliveActivityItemsRoot;
    /// <summary>
    /// 活动栏的预制。
    /// </summary>
    public GameObject activityItemPref;
    private ActivityRewardPanelManager _manager;
    public GameObject PoolActivityItemsRoot;

    /// <summary>
    /// Set after the first created entry and never reset, so the automatic click happens once per
    /// panel lifetime.
    /// </summary>
    bool haveStartToggle;

    public ActivityRewardPanelManager Manager
    {
        get { return _manager; }
    }

    private bool _init;

    private Queue<ActivityRewardSelectItem> ActivityItems = new Queue<ActivityRewardSelectItem>();

    public Queue<ActivityRewardSelectItem> GetActivityItems()
    {
        return ActivityItems;
    }

    private Queue<ActivityRewardSelectItem> ActivityItemPool = new Queue<ActivityRewardSelectItem>();
  
    private void Start()
    {
        activityItemPref.SetActive(false);
    }
    [NonSerialized]
    public bool refreshSuccess = true;
    public void Init(ActivityRewardPanelManager manager,int ID)
    {
        _manager = manager;
        // The manager is stored even on repeat calls; when ShowDatas is null, _init stays false,
        // so a later Init builds the list.
        if (_init)
            return;
        
        if (ProxyActivity.Instance.MsgActivityShow.ShowDatas == null)
            return;
        RefreshPanel(ID);
        _init = true;
    }
    public void ShowFirstRecharge()
    {
        foreach (var i in ActivityItems)
        {
            // Clicks the first live entry with activity id 99999, if any; otherwise nothing
            // happens.
            if (i.Data.ActivityId == 99999)
            {
                i.Invoke_Click();
                break;
            }
        }
    }
    /// <summary>
    /// 更新活动列表
    /// </summary>
    private void RefreshPanel(int Id)
    {

        int n = 0;
        RecycleAllItem();
        foreach (ActivityShowData data in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
        {
            // PopTip activities are never listed.
            if (data.ActivityRewardType == ActivityRewardType.PopTip)
            {
            }
            else
            {
                // Only activities whose BaoliuId4 matches the requested id are listed. Among
                // those, only ones with progress data or of content or picture type are included.
                if (Id == data.BaoliuId4)
                {
                    if (ProxyActivity.Instance.CheckProgressesByActivityId(data) || data.ActivityRewardType == ActivityRewardType.content ||
                        data.ActivityRewardType == ActivityRewardType.pic)
                    {
                        CreateActivityItem(data);
                        n++;
                    }
                }
            }
        }
        // False when nothing was listed.
        refreshSuccess = (n > 0);
    }


    private void RecycleAllItem()
    {
        while (ActivityItems.Count > 0)
        {
            ActivityRewardSelectItem item = ActivityItems.Dequeue();
            ActivityItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolActivityItemsRoot.transform;
        }
    }

    private ActivityRewardSelectItem ProvideOneItem()
    {
        // Callers check that the pool is non-empty first, since Dequeue throws on an empty queue.
        ActivityRewardSelectItem item = ActivityItemPool.Dequeue();
        EnqueueTaskItem(item);
        return item;
    }

    private void EnqueueTaskItem(ActivityRewardSelectItem item)
    {
        item.transform.parent = AliveActivityItemsRoot.transform;
        item.transform.localScale = Vector3.one;
        // Each entry is placed 85 units below the previous one: the third entry (count 2) lands at
        // y -170.
        item.transform.localPosition = new Vector3(0, ActivityItems.Count * -85, 0);
        item.gameObject.SetActive(true);
        item.onCallback = onClick;
        ActivityItems.Enqueue(item);
    }
    private void onClick(int Id)
    {
        foreach (var item in ActivityItems)
        {
            // Exactly the entries with the clicked id turn white; all others get the unselected
            // color.
            if (item.Data.ActivityId == Id)
            {
                item.OnSelete(true);
            }
            else
                item.OnSelete(false);
        }
    }

    private void CreateActivityItem(ActivityShowData data)
    {
        ActivityRewardSelectItem item = null;
        if (ActivityItemPool.Count > 0)
        {
            item = ProvideOneItem();
        }
        else
        {

            // The pool is empty on this branch, so the fresh item is put in the pool, initialised,
            // and then dequeued again as the same item into the live list.
            item = ((GameObject)Instantiate(activityItemPref.gameObject)).GetComponent<ActivityRewardSelectItem>();
            ActivityItemPool.Enqueue(item);
            item.gameObject.SetActive(true);
            item.transform.parent = PoolActivityItemsRoot.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.Init(data, this);
            if (ActivityItemPool.Count > 0)
            {
                item = ProvideOneItem();
            }
        }

        if (!haveStartToggle)
        {
            item.Invoke_Click();
        }
        haveStartToggle = true;
    }
}
