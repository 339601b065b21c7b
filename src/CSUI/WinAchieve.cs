/*
 * Controls the achievement window: it sets the window's id, title, background and show mode, and
 * refreshes its task panel when task broadcasts arrive. Incoming messages only arm a timer. Update
 * then calls RefreshLogic, which runs one RefreshData(false) once the interval has passed, so
 * several messages within one interval lead to a single refresh.
 */
using UnityEngine;

namespace CSUI
{
    /// <summary>
    /// 成就界面
    /// </summary>
    public class WinAchieve : CSUI.Core.UIBaseWindow
    {
        public TaskPanel AchieveTaskPanel;

        /// <summary>
        /// windowID and windowData are filled in before base.InitWindowOnAwake runs, so the base
        /// class sees these values.
        /// </summary>
        public override void InitWindowOnAwake()
        {
            windowID = HudType.winAchieve;
            windowData.HudName = LanguageManager.GetText("WINACHIEVE_HUD_NAME");
            windowData.TxbgName = "Txus/UITexs/modes_Guild";

            base.InitWindowOnAwake();
            InitWindowCoreData();
        }

        /// <summary>
        /// HideOther hides the other windows while this one is shown, and closing it leads back to
        /// WinMainMenu.
        /// </summary>
        protected override void InitWindowCoreData()
        {
            preWindowID = HudType.WinMainMenu;
            windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;
            windowData.colliderMode = CSUI.Core.UIWindowColliderMode.TextureBg;

            base.InitWindowCoreData();
        }

        public override void ShowWindow()
        {
            base.ShowWindow();
            // The base window is shown first, and only then is the UI model hidden.
            UIModelManager.Instance.SetModelActive(false);            
        }
         
        #region Unity游戏周期函数

        void Start()
        {
            AchieveTaskPanel.Init();

            // The handlers registered here are released in OnDestroy with the same keys and type
            // arguments, so the broadcaster holds no handlers after the window is destroyed.
            Broadcast.BroadcastMsg.Instance.AddListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), OnRefreshData);
            Broadcast.BroadcastMsg.Instance.AddListener<int, TaskType>(MSG_TASK.REMOVE_TASK_DATA.ToString(), OnRemoveOneData);
        }

        void Update()
        {
            RefreshLogic();
        }

        void OnDestroy()
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_TASK.UPDATE_TASK_DATA.ToString(), OnRefreshData);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<int, TaskType>(MSG_TASK.REMOVE_TASK_DATA.ToString(), OnRemoveOneData);
        }
        #endregion

        #region 刷新函数
        /// <summary>
        /// Arms the timer only if it is not already running; further updates while it runs are
        /// merged into the pending refresh.
        /// </summary>
        public void OnRefreshData()
        {
            if (_refreshing == false)
            {
                ResetRefreshLogic();
                
                _refreshing = true;
            }
        }
        
        /// <summary>
        /// Example: with an interval of 1.0 s and frames of 0.3 s, the refresh runs on the fourth
        /// frame, at 1.2 s, and then the timer is disarmed.
        /// </summary>
        public void RefreshLogic()
        {
            if (_refreshing)
            {
                _refreshIntervalTiming += Time.deltaTime;
                if (_refreshIntervalTiming >= _refreshIntervalTime)
                {
                    RefreshData(false);
                
                    ResetRefreshLogic();
                }
            }
        }

        private void ResetRefreshLogic()
        {
            _refreshing = false;
            _refreshIntervalTiming = 0;
        }

        /// <summary>
        /// Sets the interval to 0, so the refresh runs on the next Update. The interval stays at 0
        /// afterwards, so later update messages also refresh on the next frame.
        /// </summary>
        void OnRemoveOneData(int id, TaskType taskType)
        {
            if (_refreshing == false)
            {
                _refreshIntervalTime = 0;
                ResetRefreshLogic();
                
                _refreshing = true;
            }
        }

        void RefreshData(bool effect = true)
        {                        
            AchieveTaskPanel.RefreshData(effect);
        }

        #endregion



        /// <summary>
        /// Time in seconds between arming and refreshing; OnRemoveOneData sets it to 0.
        /// </summary>
        private float _refreshIntervalTime = 1.0f;
        private float _refreshIntervalTiming = 0;
        private bool _refreshing = false;
    }
}
