/*
 * Popup window listing activities. Start hides the content prefabs and the template, instantiates
 * one ActivityPanel for each activity marked activityShow, refreshes the mode list, then tries to
 * build the reward panels. Reward panels are built once, by Start or by a broadcast, after both
 * the activity-show and reward data are present on ProxyActivity. OpenActivityPanel leaves open
 * only the panels with the given id, and GoTo opens one by id after a short delay. Broadcast
 * listeners are added in OnEnable and released in OnDisable.
 */
using System.Collections.Generic;
using System.Collections;
using Broadcast;
using UnityEngine;

public class ManagerExcitingActivities : CSUI.Core.UIBaseWindow
{
    public ActivityModeListPanel ActivityModeListPanel;
    public Transform ActivityListPanelRoot;

    public GameObject ActivityPanelPrefab;

    public List<ActivityPanelBase> ActivityPanelPrefList;

    private List<ActivityPanel> ActivityPanels = new List<ActivityPanel>();
    public override void InitWindowOnAwake()
    {
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowID = HudType.winActivityNew;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.showMode = CSUI.Core.UIWindowShowMode.DoNothing;
    }


    void OnEnable()
    {
        // Reward-show and reward-data broadcasts both try to build the reward panels; the close
        // message closes the window through HudManager.
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), OnActivityRewardShow);
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_DATA.ToString(), OnActivityRewardData);
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.CLOSE_ALL_ACTIVITY_PANEL.ToString(), ClosePanel);
    }
    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), OnActivityRewardShow);
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_DATA.ToString(), OnActivityRewardData);
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.CLOSE_ALL_ACTIVITY_PANEL.ToString(), ClosePanel);
    }

    void Start()
    {
        foreach (var activityModeRewardEntry in this.ActivityPanelPrefList)
        {
            // Content prefabs start hidden; CreateActivityContent later picks and initialises one
            // of them by type.
            activityModeRewardEntry.gameObject.SetActive(false);
        }
        ActivityPanels.Clear();
        ActivityPanelPrefab.SetActive(false);
        var activityDatas = GameProData.Inst().ActivityData.AllActivityList;
        foreach (var item in activityDatas)
        {
            if (!item.Value.activityShow)
                continue;
            CreateActivityPrefab(item.Value);
        }
        RefreshData();
        // Also called directly, so reward data already on ProxyActivity before the listeners were
        // added is still used.
        OnActivityRewardData();
    }

    void CreateActivityPrefab(DataActivity data)
    {
        var GO = (GameObject)Instantiate(ActivityPanelPrefab);
        ActivityPanel panel = GO.GetComponent<ActivityPanel>();
        panel.Init(data, this);
        ActivityPanels.Add(panel);
        // Assigning parent keeps the world scale, so localScale is reset to 1 afterwards.
        panel.transform.parent = ActivityListPanelRoot.transform;
        panel.transform.localScale = new Vector3(1,1,1);
    }

    void RefreshData()
    {
        ActivityModeListPanel.RefreshPanel(this);
    }

    public void OpenActivityPanel(int id)
    {
        foreach (var activityPanel in ActivityPanels)
        {
            // Every panel with this id is opened and all others are closed.
            if (activityPanel.Data.id == id)
            {
                activityPanel.OpenPanel();
            }
            else
            {
                activityPanel.ClosePanel();
            }
        }
    }

    /// <summary>
    /// 打开首冲奖励
    /// </summary>
    public void ShowFirstRecharge(int id)
    {
        ActivityPanel firstPanel = null;
        foreach (var activityPanel in ActivityPanels)
        {
            // No break, so the last panel with this id is used; nothing happens when none matches.
            if (activityPanel.Data.id == id)
            {
                firstPanel = activityPanel;
            }
        }
        if (firstPanel!= null)
        {
           // Requires the panel's content to be ContentPanel's first child and to carry an
           // ActivityRewardPanelManager.
           firstPanel.ContentPanel.transform.GetChild(0).GetComponent<ActivityRewardPanelManager>().RewardModeListPanel.ShowFirstRecharge();
        }
    }

    public ActivityPanelBase CreateActivityContent(DataActivity data)
    {
        ActivityPanelBase result = null;
        foreach (var item in ActivityPanelPrefList)
        {
            // The last prefab of a matching type wins; the list entry itself is initialised and
            // returned, not a new copy.
            if (item.type == data.type)
            {
                result = item;
            }
        }
        if (result == null)
            return null;
        result.Init(data);
        return result;
    }

    public void Invoke_Close()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winActivityNew);
    }


    /// <summary>
    /// Once set, both broadcast handlers return early, so reward panels are built only once.
    /// </summary>
    bool activityData=false;
    void OnActivityRewardShow()
    {
        if (activityData)
            return;

        CreateRewardPanel();
    }

    void OnActivityRewardData()
    {
        if (activityData)
            return;

        CreateRewardPanel();
    }

    void CreateRewardPanel()
    {
        // If either message is still null, nothing is built and activityData stays false, so a
        // later broadcast tries again.
        if (ProxyActivity.Instance.MsgActivityShow != null && ProxyActivity.Instance.MsgActivityRewardData != null)
        {
            foreach (ActivityPanelBase aPanel in ActivityPanelPrefList)
            {
                if (aPanel.type == ActivityType.Reward)
                {
                    ActivityRewardPanelManager panel = aPanel as ActivityRewardPanelManager;
                    // Reward and NewPlayer entries get different arguments; entries of other types
                    // are skipped.
                    panel.Create(103);
                }
                else if (aPanel.type == ActivityType.NewPlayer)
                {
                    ActivityRewardPanelManager panel = aPanel as ActivityRewardPanelManager;
                    panel.Create(104);
                }
            }
            activityData = true;
        }
    }

    IEnumerator Goto(int ActivityId)
    {
        yield return new WaitForSeconds(0.2f);
        if (ActivityModeListPanel != null)
        {
            ActivityModeListPanel.OnActivityPanel(ActivityId);
        }
    }

    #region GOTO
    public override void GoTo(string[] paramss)
    {
        base.GoTo(paramss);
        if (paramss.Length <= 0)
        {
            return;
        }
        int Id = 0;
        // The id comes from paramss[1]. With a single parameter nothing happens, and text that
        // fails to parse gives id 0.
        if (paramss.Length >= 2)
        {
            int.TryParse(paramss[1], out Id);
            StartCoroutine(Goto(Id));
        }
    }
    #endregion

    void ClosePanel()
    {
        HudManager.Instance.CloseHud(HudType.winActivityNew);
    }
}
