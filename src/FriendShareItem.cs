/*
 * Shows one activity reward entry: its description, a progress label and bar, a pick, unfinished
 * or complete button chosen from the progress state, and reward slots made from the activity data.
 * UpdateUI stores the progress message and the activity row, and the progress display and reward
 * request both read that stored state. The click handler is added in Awake and removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendShareItem : MonoBehaviour
{
    /// <summary>
    /// 拖拽组件
    /// </summary>
    public UIDragScrollView DragScrollView;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel DescriptLbl;
    /// <summary>
    /// 进度条
    /// </summary>
    public GameObject ScheduleRoot;
    /// <summary>
    /// 当前完成情况
    /// </summary>
    public UILabel ScheduleLbl;
    /// <summary>
    /// 进度条
    /// </summary>
    public UISprite ScheduleSprite;

    /// <summary>
    /// The full bar width, recorded from the sprite on the first update and used as 100% from then
    /// on.
    /// </summary>
    private int _maxScheDuleSpriteWidth = 0;
    /// <summary>
    /// 任务奖励Items
    /// </summary>
    private List<TaskRewardItem> TaskRewardItems;


    /// <summary>
    /// 领取奖励
    /// </summary>
    public GameObject PickBtn;
    /// <summary>
    /// 未完成
    /// </summary>
    public GameObject UnFinishBtn;
    /// <summary>
    /// 已完成
    /// </summary>
    public GameObject CompleteBtn;
    /// <summary>
    /// 奖励数据
    /// </summary>
    private MsgActivityRewardProgress _rewardProgress;
    /// <summary>
    /// 活动数据
    /// </summary>
    private ActivityRewardData _data;

    /// <summary>
    /// 是否进行过进度条大小记录
    /// </summary>
    private bool _getMaxWidth = false;

    /// <summary>
    /// 奖励格子grid
    /// </summary>
    public UIGrid RootGrid;
    /// <summary>
    /// 槽子
    /// </summary>
    public GameObject itemPrefab;
    /// <summary>
    /// 槽子队列
    /// </summary>
    public List<RewardItem> rewardList = new List<RewardItem>();

    public ActivityRewardData Data
    {
        get
        {
            return _data;
        }
    }

    void Awake()
    {
        UIEventListener.Get(PickBtn.gameObject).onClick += OnClick;
    }

    void Update()
    {
        // Sets the scale back to one whenever no TweenScale component is attached.
        if (GetComponent<TweenScale>() == null && transform.localScale != Vector3.one)
        {
            transform.localScale = Vector3.one;
        }
    }

    void OnDestroy()
    {
        UIEventListener.Get(PickBtn.gameObject).onClick -= OnClick;
    }

    /// <summary>
    /// 更新界面
    /// </summary>
	public void UpdateUI(MsgActivityRewardProgress rewardProgress, ActivityRewardData data, bool isInitReward = true)
    {
        _rewardProgress = rewardProgress;
        _data = data;
        DescriptLbl.text = _data.Descript;
        UpdateScheduleDisplay();
        // The progress block is shown by default, and the branches below may hide it.
        ScheduleRoot.SetActive(true);
        //领取了最终奖励
        if (rewardProgress.State == AchievementType.Task_Complete)
        {
            PickBtn.SetActive(false);
            UnFinishBtn.SetActive(false);
            ScheduleRoot.SetActive(false);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(true);
            }
        }
        else if (rewardProgress.State == AchievementType.Task_CanGet)
        {
            PickBtn.SetActive(true);
            UnFinishBtn.SetActive(false);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(false);
            }
        }
        else
        {
            PickBtn.SetActive(false);
            UnFinishBtn.SetActive(true);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(false);
            }
        }

        // Behavior id 1003 hides the progress block whatever the state.
        if (_data.BehaviorId == 1003)
        {
            ScheduleRoot.SetActive(false);
        }
        // Each CreateRewardUIs call adds new slots, so passing false refreshes the state without
        // creating more of them.
        if (isInitReward)
        {
            CreateRewardUIs();
        }
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    private void OnClick(GameObject go)
    {
        ReqPickReward();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void ReqPickReward()
    {
        // The change id sent is always 0.
        int changeId = 0;
        new NetSendActivityRewardGet(new ReqActivityRewardGet()
        {
            RewardId = _data.Id,
            ChangeId = changeId
        });
    }


    /// <summary>
    /// 创建奖励
    /// </summary>
	public void CreateRewardUIs()
    {
        int rId1 = _data.RewardId1;
        int rCount1 = _data.RewardCount1;
        int rId2 = _data.RewardId2;
        int rCount2 = _data.RewardCount2;
        // An id of 0 or -1 means there is no reward, so up to two slots are made.
        if (rId1 != -1 && rId1 != 0)
        {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(rId1, ref item.ui);
            item.Init(item.ui, rCount1);
        }
        if (rId2 != -1 && rId2 != 0)
        {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(rId2, ref item.ui);
            item.Init(item.ui, rCount2);
        }
    }

    /// <summary>
    /// 设置完成度数据左侧
    /// </summary>
    private void UpdateScheduleDisplay()
    {
        // Reads the width before the first resize, since later widths are only fractions of it.
        if (!_getMaxWidth)
        {
            _maxScheDuleSpriteWidth = ScheduleSprite.width;
            _getMaxWidth = true;
        }

        ScheduleLbl.fontStyle = FontStyle.Normal;
        // The values use NGUI color markup closed by [-]. Once progress reaches the target, the
        // whole "[current/target]" uses one color. Before that, the current count gets its own
        // color.
        if (_rewardProgress.Param0 >= _data.Param1)
        {
            ScheduleLbl.text = "[ffcc00]" +
                "[" +
                _rewardProgress.Param0.ToString() + "/" + _data.Param1.ToString()
                + "]" + "[-]";
        }
        else
        {
            ScheduleLbl.text =
                "[ffffff]" + "[" + "[-]" +
                "[36b1ff]" + _rewardProgress.Param0.ToString() + "[-]" +
                       "[ffffff]" + "/" + _data.Param1.ToString() + "]" + "[-]";
        }

        // The float cast keeps the fraction. Example: 3 of 10 with a full width of 200 gives 60.
        // Progress of 15 gives 300, and the clamp cuts it to 200.
        int Width = (int)((_rewardProgress.Param0 / (float)_data.Param1) * _maxScheDuleSpriteWidth);
        Width = Mathf.Clamp(Width, 0, _maxScheDuleSpriteWidth);
        ScheduleSprite.width = Width;
        // At zero width the bar sprite is hidden.
        if (Width == 0)
        {
            ScheduleSprite.gameObject.SetActive(false);
        }
        else
        {
            ScheduleSprite.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// 生成奖励
    /// </summary>
    private RewardItem CreateItem()
    {
        RewardItem item = (Instantiate(itemPrefab) as GameObject).GetComponent<RewardItem>();
        item.gameObject.SetActive(true);
        // The new slot goes under the reward grid with its scale reset to one, and is kept in
        // rewardList.
        item.transform.parent = RootGrid.transform;
        item.transform.localScale = Vector3.one;

        rewardList.Add(item);

        return item;
    }
}
