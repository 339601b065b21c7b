/*
 * Shows the rewards of one score task and lets the player claim one chosen prize. UpdateUI stores
 * the task, activates the panel, rebuilds cloned TaskRewardUI entries in Grid from the task's
 * reward totals, labels and tints the claim button by task state, and fills up to nine RewardItem
 * slots from the mission's item and count fields. Toggle changes move a selection frame effect.
 * The static PrizeId, set by RewardList, picks which prize the claim request names. While enabled,
 * the panel listens for task-data updates and redraws from the matching task in ProxyTask.
 */
using System.Collections.Generic;
using UnityEngine;


public class ScoreRewardPanel : MonoBehaviour
{
    public TaskRewardUI Reward;
    public List<RewardItem> rewardList;
    public UISprite GetRewardBtn;
    public UIGrid Grid;
    public UILabel RewardLabel;
    public UISprite PromptIcon;
    public UIToggle[] rewardToggles;
    DataTask _data;
    [HideInInspector]
    public static int PrizeId = 0;

    /// <summary>
    /// Clones made by CreateRewardUI; they are destroyed and rebuilt on every UpdateUI.
    /// </summary>
    List<TaskRewardUI> rewardUIs = new List<TaskRewardUI>();
    /// <summary>
    /// Created on the first selection if not assigned, then reused and moved between toggles.
    /// </summary>
    public GameObject gobjSelectEff;


    void Start()
    {
        for (int i = 0; i < rewardToggles.Length; i++)
        {
            UIToggle t = rewardToggles[i];
            t.onChange.Add(new EventDelegate(OnSelectReward));
        }
    }

    void OnSelectReward()
    {
        // UIToggle.current is the toggle whose onChange fired; only the toggle being switched on
        // moves the frame, so the toggle switching off has no effect.
        if (UIToggle.current.value)
        {
            if (gobjSelectEff == null)
            {
                GameObject prefab = Resources.Load<GameObject>("Prefabs/effect/UI/Task_reward_frame_tx");
                gobjSelectEff = NGUITools.AddChild(this.gameObject, prefab);
                   
            }
            // Parenting the frame to the chosen toggle and zeroing its local position centres it
            // there.
            this.gobjSelectEff.transform.parent = UIToggle.current.transform;
            this.gobjSelectEff.transform.localPosition = Vector3.zero;
        }
    }

    public void GetRewardBtnClick()
    {
        // A request is built only in the Task_CanGet state; _data must have been set by UpdateUI
        // first.
        if (_data.stat == AchievementType.Task_CanGet)
        {
            NetSendGetTaskScorePrize netSend = new NetSendGetTaskScorePrize(_data.id, PrizeId);
        }
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
   
    public void UpdateUI(DataTask data)
    {
        _data = data;
        this.gameObject.SetActive(true);
        for (int i = 0; i < rewardUIs.Count; i++)
        {
            // DestroyImmediate removes the old clones right away, before new ones are added to the
            // same grid; the list is then cleared of the dead references.
            DestroyImmediate(rewardUIs[i].gameObject);
        }
		rewardUIs.Clear();

        CreateRewardUIs();

        // Other states leave the label and button colour from the previous task.
        if (data.stat == AchievementType.Task_CanGet)
        {
            RewardLabel.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GET);
			GetRewardBtn.color = Color.white;
        }
        else if (data.stat == AchievementType.Task_Runing)
        {
            RewardLabel.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_UNDONE);
            GetRewardBtn.color = Color.black;
        }
        else if (data.stat == AchievementType.Task_Complete)
        {
            RewardLabel.text = LanguageManager.GetText(LanguageKey.WINTASK_BTN_GETED);
            GetRewardBtn.color = Color.black;
        }

        // Slot i shows mission item(i+1) with num(i+1), and slots past the ninth are left
        // untouched; for example, five slots use item1 to item5.
        for (int i = 0; i < rewardList.Count; i++)
        {
            switch (i)
            {
                case 0:
                    UpdateItem(data.mission.item1, data.mission.num1, rewardList[i]);
                    break;
                case 1:
                    UpdateItem(data.mission.item2, data.mission.num2, rewardList[i]);
                    break;
                case 2:
                    UpdateItem(data.mission.item3, data.mission.num3, rewardList[i]);
                    break;
                case 3:
                    UpdateItem(data.mission.item4, data.mission.num4, rewardList[i]);
                    break;
                case 4:
                    UpdateItem(data.mission.item5, data.mission.num5, rewardList[i]);
                    break;
                case 5:
                    UpdateItem(data.mission.item6, data.mission.num6, rewardList[i]);
                    break;
                case 6:
                    UpdateItem(data.mission.item7, data.mission.num7, rewardList[i]);
                    break;
                case 7:
                    UpdateItem(data.mission.item8, data.mission.num8, rewardList[i]);
                    break;
                case 8:
                    UpdateItem(data.mission.item9, data.mission.num9, rewardList[i]);
                    break;
            }
        }
    }
    void UpdateItem(int id, int num, RewardItem item)
    {
        // Each slot starts from a new Uibase that GetUIBaseByID fills by ref; a null result leaves
        // the slot as it was.
        Uibase ui = new Uibase();
        EquipTool.GetUIBaseByID(id, ref ui);
        if (ui != null)
        {
            item.Init(ui, num);
        }
    }
    void CreateRewardUI(BuyType buyType, int itemId, int count)
    {
        // The clone is added to the grid, scaled back to 1 and activated before it is filled.
        TaskRewardUI item = GameObject.Instantiate(Reward.gameObject).GetComponent<TaskRewardUI>();
        Grid.AddChild(item.transform);
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.gameObject.SetActive(true);
        rewardUIs.Add(item);
        item.UpdateUI(buyType, itemId, count);
    }
    public void CreateRewardUIs()
    {
        TaskRewardStruct structStruct = _data.TaskRewardStruct;
        if (structStruct.ExpReward != 0)
        {
            // Zero amounts get no entry; for example, exp 50, gold 0, diamond 3 and score 0 give
            // two entries.
            CreateRewardUI(BuyType.Exp, 4, structStruct.ExpReward);
        }
        if (structStruct.GoldReward != 0)
        {
            CreateRewardUI(BuyType.Gold, 1, structStruct.GoldReward);
        }
        if (structStruct.DiamondReward != 0)
        {
            CreateRewardUI(BuyType.Diamond, 2, structStruct.DiamondReward);
        }
        if (structStruct.ScorePoint != 0)
        {
            CreateRewardUI(BuyType.ScorePoint, 5, structStruct.ScorePoint);
        }
        // Asks the grid to lay out the new children.
        Grid.repositionNow = true;
    }
    void RefreshData()
    {
        // Only the task with the same id is redrawn; if it is no longer in TaskDict, the panel
        // keeps its old contents.
        foreach (var data in ProxyTask.Instance.TaskDict.Values)
        {
			if (data.id == _data.id)
            {
				UpdateUI(data);
                break;
            }
        }
    }

    void OnEnable()
    {
            // The listener lives only while the panel is enabled; OnDisable releases the same
            // handler.
            Broadcast.BroadcastMsg.Instance.AddListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), RefreshData);
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), RefreshData);
    }
}
