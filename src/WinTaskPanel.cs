/*
 * Task window holding four TaskPanels: daily, grow, MissionS and achievement. The Open methods
 * show one panel and refresh it with effects. Task update and removal broadcasts do not refresh at
 * once; they start a timer that Update advances, and when it passes _refreshIntervalTime all four
 * panels refresh without effects. Listeners are added in Start and released in OnDestroy.
 */
using UnityEngine;
using Broadcast;
using CSUI.Core;

public class WinTaskPanel : UIBaseWindow
{
	public TaskPanel _dailyTaskPanel;
	public TaskPanel _growTaskPanel;
	public TaskPanel MissionSTaskPanel;
    public TaskPanel _achievePanel;
	/// <summary>
	/// Only OpenTaskPanel reads this; it is set by each Open method just before that call.
	/// </summary>
	private TaskType _curTaskType = TaskType.DailyTask;
    /// <summary>
    /// Overwritten by whichever trigger starts a deferred refresh: 0.2 for data updates and 0 for
    /// removals.
    /// </summary>
    private float _refreshIntervalTime = 0.4f;
	private float _refreshIntervalTiming = 0f;
	private bool _refreshing = false;
	
	public override void InitWindowOnAwake()
	{
		windowID = HudType.winTaskPanel;
		windowData.HudName = LanguageManager.GetText("WINTASK_HUD_NAME");
	    windowData.TxbgName = "Txus/UITexs/modes_Guild";
		base.InitWindowOnAwake();
		InitWindowCoreData();
	}
	
	/// <summary>
	/// 初始化窗口属性
	/// </summary>
	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
		preWindowID = HudType.WinMainMenu;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.colliderMode = UIWindowColliderMode.TextureBg;
	}

    public  override void ShowWindow()
    {
        //初始化刷新逻辑
        ResetRefreshLogic();
        base.ShowWindow();

        UIModelManager.Instance.SetModelActive(false);	
    }

	void Start () 
	{
		// Only the daily panel is shown at first, and the achievement panel's active state is not
		// changed here; all four panels are still initialised.
		_growTaskPanel.gameObject.SetActive(false);
		MissionSTaskPanel.gameObject.SetActive(false);
		_dailyTaskPanel.gameObject.SetActive(true);
		_growTaskPanel.Init();
		_achievePanel.Init();
		_dailyTaskPanel.Init();
		MissionSTaskPanel.Init();
		BroadcastMsg.Instance.AddListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), OnRefreshData);
		BroadcastMsg.Instance.AddListener<int,TaskType>(MSG_TASK.REMOVE_TASK_DATA.ToString(), OnRemoveOneData);

        //初始化刷新逻辑
        ResetRefreshLogic();
        // Ends the current guide step unconditionally once the window has started.
        GuideManager.Inst.RunStepEnd();

	}
	private void OnDestroy()
	{
		BroadcastMsg.Instance.ReleaseListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), OnRefreshData);
		BroadcastMsg.Instance.ReleaseListener<int, TaskType>(MSG_TASK.REMOVE_TASK_DATA.ToString(), OnRemoveOneData);
	}
	
	
	// Update is called once per frame
	private void Update () 
	{
	    RefreshLogic();
	}

    public void OnRefreshData()
    {
        // Bursts are merged: while a refresh is pending, further updates are ignored. Example:
        // updates at t=0, 0.1 and 0.15 produce one refresh at about t=0.2.
        if (!_refreshing)
        {
            _refreshIntervalTime = 0.2f;
            ResetRefreshLogic();
            _refreshing = true;
        }
    }

    #region 刷新逻辑
    public void RefreshLogic()
    {
        if (_refreshing)
        {
            _refreshIntervalTiming += Time.deltaTime;
            // Checked once per frame, so the refresh lands on the first frame at or past the
            // interval; an interval of 0 refreshes on the next Update.
            if (_refreshIntervalTiming >= _refreshIntervalTime)
            {
                RefreshData(false);
                // The reset makes each trigger produce exactly one refresh.
                ResetRefreshLogic();
            }
        }
    }

    private void ResetRefreshLogic()
    {
        _refreshing = false;
        _refreshIntervalTiming = 0f;
    }
    #endregion

    public void RefreshData(bool effect = true)
	{
		// The deferred path passes false; the Open methods refresh their single panel with true.
		_dailyTaskPanel.RefreshData(effect);
		_growTaskPanel.RefreshData(effect);
        _achievePanel.RefreshData(effect);
		MissionSTaskPanel.RefreshData(effect);
	}
	
	/// <summary>
	/// 打开 每日任务界面
	/// </summary>
	public void OpenDailyTaskPanel()
	{
		_curTaskType = TaskType.DailyTask;
		OpenTaskPanel();
	}
	
	/// <summary>
	/// 打开 成长任务界面
	/// </summary>
	public void OpengGrowTaskPanel()
	{
		_curTaskType = TaskType.GrowTask;
		OpenTaskPanel();
	}
    public void OpengMissionSTaskPanel()
    {
        _curTaskType = TaskType.MissionS;
        OpenTaskPanel();
    }

    /// <summary>
    /// 打开 成就任务界面
    /// </summary>
    public void OpenAchieveTaskPanel()
    {
        _curTaskType = TaskType.AchieveTask;
        OpenTaskPanel();
    }
	/// <summary>
	/// Each branch activates exactly one panel; a task type matching no branch leaves every panel
	/// unchanged.
	/// </summary>
	public void OpenTaskPanel()
	{
		if(_curTaskType == TaskType.DailyTask)
		{
			_dailyTaskPanel.gameObject.SetActive(true);
			_dailyTaskPanel.RefreshData(true);
			_growTaskPanel.gameObject.SetActive(false);
			MissionSTaskPanel.gameObject.SetActive(false);
		    _achievePanel.gameObject.SetActive(false);
		}
		else if(_curTaskType == TaskType.GrowTask)
		{
			_dailyTaskPanel.gameObject.SetActive(false);
			_growTaskPanel.gameObject.SetActive(true);
			_growTaskPanel.RefreshData(true);
			MissionSTaskPanel.gameObject.SetActive(false);
		    _achievePanel.gameObject.SetActive(false);
		}
        else if (_curTaskType == TaskType.AchieveTask)
        {
            _dailyTaskPanel.gameObject.SetActive(false);
            _growTaskPanel.gameObject.SetActive(false);
            _achievePanel.gameObject.SetActive(true);
            MissionSTaskPanel.gameObject.SetActive(false);
            _achievePanel.RefreshData(true); 
        }
		else if(_curTaskType == TaskType.MissionS)
		{
			_dailyTaskPanel.gameObject.SetActive(false);
			_growTaskPanel.gameObject.SetActive(false);
			MissionSTaskPanel.RefreshData(true);
			MissionSTaskPanel.gameObject.SetActive(true);
		    _achievePanel.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 不用直接刷新数据，会造成卡顿，可以延迟刷新数据
	/// </summary>
	private void OnRemoveOneData(int id, TaskType taskType)
	{
		// id and taskType are not used; a removal just schedules a full refresh for the next
		// frame, and does not shorten a 0.2 s refresh that is already pending.
		if (!_refreshing)
		{
			_refreshIntervalTime = 0f;
			ResetRefreshLogic();
			_refreshing = true;
		}
	}
}
