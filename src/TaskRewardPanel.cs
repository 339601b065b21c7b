/*
 * Draws the reward block for the chapter task that TaskPanel.InitData passes to UpdateData: a
 * completion bar over the chapter's sub-tasks, a row of reward icons and the claim button. On the
 * MissionS panel it also shows a free or paid refresh label. UpdateData runs DrawTaskProcessBar
 * before the button drawing because GetTaskData sets FinalReward, which DrawBtn reads. Reward
 * icons are instantiated on every draw, kept in _rewardList and destroyed on the next draw.
 * Claiming sends the prize request and sets ProxyTask's NextTalkStep to 1, which TaskPanel.Update
 * picks up.
 */
using System.Collections.Generic;
using UnityEngine;

//成长任务奖励进度及按钮
public class TaskRewardPanel : MonoBehaviour {

    public GameObject ItemPrefab;
    public UISlider sliderBar;
    public UIGrid Grid;

    /// <summary>
    /// 领取奖励按钮
    /// </summary>
    public GameObject RewardBtn;

    /// <summary>
    /// 完成奖励图标
    /// </summary>
    public GameObject CompleteIcon;

    public UILabel BtnLbl;
    public UILabel ProcessLbl;
    public UILabel CostLbl;
    public UILabel FreeLbl;
    private List<RewardItem> _rewardList=new List<RewardItem>();
    private DataTask _data;
    /// <summary>
    /// True when every sub-task listed in the chapter is complete. Only GetTaskData writes it, so
    /// when DrawTaskProcessBar's behavior check fails, the previous chapter's value stays.
    /// </summary>
    private bool FinalReward;


    /// <summary>
    /// Chooses the refresh label and which behavior value gets a progress bar; the reward and
    /// button drawing is chosen by the task's own type instead.
    /// </summary>
    public TaskType Task_Type  = TaskType.GrowTask;//面板类型


    void Awake() {
        ItemPrefab.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	    
	}
    //刷新奖励数据
    public void UpdateData(DataTask dataTask) {
        _data = dataTask;
        DrawTaskProcessBar();
        DrawFlashBtn();
        // Type 9 tasks get the taskreward table rows and a state-only button; other types use
        // their own reward struct and the FinalReward-gated button.
        if (dataTask.type == 9) {
            DrawMissionSItems();
            DrawSBtn();
        }
        else {
            DrawItems();
            DrawBtn();
        }
    }

    void DrawFlashBtn() {
        if (Task_Type != TaskType.MissionS)
            return;
        // A curnumber_2 of 0 shows the free label and any value above 0 shows the cost; a negative
        // value leaves both labels as they were.
        if (_data.curnumber_2 == 0) {
            CostLbl.gameObject.SetActive(false);
            FreeLbl.gameObject.SetActive(true);
        }
        else if (_data.curnumber_2 > 0) {
            CostLbl.gameObject.SetActive(true);
            CostLbl.text = CalculateCost().ToString();
            FreeLbl.gameObject.SetActive(false);
        }
    }

    int CalculateCost() {
        // The cost is 10 per unit of curnumber_2, so 3 gives 30.
        return _data.curnumber_2 * 10;
    }

    public void RefreshBtnClick() {

       new NetSendRefreshMission(_data.id);
    }

    void DrawBtn() {
        UISprite sprite = RewardBtn.GetComponent<UISprite>();
        // Until every sub-task is done, the button shows as undone with a black tint, whatever the
        // chapter's own state. Once all are done but the chapter is neither claimable nor claimed,
        // the button keeps its previous look.
        if (FinalReward) {
            if (_data.stat == AchievementType.Task_CanGet) {
                BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GET);
                sprite.color = Color.white;
                CompleteIcon.SetActive(false);
                RewardBtn.SetActive(true);
            }
            else if (_data.stat == AchievementType.Task_Complete) {
                BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GETED);
                sprite.color = Color.white;
                CompleteIcon.SetActive(true);
                RewardBtn.SetActive(false);
            }
        }
        else {
            BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_UNDONE);
            sprite.color = Color.black;
            CompleteIcon.SetActive(false);
            RewardBtn.SetActive(true);
        }
    }

    void DrawSBtn() {
        UISprite sprite = RewardBtn.GetComponent<UISprite>();
        // The MissionS button follows the task state alone: claimable, claimed (button hidden,
        // complete icon shown) or undone.
        if (_data.stat == AchievementType.Task_CanGet) {
            BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GET);
            sprite.color = Color.white;
            CompleteIcon.SetActive(false);
            RewardBtn.SetActive(true);
        }
        else if (_data.stat == AchievementType.Task_Complete) {
            BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GETED);
            sprite.color = Color.white;
            CompleteIcon.SetActive(true);
            RewardBtn.SetActive(false);
        }
        else {
            BtnLbl.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_UNDONE);
            sprite.color = Color.black;
            CompleteIcon.SetActive(false);
            RewardBtn.SetActive(true);
        }
    }

    void DrawTaskProcessBar() {
        if (Task_Type == TaskType.GrowTask)
        {
            // Only chapters with behavior 68 here, or 71 on MissionS, have a bar computed; others
            // keep the previous bar, label and FinalReward.
            if (_data.mission.behavior == 68)
                GetTaskData();
        }
        else if (Task_Type == TaskType.MissionS) {
            if (_data.mission.behavior == 71) {
                GetTaskData();
            }
        }
    }

    void GetTaskData()
    {
        int sum = 0;
        int current = 0;
        // Each nonzero field from data1 to data7 is treated as a sub-task id, so sum is the number
        // of listed sub-tasks.
        if (_data.mission.data1 != 0) { sum += 1; }
        if (_data.mission.data2 != 0) { sum += 1; }
        if (_data.mission.data3 != 0) { sum += 1; }
        if (_data.mission.data4 != 0) { sum += 1; }
        if (_data.mission.data5 != 0) { sum += 1; }
        if (_data.mission.data6 != 0) { sum += 1; }
        if (_data.mission.data7 != 0) { sum += 1; }
        // Completed sub-tasks are counted by scanning the whole task dictionary for those ids.
        foreach (DataTask item in ProxyTask.Instance.TaskDict.Values) {
            if (item.id == _data.mission.data1 
                || item.id == _data.mission.data2
                || item.id == _data.mission.data3
                || item.id == _data.mission.data4
                || item.id == _data.mission.data5
                || item.id == _data.mission.data6
                || item.id == _data.mission.data7) {
                if (item.stat == AchievementType.Task_Complete) {
                    current += 1;
                }
            }
        }
        // For example, 5 listed ids with 2 complete give 0.4, which fills the slider to 40%.
        float percent = current*1f / sum*1f;
        sliderBar.value = percent;
        string percentText = (percent * 100).ToString();
        // The label keeps at most the first three characters of the percentage text, so 40 stays
        // "40" and 100 stays "100".
        if (percentText.Length > 2) {
            percentText = percentText.Substring(0, 3);
        }
        ProcessLbl.text = percentText + "%";
        if (sum == current)
        {
            FinalReward = true;
        }
        else {
            FinalReward = false;
        }
    }

    public void OnGetRewardBtn() {
        // Only a claimable chapter sends the request. Setting NextTalkStep to 1 makes the GrowTask
        // panel's Update start the next talk once no guide runs.
        if (_data != null && _data.stat == AchievementType.Task_CanGet) {
            new NetSendGetTaskPrize(_data.id);
            ProxyTask.Instance.NextTalkStep = 1;
        }
    }


    void DrawMissionSItems() {
        DestroyAllItem();
        if (_data == null)
            return;
        // MissionS rewards come from the taskreward row whose id is the task's curnumber; a
        // missing row leaves the grid empty.
        Taskreward rewardData = XmlsManager.Inst.taskreward.getDataById(_data.curnumber);
        if (rewardData == null)
            return;
        // Diamonds come first when nonzero, then up to two items, each only when its amount is
        // positive.
        if (rewardData.diamond != 0) {
            RewardItem item = CreateItem();
            item.Init(BuyType.Diamond, rewardData.diamond);
        }
            if (rewardData.num1 > 0) {
                RewardItem item = CreateItem();
                EquipTool.GetUIBaseByID(rewardData.item1, ref item.ui);
                item.Init(item.ui, rewardData.num1);
            }
            if (rewardData.num2 > 0) {
                RewardItem item = CreateItem();
                EquipTool.GetUIBaseByID(rewardData.item2, ref item.ui);
                item.Init(item.ui, rewardData.num2);
            }
        Grid.Reposition();
    }

    void DrawItems() {
        // Old icons are cleared even when _data is null, so a null task shows no rewards.
        DestroyAllItem();
        if (_data == null)
            return;
        TaskRewardStruct data = _data.TaskRewardStruct;
        DataItemBase itemData = null;
        // Icons appear in a fixed order: experience, gold, diamonds, then item slots 1 to 9; score
        // points add no icon.
        if (data.ExpReward != 0) {
            RewardItem item = CreateItem();
            item.Init(BuyType.Exp, data.ExpReward);
        }
        if (data.GoldReward != 0) {
            RewardItem item = CreateItem();
            item.Init(BuyType.Gold, data.GoldReward);
        }
        if (data.DiamondReward != 0) {
            RewardItem item = CreateItem();
            item.Init(BuyType.Diamond, data.DiamondReward);
        }
        if (data.ScorePoint != 0) {
            
        }
        if (data.Item1CountReward > 0) {
            RewardItem item = CreateItem();
            // GetUIBaseByID fills the icon's ui before Init uses it, so the two calls must stay in
            // this order.
            EquipTool.GetUIBaseByID(data.Item1Reward, ref item.ui);
            item.Init(item.ui, data.Item1CountReward);
        }
        if (data.Item2CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item2Reward, ref item.ui);
            item.Init(item.ui, data.Item2CountReward);
        }
        if (data.Item3CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item3Reward, ref item.ui);
            item.Init(item.ui, data.Item3CountReward);
        }
        if (data.Item4CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item4Reward, ref item.ui);
            item.Init(item.ui, data.Item4CountReward);
        }
        if (data.Item5CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item5Reward, ref item.ui);
            item.Init(item.ui, data.Item5CountReward);
        }
        if (data.Item6CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item6Reward, ref item.ui);
            item.Init(item.ui, data.Item6CountReward);
        }
        if (data.Item7CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item7Reward, ref item.ui);
            item.Init(item.ui, data.Item7CountReward);
        }
        if (data.Item8CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item8Reward, ref item.ui);
            item.Init(item.ui, data.Item8CountReward);
        }
        if (data.Item9CountReward > 0) {
            RewardItem item = CreateItem();
            EquipTool.GetUIBaseByID(data.Item9Reward, ref item.ui);
            item.Init(item.ui, data.Item9CountReward);
        }
        Grid.Reposition();
    }

    private RewardItem CreateItem() {
        // Each icon is a new instance, parented to the grid and tracked so the next DestroyAllItem
        // removes it.
        RewardItem item = ((GameObject)Instantiate(ItemPrefab)).GetComponent<RewardItem>();
        item.gameObject.SetActive(true);
        item.transform.parent = Grid.transform;
        item.transform.localScale = Vector3.one;
        _rewardList.Add(item);
        return item;
    }

    void DestroyAllItem() {
        for (int i = 0; i < _rewardList.Count; i++) {
            // Destroy takes effect at the end of the frame, while the list is cleared at once so
            // new icons start a fresh list.
            Destroy(_rewardList[i].gameObject);
        }
        _rewardList.Clear();
    }
}
