/*
 * Runs the guide one step at a time. Init subscribes to the step-start and step-end broadcasts and
 * builds a queue of step IDs from the saved forced-guide progress. On each start, the head ID is
 * popped and its config loaded. The matching behaviour object then runs, and the move and weapon
 * UI flags are recalculated from the step's save node. On each end, progress is saved and a
 * refresh flag is set, so the next step starts from the next Refresh call rather than inside the
 * end broadcast. Other code can push extra IDs to the front of the queue.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Guide
{
    [Serializable]
    public class GuideMsgManager
    {
        /// <summary>
        /// Set once by Init.
        /// </summary>
        GuideManager _guideManager;
        List<GuideConfig> _guideDataList = new List<GuideConfig>();
        /// <summary>
        /// Queue of pending step IDs. Index 0 is the next step OnStepStar runs, and InsterStep
        /// pushes new IDs to the front.
        /// </summary>
        List<int> _guideIDList = new List<int>();
        public List<Transform> lineTarget = new List<Transform>();
        public Transform curLineTarget=null;
        public bool isPutOnWeaponEffetc = true;
        public bool isShowSignView = false;     //是否显示准心
        public bool isShowTouchInput = false;     //是否显示射击，投掷等操作按钮
        /// <summary>
        /// Recomputed by UpdateFightUIState for each step whose save node is above zero, together
        /// with isFromByWeapon.
        /// </summary>
        public bool isOnlyMoveByBeforeAndAfter = false; //当前只能向前向后移动
        public bool isFireStateChange = false;   //射击开火模式是否属于被改变成自动射击模式
        public bool isCrosshairChnageColor = false;
        public bool isGoBackMainByStep = false;
        public bool isFromByWeapon = false;
        int _index;
        /// <summary>
        /// ID of the step most recently popped by OnStepStar. OnStepEnd writes it to the saved
        /// guideEndStep.
        /// </summary>
        int _curStepId;
        /// <summary>
        /// Set when a step ends or the queue has just been built. Refresh consumes it to start the
        /// next step once per setting.
        /// </summary>
        bool _isRefresh = false;
        /// <summary>
        /// Config of the running step. It is null before the first step, after a failed lookup, and
        /// after ReleaseListener or OnClear.
        /// </summary>
        GuideConfig _guideData;
        
        public GuideConfig guideData
        {
            get { return _guideData; }
        }
        
        /// <summary>
        /// Listeners are added before the queue is built. InitGuideData does not start a step
        /// itself; it only arms the refresh flag, so the first step begins on the next Refresh
        /// call.
        /// </summary>
        public void Init(GuideManager guideManager)
        {
            _guideManager = guideManager;
            AddListener();
            InitGuideData();
        }

        public void OnDestroy()
        {
            ReleaseListener();
        }

        /// <summary>
        /// Nulls the current step and unsubscribes. The pending ID queue and the public flags keep
        /// their values.
        /// </summary>
        public void OnClear()
        {
            _guideData = null;
            OnDestroy();
        }

        /// <summary>
        /// Builds the queue from the saved forced-guide step. Example: saved step 4 is folded to 1,
        /// and the config whose start node is 1 is looked up. Every ID from that config's position
        /// in InitialGuideStepList to the end of the list is then queued. Saved step 8 is looked up
        /// as 8 and also gets the two extra steps below. If no config matches, or its ID is not in
        /// the list, the method returns with an empty queue and the flag unset, so Refresh never
        /// starts a step.
        /// </summary>
        void InitGuideData()
        {
            //首先,得到最新的步骤
            int step = GameProData.Inst().gameStepData.compelGuideStep;   //得到强制引导步骤
            // Saved steps 2 through 6 restart from node 1. Any other value is looked up as it is.
            if (step > 1 && step < 7) //node2~node6
            {
                step = 1;
            }
            GuideConfig guideConfig = XmlsManager.Inst._guideXToData.GetGuideDataByStartNode(step);
            if (guideConfig != null)
            {
                //初始化所有新手引导的step
                int[] initIntArray = GuideStepList.InitialGuideStepList;
                List<int> initList = new List<int>(initIntArray);
                // IndexOf gives the config's position in the fixed step order, and the queue is
                // that order from this position to the end.
                int index = initList.IndexOf(guideConfig.id);
                if (index != -1)
                {
                    for (int i = index; i < initList.Count; i++)
                    {
                        _guideIDList.Add(initList[i]);
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
           
            //2014.11.5 如果引导到主场景  加入该2步骤
            if (step > 1)
            {
                // Reached only for saved steps of 7 or more, since 2 to 6 were folded to 1 above.
                // Two inserts at index 0 leave 1702 ahead of 1705 at the head of the queue.
                _guideIDList.Insert(0, 1705);  //回到主场景
                _guideIDList.Insert(0, 1702);  //镜头特写动画
            }
             // Makes the first queued step start on the next Refresh call instead of during Init.
             _isRefresh = true;//先让第一定步骤播完
        }
        
        void AddListener()
        {
            Broadcast.BroadcastMsg.Instance.AddListener(global::GUIDE_MSG.GUIDE_STEP_START.ToString(), OnStepStar);
            Broadcast.BroadcastMsg.Instance.AddListener(global::GUIDE_MSG.GUIDE_STEP_END.ToString(), OnStepEnd);
        }

        /// <summary>
        /// Removal matches only because the same message names and handlers as AddListener are
        /// used. It also clears the current step config.
        /// </summary>
        void ReleaseListener()
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener(global::GUIDE_MSG.GUIDE_STEP_START.ToString(), OnStepStar);
            Broadcast.BroadcastMsg.Instance.ReleaseListener(global::GUIDE_MSG.GUIDE_STEP_END.ToString(), OnStepEnd);
            _guideData = null;
        }
       
        /// <summary>
        /// Polled entry point. The flag is cleared before OnStepStar runs, so a step end received
        /// while that step is being set up sets the flag again. That next step is then started on
        /// the following call.
        /// </summary>
        public void Refresh()
        {
            if (_isRefresh)
            {
                _isRefresh = false;
                OnStepStar();
            }
        }

        /// <summary>
        /// The head ID is popped even when its config cannot be found. In that case no behaviour
        /// runs and the flag is not set again, so nothing advances until another step-end message
        /// arrives. An empty queue does nothing.
        /// </summary>
        void OnStepStar()
        {
            if(_guideIDList.Count==0){
                return;
            }
            int guideId = _guideIDList[0];
            _curStepId = guideId;
            _guideIDList.RemoveAt(0);
            _guideData = XmlsManager.Inst._guideXToData.GetGuideData(guideId);
            if (_guideData != null)
            {
                OnGuideBehaviour(_guideData);
                UpdateFightUIState();
            }
        }

        /// <summary>
        /// Pushes an ID ahead of every queued step, so it runs next.
        /// </summary>
        public void InsterStep(int value)
        {
            _guideIDList.Insert(0, value);
        }

        /// <summary>
        /// Walks the array backwards so that repeated front inserts keep the array's order.
        /// Example: {"10","11"} inserts 11, then 10, leaving 10 then 11 at the head. int.Parse
        /// throws on a non-integer entry, after the later entries were already inserted.
        /// </summary>
        public void InsterStepList(string[] arr)
        {
            for (int i = arr.Length-1; i >=0 ; i--)
            {
                InsterStep(int.Parse(arr[i]));
            }
        }

        /// <summary>
        /// Records the finished step and raises the saved forced-guide node when this step's save
        /// node is higher; it never lowers it. It stops the shared audio source if the step had a
        /// sound path, then sets the flag so Refresh starts the next step.
        /// </summary>
        void OnStepEnd()
        {
            GameProData.Inst().gameStepData.guideEndStep = _curStepId;

            if (_guideData != null && GameProData.Inst().gameStepData.compelGuideStep < _guideData.saveNode)
            {
                GameProData.Inst().gameStepData.UpdateCurrSaveNode(_guideData.saveNode, false);
            }
            if (_guideData != null&&_guideData.soundPath!=string.Empty)
            {
                //添加判断是相应的声音才关闭
                SimpleAudioManager.StopSound("AudioSource", true);
            }
            _isRefresh = true;
        }

        /// <summary>
        /// Maps the step's behaviourType to a behaviour object and runs it. Any guide icon is
        /// removed first, so a behaviour that creates one starts with none on screen. A type with
        /// no case here leaves the object null. GB_TRIGGER_POINT_ADVANCE and GB_ARRIVE_TARGET both
        /// use OpenTriggerPointBehaviour.
        /// </summary>
        void OnGuideBehaviour(GuideConfig data)
        {
            GuideClientManager.Instance.RemoveGuideIcon();  //添加Icon之前清除一次
			GuideBehaviourBase guideBehaviourBase = null;
            switch ((GuideBehaviour)data.behaviourType)
            {
                case GuideBehaviour.GB_ENTER_GUIDE_SCENCE:
                    guideBehaviourBase = new EnterGuideScenceBehaviour(data);
                    break;
                case GuideBehaviour.GB_CAMERA_ANIMATION:
                    guideBehaviourBase = new CameraAnimationBehaviour(data);
                    break;
                case GuideBehaviour.GB_ADD_WEAPON:
                    guideBehaviourBase = new AddWeaponBehaviour(data);
                    break;
                case GuideBehaviour.GB_CREATE_ENEMY:
                    guideBehaviourBase = new CreateEnemyBehaviour(data);
                    break;
                case GuideBehaviour.GB_CREATE_AUTO_DESTROYENEMY:
                    guideBehaviourBase = new CreateAutoDestroyEnemyBehaviour(data);
                    break;
                case GuideBehaviour.GB_CREATE_PLAYER:
                    guideBehaviourBase = new CreatePlayerBehaviour(data);
                    break;
                case GuideBehaviour.GB_GUIDE_TALK:
                    guideBehaviourBase = new TalkBehaviour(data);
                    break;
                case GuideBehaviour.GB_OPEN_FIGHT_UI_UN_HANDLE:
                    guideBehaviourBase = new OpenTipWinBehaviour(data);
                    break;
                case GuideBehaviour.GB_CREATE_BLUE_TARGET:
                    guideBehaviourBase = new CreateBlueTargetBehaviour(data);
                    break;
                case GuideBehaviour.GB_OPEN_FIGHT_LOOKAT:
                    guideBehaviourBase = new OpenLookAtBehaviour(data);
                    break;
                case GuideBehaviour.GB_OPEN_FIGHT_ATTACK:
                    guideBehaviourBase = new OpenPlayerFireBehaviour(data);
                    break;
                case GuideBehaviour.GB_OPEN_ROLE_MOVE:
                    guideBehaviourBase = new OpenPlayerMoveBehaviour(data);
                    break;
                case GuideBehaviour.GB_TRIGGER_POINT_ADVANCE:
                    guideBehaviourBase = new OpenTriggerPointBehaviour(data);
                    break;
                case GuideBehaviour.GB_ARRIVE_TARGET:
                    guideBehaviourBase = new OpenTriggerPointBehaviour(data);
                    break;
                case GuideBehaviour.GB_OPEN_FIGHT_UI_HANDLE:
                    guideBehaviourBase = new OpenOtherTipWinBehaviour(data);
                    break;
                case GuideBehaviour.GB_CAMERA_CHANGE_BY_POINT:
                    guideBehaviourBase = new CameraChangeByPointBehaviour(data);
                    break;
                case GuideBehaviour.GB_KILL_COUNT:
                    guideBehaviourBase = new GuideKillCountBehaviour(data);
                    break;
                case GuideBehaviour.GB_DROP_WEAPON:
                    guideBehaviourBase = new PickUpWeaponBehaviour(data);
                    break;
                case GuideBehaviour.GB_SHOW_ROLE_AND_UI:
                    guideBehaviourBase = new RoleShowStateBehaviour(data);
                    break;
                case GuideBehaviour.GB_CLOSE_LAST_WIN:
                    guideBehaviourBase = new CloseLastWinBehaviour(data);
                    break;
                case GuideBehaviour.GB_CHECK_CILIK:
                    guideBehaviourBase = new CheckClickBehaviour(data);
                    break;
                case GuideBehaviour.GB_CHANGE_WEAPON_UI:
                    guideBehaviourBase = new ChangeWeaponUIBehaviour(data);
                    break;
                case GuideBehaviour.GB_SELECT_WEAPON:
                    guideBehaviourBase = new SelectWeaponBehaviour(data);
                    break;
                case GuideBehaviour.GB_JUDGE_CROSSHAIR:
                    guideBehaviourBase = new JudgeCrosshairBehaviour(data);
                    break;
                case GuideBehaviour.GB_DETECTION_CROSSHAIR:
                    guideBehaviourBase = new DetectionCrosshairBehaviour(data);
                    break;
            #region 广播有关
                case GuideBehaviour.GB_MAIN_SCENCE_BTN_CLICK:
                    guideBehaviourBase = new NewTraningGuideScenceBehaviour(data);
                    break;
                case GuideBehaviour.GB_ENTER_MAIN_SCENCE:
                    guideBehaviourBase = new EnterMainScenceBehaviour(data);
                    break;
                case GuideBehaviour.GB_GO_BACK_MAIN_SCENCE:
                    guideBehaviourBase = new BackMainScenceBehaviour(data);
                    break;
                case GuideBehaviour.GB_TALK_PLOT:
                    guideBehaviourBase = new PlotTalkBehaviour(data);
                    break;
                case GuideBehaviour.GB_CONTROLLER_GUIDE:
                    guideBehaviourBase = new ControllerGuideBehaviour(data);
                    break;
                case GuideBehaviour.GB_SELECT_FIGHT_MODEL:
                    guideBehaviourBase = new SelectFightModeBehaviour(data);
                    break;
	            case GuideBehaviour.GB_END:
                    guideBehaviourBase = new GuideOverBehaviour(data);
                    break;
                case GuideBehaviour.GB_CHECK_CILIK_RUN:
                    guideBehaviourBase = new CheckClickRunBehaviour(data);
                    break;
                case GuideBehaviour.GB_SETTING_LINE_POINT:
                    guideBehaviourBase = new SettingLinePointBehaviour(data);
                    break;
                case GuideBehaviour.GB_LOAD_SOUND:
                    guideBehaviourBase = new LoadingSoundBehaviour(data);
                    break;
                case GuideBehaviour.GB_SHOW_FIRE_EFFECT:
                    guideBehaviourBase = new ShowFireEffectBehaviour(data);
                    break;
                case GuideBehaviour.GB_SHOW_PICK_BTN:
                    guideBehaviourBase = new ShowPickBtnBehaviour(data);
                    break;
                case GuideBehaviour.GB_SHOW_SINGLE_EFFECT:
                    guideBehaviourBase = new ShowSingleMissionBehaviour(data);
                    break;
                case GuideBehaviour.GB_LOAD_BK_SOUND:
                    guideBehaviourBase = new LoadBKSoundBehaviour(data);
                    break;
                case GuideBehaviour.GB_CLOSE_BG_SOUND:
                    guideBehaviourBase = new CloseBGSoundBehaviour(data);
                    break;
                case GuideBehaviour.GB_CHANGE_SHOOT:
                    guideBehaviourBase = new ChangeShootBehaviour(data);
                    break;
                case GuideBehaviour.GB_SPECIFIC_WEAPON_BTN:
                    guideBehaviourBase = new ShowSpecificBehaviour(data);
                    break;
            #endregion
			}
            if (guideBehaviourBase != null)
            {
                guideBehaviourBase.OnBehaviour();
            }
            // The step sound starts after the behaviour has run. It plays for any non-empty path,
            // including types that have no behaviour case.
            if (data.soundPath != string.Empty)
            {
                GTool.PlaySoundByPath(data.soundPath, 1.0f);
            }
        }

        /// <summary>
        /// 更新FightUI的显示状态
        /// </summary>
        void UpdateFightUIState()
        {
            // Steps with a save node of 0 or less leave both flags unchanged. Otherwise, each flag
            // is true while the save node is below its threshold in the saved step data. Example:
            // with a threshold of 5, save node 3 sets the flag and save node 5 clears it.
            if (_guideData == null) return;
            int saveNode = _guideData.saveNode;
            if (saveNode > 0)
            {
                #region 只允许前后移动
                if (saveNode < GameProData.Inst().gameStepData.showOnlyMoveByBeforeAndAfter)      //2.71 保存之前那一步
                {
                    isOnlyMoveByBeforeAndAfter = true;
                }
                else
                {
                    isOnlyMoveByBeforeAndAfter = false;
                }
                #endregion
                #region  是否显示武器相关ui
                if (saveNode < GameProData.Inst().gameStepData.showFromByWeapon)
                {
                    isFromByWeapon = true;
                }
                else
                {
                    isFromByWeapon = false;
                }
                #endregion
            }
        }
    }
}
