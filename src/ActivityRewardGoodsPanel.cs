/*
 * Lists the reward rows of one activity. Start clones an ActivityRewardGoodsItem for each
 * ActivityRewardData whose ActivityId equals the owning task panel's, stacks them 140 units apart
 * and keeps them in _items. While enabled, it listens for reward-progress broadcasts and forwards
 * the new progress to the row with the matching Id. Init must run before Start, because Start
 * reads _manager.Data.
 */
using System.Collections.Generic;
using Broadcast;
using UnityEngine;

public class ActivityRewardGoodsPanel : MonoBehaviour
{
    private ActivityRewardTaskPanel _manager;
    public GameObject ItemPref;
    public UIGrid Grid;
    private bool _init = false;
    private List<ActivityRewardGoodsItem> _items = new List<ActivityRewardGoodsItem>();
    /// <summary>
    /// Repeat calls are ignored, so the first manager passed stays in place.
    /// </summary>
    public void Init(ActivityRewardTaskPanel manager)
    {
        if (_init)
        {
            return;
        }

        _manager = manager;
        ItemPref.gameObject.SetActive(false);
        gameObject.SetActive(true);
        _init = true;
    }

    void Start()
    {
        _items = new List<ActivityRewardGoodsItem>();

        foreach (var data in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            if (_manager.Data.ActivityId == data.ActivityId)
            {
                var item = CreateItem(data);
                // The position is taken from the count before the row is added: the first row sits
                // at y 0, the second at -140, the third at -280.
                item.transform.localPosition = new Vector3(0, -_items.Count * (140), 0);
                item.transform.name = data.Id.ToString();
                _items.Add(item);
            }
        }
    }

    void OnEnable()
    {
        // The listener is registered in OnEnable and released in OnDisable, so updates sent while
        // the panel is hidden are not applied.
        BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), OnUpdateRewardProgress);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), OnUpdateRewardProgress);
    }

    /// <summary>
    /// 构造单个物品
    /// </summary>
    /// <param name="dataitem"></param>
    /// <returns></returns>
    public ActivityRewardGoodsItem CreateItem(ActivityRewardData dataitem)
    {
        var item = ((GameObject)Instantiate(ItemPref.gameObject)).GetComponent<ActivityRewardGoodsItem>();
        item.Init(this, dataitem);
        item.transform.parent = Grid.transform;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }


    /// <summary>
    /// 刷新某个活动奖励的数据
    /// </summary>
    /// <param name="rewardId"></param>
    private void OnUpdateRewardProgress(int rewardId)
    {
        // Only the first row with that Id is refreshed, and its progress is re-read from the proxy
        // rather than taken from the message.
        foreach (var item in _items)
        {
            if (item.Data.Id == rewardId)
            {
                item.UpdateProgress(ProxyActivity.Instance.FindActivityRewardProgress(rewardId));
                break;
            }
        }
    } 
}
