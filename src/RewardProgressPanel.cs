/*
 * Shows the progress bar segments of one activity above its goods panel. Init runs once to store
 * the owning panel and data and to show the panel. Start then creates one segment per reward entry
 * of that activity and fills all bars. While the panel is enabled, a broadcast carrying a reward
 * id refreshes that id's segment. After each refresh, only one current-value label is kept
 * visible.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
public class RewardProgressPanel : MonoBehaviour
{
    private ActivityRewardTaskPanel _manager;
    private bool _init;
    private List<ProgressParagraphItem> _items;
    public GameObject ItemPref;
    public UIGrid Grid;
    public ActivityShowData _data;

    public void Init(ActivityRewardTaskPanel manager, ActivityShowData data)
    {
        if (_init) return;

        _manager = manager;
        _data = data;
        _init = true;
        // The template object stays hidden; copies are activated in CreateItem.
        ItemPref.gameObject.SetActive(false);
        gameObject.SetActive(true);

    }

    private void Start()
    {
        CreateItems();
        UpdateAllProgressBar();

    }

    private void OnEnable()
    {
        // Subscribing in OnEnable and releasing in OnDisable means updates sent while the panel is
        // inactive are not received.
        BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), OnUpdateRewareProgress);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), OnUpdateRewareProgress);
    }

    public void CreateItems()
    {
        _items = new List<ProgressParagraphItem>();
        bool flag = false;
        foreach (ActivityRewardData data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            //数据的活动ID和当前的活动ID相同我们才添加
            if (data.ActivityId == _data.ActivityId)
            {
                ProgressParagraphItem item = CreateItem(data);
                if (item != null)
                {
                    item.transform.localPosition = new Vector3(_items.Count, 0, 0);
                    _items.Add(item);
                    flag = true;
                }
            }
        }
        if (_items.Count>0)
        {
            // Every cell gets the first segment's width plus a 2-unit gap. The segments share one
            // width, since each divides the same total by the same entry count.
            Grid.cellWidth = _items[0].BacSprite.width + 2;
        }
        // With no segments, the owner hides this panel and moves the goods panel up.
        _manager.SetRewardProgressPanelActive(flag);
        Grid.repositionNow = true;
    }

    public ProgressParagraphItem CreateItem(ActivityRewardData data)
    {
        // Entries with target -1 get no segment.
        if (data.Progress == -1)
            return null;
        ProgressParagraphItem item = ((GameObject)Instantiate(ItemPref.gameObject)).GetComponent<ProgressParagraphItem>();
        item.Init(this, data);
        item.transform.parent = Grid.transform;
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        return item;
    }

    public void UpdateAllProgressBar()
    {
        foreach (ProgressParagraphItem item in _items)
        {
            UpdateProgressBar(item.Data.Id);
        }
        SetProgressDisplay();
    }

    private void UpdateProgressBar(int rewardId)
    {
        // The progress is looked up by reward id, and the label cleanup runs after every single
        // update.
        MsgActivityRewardProgress progressData = ProxyActivity.Instance.ActivityRewardProgresses[rewardId];
        ProgressParagraphItem item = FindItem(rewardId);
        if (item != null)
        {
            item.UpdateProgressBar(progressData);
        }
        UpdateProgressCurValueDisplay();
    }
    /// <summary>
    /// 更新当前进度值显示
    /// </summary>
    private void UpdateProgressCurValueDisplay()
    {
        // Walks the active labels in list order and keeps the one whose target exceeds the
        // previous active one's; with active labels at targets 100 and 300, it keeps 300. When no
        // label is active, nothing changes; otherwise only the kept one stays visible.
        ProgressParagraphItem nextItem = null;
        int progress = 0;
        foreach (ProgressParagraphItem item in _items)
        {
            if (item.CurProgressLbl.gameObject.activeSelf)
            {
                if (item.Data.Progress > progress)
                {
                    nextItem = item;
                }
                progress = item.Data.Progress;
            }
        }
        if (nextItem != null)
        {
            foreach (ProgressParagraphItem item in _items)
            {
                if (item == nextItem)
                {
                    item.CurProgressLbl.gameObject.SetActive(true);
                }
                else
                {
                    item.CurProgressLbl.gameObject.SetActive(false);
                }
            }
        }
    }

    private ProgressParagraphItem FindItem(int rewardId)
    {
        foreach (ProgressParagraphItem item in _items)
        {
            // Returns the first segment with this reward id, or null.
            if (item.Data.Id == rewardId)
                return item;
        }
        return null;
    }

    private void OnUpdateRewareProgress(int rewardId)
    {
        UpdateProgressBar(rewardId);
        SetProgressDisplay();
    }
    /// <summary>
    /// 更新进度条
    /// </summary>
    private void SetProgressDisplay()
    {
        foreach (ProgressParagraphItem down in _items)
        {
            if (down.Slider.value <= 0)
                break;
            foreach (ProgressParagraphItem up in _items)
            {
                if (up.Slider.value <= 0)
                {
                    break;
                }
                if (down == up)
                    break;
            }
        }
    }
}
