/*
 * Draws one row of the task list and handles its buttons. UpdateUI keeps a clone of the task,
 * fills the title, description, icon and progress bar, chooses one action button from the task
 * state, mission coordinates and behavior, rebuilds the reward entries and connects dragging to
 * the list's scroll view. The button handlers read the stored clone: claiming and refreshing build
 * requests with its id, and GoToFinish either runs the share flow or opens the window named in the
 * mission coordinates. A guide icon shows only while a guide runs and the task can be claimed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Broadcast;
using CSUI.Core;

public class TaskItem : MonoBehaviour
{
    public UIDragScrollView DragScrollView;
    public GameObject Child;
    public UISprite HeadPic;
    public UILabel TitleLbl;
    public UILabel DescriptLbl;
    public GameObject TaskRewardUIPref;
    public GameObject ScheduleRoot;
    public UILabel ScheduleLbl;
    public UISprite ScheduleSprite;
    /// <summary>
    /// Full width of the progress bar, read once before the first resize, since later reads would
    /// return the shrunk width.
    /// </summary>
    private int _maxScheDuleSpriteWidth;
    private bool _getMaxWidth;
    List<TaskRewardItem> TaskRewardItems;
    public GameObject PickBtn;
    public GameObject GoToFinishBtn;
    public GameObject GoToAndWantedBtn;
    public GameObject UnFinishBtn;
    public GameObject CompleteBtn;
    public UIGrid RewardUIs;
    public UILabel CostLbl;
    public UILabel FreeLbl;
    public GameObject RefreshBtn;
    public GameObject guideIcon;

    DataTask _dataTask;
    /// <summary>
    /// Returns the clone stored by UpdateUI, not the object passed in.
    /// </summary>
    public DataTask DataTask { get { return _dataTask; } }
    public List<TaskRewardUI> rewardUIs = new List<TaskRewardUI>();

    void Awake()
    {
    }
      
    void Start()
    {
        // Hides the reward template so only its clones show.
        TaskRewardUIPref.SetActive(false);
    }

    void Update()
    {   
        // Outside a scale tween, the row is forced back to unit scale each frame.
        if (GetComponent<TweenScale>() == null && transform.localScale != Vector3.one)
        {
            transform.localScale = Vector3.one;
        }
    }
    
    void OnDestroy()
    {
        // The guide listener is released only while a guide is running.
        if (GuideManager.Inst.IsGuideRuning())
        {
            BroadcastMsg.Instance.ReleaseListener(MSG_TASK.UPDATE_TASK_GUIDE.ToString(), OnRefreshGudie);
        }
    }

    private void OnRefreshGudie()
    {
        if (guideIcon == null)
        {
            return;
        }

        if (GuideManager.Inst.IsGuideRuning())
        {
            // The icon shows only when a guide runs and this task can be claimed; every other case
            // hides it.
            if (_dataTask.stat == AchievementType.Task_CanGet)
            {
                guideIcon.gameObject.SetActive(true);
            }
            else
            {
                guideIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            guideIcon.gameObject.SetActive(false);
        }
    }

    public void RefreshBtnClick()
    {
        NetSendRefreshMission netSend = new NetSendRefreshMission(_dataTask.id);
    }

    public void UpdateUI(DataTask dataTask, UIScrollView scrollView)
    {
        // The handlers and UpdateScheduleDisplay read this stored clone, while the text and icon
        // lines read the argument; it must be stored before UpdateScheduleDisplay runs.
        _dataTask = dataTask.Clone () as DataTask;
        TitleLbl.text = dataTask.name;
        DescriptLbl.text = dataTask.desc;
        UpdateScheduleDisplay();
        HeadPic.atlas  = UITools.UpdateAtlas(dataTask.picurl);
        HeadPic.spriteName = dataTask.picurl;
        ScheduleRoot.SetActive(true);
        if (dataTask.stat == AchievementType.Task_Runing || dataTask.stat == AchievementType.Task_Share)
        {
            PickBtn.SetActive(false);

            // A coordinates value of the text "null" means there is no window to go to, so the
            // unfinished button shows instead of the go-to button.
            if (dataTask.mission.coordinates == "null")
            {
                GoToFinishBtn.SetActive(false);
                GoToAndWantedBtn.SetActive(false);
                UnFinishBtn.SetActive(true);
                if (_dataTask.behavior == 73)
                {
                    UnFinishBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Like";
                }
                if (CompleteBtn != null)
                {
                    CompleteBtn.SetActive(false);
                }
                PickBtn.SetActive(false);
            }
            else
            {
                GoToFinishBtn.SetActive(true);
                GoToAndWantedBtn.SetActive(false);
                UnFinishBtn.SetActive(false);
                if (_dataTask.behavior == 73)
                {
                    GoToFinishBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Like";
                }
                PickBtn.SetActive(false);
                if (CompleteBtn != null)
                {
                    CompleteBtn.SetActive(false);
                }
            }
            // Behavior 73 overrides the choice above: the go-to button is shown labelled Like and
            // the unfinished button is hidden, whatever the coordinates.
            if (_dataTask.behavior == 73)
            {
                UnFinishBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Like"; 
                GoToFinishBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "Like";
                GoToFinishBtn.SetActive(true);
                GoToAndWantedBtn.SetActive(false);
                UnFinishBtn.SetActive(false);
            }
        }
        else if (dataTask.stat == AchievementType.Task_Complete)
        {
            PickBtn.SetActive(false);
            GoToFinishBtn.SetActive(false);
            GoToAndWantedBtn.SetActive(false);
            UnFinishBtn.SetActive(false);
            // Finished tasks hide the progress display and show only the completed marker when one
            // exists.
            ScheduleRoot.SetActive(false);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(true);
            }
        }
        else if (dataTask.stat == AchievementType.Task_CanGet)
        {
            PickBtn.SetActive(true);
            GoToFinishBtn.SetActive(false);
            GoToAndWantedBtn.SetActive(false);
            UnFinishBtn.SetActive(false);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(false);
            }
        }
        else
        {
            // Any other state shows no action button.
            PickBtn.SetActive(false);
            GoToFinishBtn.SetActive(false);
            GoToAndWantedBtn.SetActive(false);
            UnFinishBtn.SetActive(false);
            if (CompleteBtn != null)
            {
                CompleteBtn.SetActive(false);
            }
        } 

        // Old reward clones are destroyed at once and the list is emptied before the rebuild.
        for (int i = 0; i < rewardUIs.Count; i++)
        {
            DestroyImmediate(rewardUIs[i].gameObject);
        }
        rewardUIs.Clear();
        CreateRewardUIs();
        DragScrollView.scrollView = scrollView;
        // Type 9 tasks show the refresh button with a cost of 5; other types leave these objects
        // as they are.
        if (_dataTask.type == 9)
        {
            RefreshBtn.SetActive(true);
            CostLbl.gameObject.SetActive(true);
            CostLbl.text = "5";
            FreeLbl.gameObject.SetActive(false);
        }

        // Runs last so the guide icon reflects the newly stored task state.
        OnRefreshGudie();
    }


    public void ReqPickReward()
    {
        NetSendGetTaskPrize netSend = new NetSendGetTaskPrize(_dataTask.id);
    }

    public void GoToFinish()
    {
        // Share path: sends the share request with mission.data2, fires the platform like event,
        // opens mission.url when data2 is 7, and never reads coordinates.
        if (_dataTask.behavior == 73) //分享
        {
            new NetSendShareMission(_dataTask.mission.data2);

            PhonePlatformEvent.PlatFormFbLike();

            if (_dataTask.mission.data2 == 7)
            {
                Application.OpenURL(_dataTask.mission.url);
            }
            return;
        }
        // coordinates has the form "WindowName|param"; the first part must exactly match a HudType
        // name, or nothing happens.
        string str = _dataTask.mission.coordinates;
        string[] data = str.Split(new char[] { '|' });
        if (data == null || data.Length == 0)
        {
            return;
        }
        if (Enum.IsDefined(typeof(HudType), data[0]))
        {
            HudType hudType = (HudType)Enum.Parse(typeof(HudType), data[0]);
            // The task panel is hidden when another normal window is showing and the target is
            // neither that window nor ExchangeDPanel.
            if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID != hudType && hudType != HudType.ExchangeDPanel)
            {
                UIManager.GetInstance().HideWindow(HudType.winTaskPanel);
            }
            if (data.Length > 1)
            {
                // The whole split array, including the window name, is handed over as parameters.
                CreateAndFastJoinManager.GotoParams = data;
            }
            // winTaskPanel is given as the window to return to.
            UIManager.GetInstance().ShowWindow(hudType, HudType.winTaskPanel);
        }
    }
    public void Wanted()
    {
        
    }
    public void CreateRewardUIs()
    {
        // Up to six entries in a fixed order; zero amounts, and item rewards with a zero count,
        // are skipped.
        TaskRewardStruct structStruct = _dataTask.TaskRewardStruct;
        if (structStruct.ExpReward != 0)
        {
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
        if (structStruct.Item1CountReward != 0)
        {
            CreateRewardUI(BuyType.Item, structStruct.Item1Reward, structStruct.Item1CountReward);
        }
        if (structStruct.Item2CountReward != 0)
        {
            CreateRewardUI(BuyType.Item, structStruct.Item2Reward, structStruct.Item2CountReward);
        }
        RewardUIs.repositionNow = true;
    }
    
    void CreateRewardUI(BuyType buyType, int itemId, int count)
    {
        // Clones the hidden template, adds it to the grid, resets its scale and shows it before
        // filling it.
        TaskRewardUI item = GameObject.Instantiate(TaskRewardUIPref.gameObject).GetComponent<TaskRewardUI>();
        RewardUIs.AddChild(item.transform);
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.gameObject.SetActive(true);
        rewardUIs.Add(item);
        item.UpdateUI(buyType, itemId, count);
    }
    void UpdateScheduleDisplay()
    {
        // The bar's full width is captured only on the first call.
        if (!_getMaxWidth)
        {
            _maxScheDuleSpriteWidth = ScheduleSprite.width;
            _getMaxWidth = true;
        }
        ScheduleLbl.fontStyle = FontStyle.Normal;
        // A reached target shows the whole count in one colour tag; otherwise the current number
        // gets its own colour.
        if (_dataTask.curnumber >= _dataTask.totlenumber_0)
        {
            ScheduleLbl.text = "[ffcc00][" + _dataTask.curnumber.ToString() + "/" + _dataTask.totlenumber_0.ToString() + "][-]";
        }
        else
        {
            ScheduleLbl.text = "[ffffff][[-][36b1ff]" + _dataTask.curnumber.ToString() + "[-][ffffff]/" + _dataTask.totlenumber_0.ToString() + "][-]";
        }
        // Example: 3 of 10 with a 200-pixel bar gives 60; 12 of 10 gives 240, which is clamped to
        // 200.
        int tempWidth = (int)(((float)_dataTask.curnumber / _dataTask.totlenumber_0) * _maxScheDuleSpriteWidth);
        tempWidth = Mathf.Clamp(tempWidth, 0, _maxScheDuleSpriteWidth);
        ScheduleSprite.width = tempWidth;
        // A zero width hides the bar rather than drawing an empty sprite.
        if (tempWidth == 0)
        {
            ScheduleSprite.gameObject.SetActive(false);
        }
        else
        {
            ScheduleSprite.gameObject.SetActive(true);
        }
    }
}
