/*
 * Runs a scripted tutorial scene. Awake registers this component with GuideManager, hides the
 * aiming and guide-point markers, and on a true GTool.JudgeMemory check turns off both scene
 * effects. Start adds a GuideCombatManager and subscribes one handler per guide broadcast message;
 * OnDestroy removes those subscriptions. Each handler applies one scripted change, such as
 * spawning the player or bots, pausing movement, look or fire, toggling guide UI, or aiming the
 * camera at a point, and many then broadcast GUIDE_STEP_END so the guide sequence moves on. The
 * handlers share the player controller created on GUIDE_CREATE_PLAYER, a kill counter, the bot
 * list and the current weapon id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CSUI;

using Fighting;
using Combat;

using Combat.Game;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Enum;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using static Combat.Data.CombatForm;


using CSUI.Core;


using Guide.Camera;
using AppStart;

/// <summary>
/// 新场景管理
/// 引导场景，已经加载，只需要激活即可
/// </summary>
public class GuideScenceManager : MonoBehaviour
{

    // 引导战斗逻辑管理器
    [NonSerialized]
    public GuideCombatManager guideCombatManager;
    // 玩家自身对象
    [NonSerialized]
    public FightController ctrl;
  
    // 摄像机管理器
    public GuideCameraManager guideCameraManager;
    // ui摄像机
    public UICamera uiCamera;
 

    // 自身节点
    private GameObject self;

    // 玩家战斗逻辑
    public FightController prefab;
    /// <summary>
    /// Prefab cloned once per bot in CreateBot; it must carry a GuideAIBase component.
    /// </summary>
    public GameObject Model;
    // 玩家出现的位置节点
    public Transform playerPoint;
    private BOTBase _playerBotBase;
    // 转身目标列表，列表展开
    public List<Transform> tragetListByAimingEffect;
    // 转身目标列表，单个目标
    public Transform singleAimingEffect;
    // 定点击杀提示敌人出现点列表
    public List<Transform> targetListByGuidePoint;
    // 刷地方出生点
    public List<Transform> guideBotBornList;
    // 引导视角查看目标点
    public List<Transform> lookAtPointList;
    // 巡逻点
    public List<PartolPoint> partolPointList;
    // 场景效果
    public GameObject scenceEffect;
    // 场景火焰效果
    public GameObject scenceFireEffect;
    // 设置掉落武器目标位置
    public Transform dropPoint;

    // 默认第一把武器（玩家）
    public int firstMainWeaponID;

    // 显示列表
    private List<Transform> _list;
    /// <summary>
    /// Weapon re-selected when OnFirestPlayerStateChange returns to first person; set by
    /// CreatePlayer and OnSelectWeapon.
    /// </summary>
    private int _curWeaponID;

    // 引导Bot列表
    private List<GuideAIBase> _guideAiList = new List<GuideAIBase>();
    // 相同UI操作类型
    private EquipformType _equipformType = EquipformType.Form2;
    // 战斗UI是否初始化完成
    private bool _isFightUIInitEnd = false;
    // 击杀数
    public int killValue = -1;

    // 需要显示视线定位指示器
    public bool isShowGuideFirePart = true;
    // 自动销毁目标bot
    private GuideAIBase _autoDestroyBot; 

    /// <summary>
    /// Runs before Start, so the markers are already hidden and the manager is reachable through
    /// GuideManager before any handler is subscribed.
    /// </summary>
    private void Awake()
    {
        AppStartManager.Inst.AppStartFinish();
        self = gameObject;

        // 摄像机初始化
        guideCameraManager.Init();
        GuideManager.Inst.GuideScenceManager = this;
       
        // Passing false hides every entry and leaves _list unchanged.
        HideList(tragetListByAimingEffect, false);
        HideList(targetListByGuidePoint, false);

        // OnScenceCameraChange repeats this check before it turns the fire effect back on.
        if (GTool.JudgeMemory())
        {
            scenceEffect.SetActive(false);
            scenceFireEffect.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
  
        // Must come before the handlers that use guideCombatManager; OnPickUpWeapon does nothing
        // while it is null.
        InitCombatFrame();
        // Subscribing here and releasing in OnDestroy through OnClose ties every handler to this
        // object's lifetime.
        AddListevent();

        if (UIModelManager.Instance != null)
        {
            UIModelManager.Instance.SetModelActive(false);
        }

        LoadingScenceProgressManager.FinishLoadingScence();       
    }


    // Update is called once per frame
    void Update()
    {
    }

    // 销毁脚本方法
    private void OnDestroy()
    {
        OnClose();
    }

    // 初始化战场管理
    private void InitCombatFrame()
    {
        if (guideCombatManager == null)
        {
            guideCombatManager = self.AddComponent<GuideCombatManager>();
        }
  
    }

    // 注册事件
    public void AddListevent()
    {
        // Each subscription here has a matching release in ReleaseListEvent with the same message,
        // payload type and delegate; a new message needs both entries.
        ModeNotify.Add<PlayerDMG, PlayerDMG>(ModeEvent.PlayerDieByOwnerID, OnPlayerDieByOwnerID);
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_CREATE_GUIDE_BOT.ToString(), OnCreateGuideBot);
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_CREATE_AUTO_DESTROY_BOT.ToString(), OnCreateAutoDestroyBot);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_SCENCE_CAMERA_CHANGE.ToString(), OnScenceCameraChange);
        Broadcast.BroadcastMsg.Instance.AddListener<GuideConfig>(GUIDE_MSG.GUIDE_CREATE_PLAYER.ToString(), OnCreatePlayer);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_CREATE_BLUE_TARGET.ToString(), OnShowBlueTargetAndKill);
        Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_KILL_DATA.ToString(), OnKillCount);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_MOVE_CHANGE.ToString(), OnMoveStateChange);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_LOOKAT_CHANGE.ToString(), OnLookAtStateChange);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_FIRE_CHANGE.ToString(), OnFireStateChange);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(), OnTriggerPointChange);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), OnFirestPlayerStateChange);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), CameraChangeByPoint);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_KILL_COUNT.ToString(), OnSetKillCount);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_PICK_UP_WEAPON.ToString(), OnPickUpWeapon);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_CHANGE_WEAPON_UI.ToString(), OnChangeWeaponUI);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_SELECT_WEAPON.ToString(), OnSelectWeapon);
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_SETTING_LINE_POINT.ToString(), OnSettingLinePoint);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_CHANGE_SPECIFIC_UI.ToString(), OnChangeSpecific);
        // The first HUD open is turned into a step end by OnUIInitEnd.
        EventDispatcher.GetInstance().MainEventManager.AddEventListener<HudType>("event_open_HudType", OnUIInitEnd);
    }

    // 释放事件
    public void ReleaseListEvent()
    {
        // Each release must use the same generic payload type as its AddListener call, or the
        // handler stays registered.
        ModeNotify.Release<PlayerDMG, PlayerDMG>(ModeEvent.PlayerDieByOwnerID, OnPlayerDieByOwnerID);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_CREATE_GUIDE_BOT.ToString(), OnCreateGuideBot);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_CREATE_AUTO_DESTROY_BOT.ToString(), OnCreateAutoDestroyBot);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_SCENCE_CAMERA_CHANGE.ToString(), OnScenceCameraChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GuideConfig>(GUIDE_MSG.GUIDE_CREATE_PLAYER.ToString(), OnCreatePlayer);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_CREATE_BLUE_TARGET.ToString(), OnShowBlueTargetAndKill);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_KILL_DATA.ToString(), OnKillCount);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_MOVE_CHANGE.ToString(), OnMoveStateChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_LOOKAT_CHANGE.ToString(), OnLookAtStateChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_FIRE_CHANGE.ToString(), OnFireStateChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(), OnTriggerPointChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), OnFirestPlayerStateChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), CameraChangeByPoint);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_KILL_COUNT.ToString(), OnSetKillCount);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_PICK_UP_WEAPON.ToString(), OnPickUpWeapon);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_CHANGE_WEAPON_UI.ToString(), OnChangeWeaponUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_SELECT_WEAPON.ToString(), OnSelectWeapon);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_SETTING_LINE_POINT.ToString(), OnSettingLinePoint);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_CHANGE_SPECIFIC_UI.ToString(), OnChangeSpecific);
        EventDispatcher.GetInstance().MainEventManager.RemoveEventListener<HudType>("event_open_HudType", OnUIInitEnd);
    }

    // 切换场景摄像机的激活状态
    private void OnScenceCameraChange(bool value)
    {
        // Before the player exists the whole handler does nothing, including removing the
        // auto-destroy bot.
        if(ctrl != null)
        {
            // True clears the skin manager's lastSkin, hides the general effect and shows the fire
            // effect unless memory is low. False broadcasts EV_ADSVT with both arguments true and
            // hides the guide UI root.
            if(value)
            {
                ctrl.skinMgr.lastSkin.Clear();
                scenceEffect.SetActive(false);
                if(!GTool.JudgeMemory())
                    scenceFireEffect.SetActive(true);
            }
            else
            {
                ctrl.skinMgr.notify.broadcast<bool, bool>(FC.EV_ADSVT, !value, !value); //关瞄准UI

                PhotonTool.pvp.guide.HideUIRoot();

            }

            // Either branch removes the bot made by OnCreateAutoDestroyBot. It is deactivated
            // first because Unity's Destroy only takes effect at the end of the frame.
            if (_autoDestroyBot != null)
            {
                _autoDestroyBot.gameObject.SetActive(false);
                Destroy(_autoDestroyBot.gameObject);
                _autoDestroyBot = null;
            }
        }
    }

    private void OnCreatePlayer(GuideConfig vData)
    {
        CreatePlayer(vData);
    }

    // 造成玩家伤害
    private void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        // Called for each raycast hit from the player's weapon, registered in CreatePlayer; the
        // hit is forwarded as PlayerDMGByRaycast.
        ModeNotify.Broadcastmsg(ModeEvent.PlayerDMGByRaycast, hit, unit);
    }

    // 创建引导Bot
    private void OnCreateGuideBot(string des)
    {
        CreateBot(des);
        OnRunStepEnd();
    }


    // 创建自动销毁的Bot
    private void OnCreateAutoDestroyBot(string des)
    {
        // The reference is kept so the next GUIDE_SCENCE_CAMERA_CHANGE destroys this bot.
        _autoDestroyBot = CreateBot(des);
        _autoDestroyBot.gameObject.SetActive(true);
        OnRunStepEnd();
    }

    /// <summary>
    /// Parses five comma-separated ints: spawn and patrol index, weapon id, look-at index, angle
    /// and patrol value. For example, "0,2001,1,30,2" spawns at guideBotBornList[0], patrols
    /// partolPointList[0] and gets lookAtPointList[1] as lineTrans. Fewer fields throw
    /// IndexOutOfRangeException and a non-number throws FormatException. When the first value is
    /// not below guideBotBornList.Count, Init is skipped but the bot is still listed and shown; the
    /// other two list indexes are not range-checked.
    /// </summary>
    private GuideAIBase CreateBot(string des)
    {
        string[] temp = des.Split(',');
        int num = int.Parse(temp[0]);
        int wenponId = int.Parse(temp[1]);
        int actionNum = int.Parse(temp[2]);
        int angleNum = int.Parse(temp[3]);
        int partolNum = int.Parse(temp[4]);

        GameObject ob = Instantiate(Model) as GameObject;
        GuideAIBase botAI = ob.GetComponent<GuideAIBase>();

        if (num < guideBotBornList.Count)
        {
            Vector3 v = guideBotBornList[num].position;
            PartolPoint target = partolPointList[num];
            botAI.lineTrans = lookAtPointList[actionNum];
            botAI.Init(num, v, wenponId, angleNum, partolNum, target); 
        }

        // The new bot is always listed; OnChangeBotState(true) then repositions and activates
        // every listed bot, not only this one.
        _guideAiList.Add(botAI);
        OnChangeBotState(true);

        return botAI;
    }

    /// <summary>
    /// 改变bot状态
    /// </summary>
    /// <param name="isHide"></param>
    private void OnChangeBotState(bool isHide)
    {
        // True calls UpdatePostion and then activates the bot; false only deactivates it. In this
        // class it is only called with true.
        GuideAIBase aiTemp = null;
        for(int i = 0; i < _guideAiList.Count; i++)
        {
            aiTemp = _guideAiList[i];
            // Unity's overloaded null check also skips bots that were destroyed but are still in
            // the list, such as the auto-destroy bot.
            if (aiTemp != null)
            {
                if(isHide)
                {
                    aiTemp.UpdatePostion();
                }
                
                aiTemp.gameObject.SetActive(isHide);
            }
            
        }
    }

    // 显示蓝色黄色的准星和击杀引导数值
    private void OnShowBlueTargetAndKill(int num)
    {
        // A value of 1 shows the single marker. Any other value shows the whole marker list and
        // records it in _list. No step end is sent here; KillCount ends the step once enough kills
        // arrive.
        killValue = num;
        if(killValue == 1)
        {
            singleAimingEffect.gameObject.SetActive(true);
        }
        else
        {
            HideList(tragetListByAimingEffect, true);
        }
    }

    // 击杀敌人
    private void OnKillCount()
    {
        KillCount();
    }

    // 设置击杀值
    private void OnSetKillCount(int value)
    {
        // Resets the counter and re-enables firing without ending a step.
        killValue = value;
        if(ctrl != null)
        {
            ctrl.logicMgr.pause = false;
            PhotonTool.pvp.guide.ShowFireBtn(true);
        }
        
    }

    // 捡起武器
    private void OnPickUpWeapon(int value)
    {
        if(guideCombatManager != null)
        {
            // Builds run data for the weapon id, gets drop info at dropPoint and registers it as a
            // pickup, using that weapon form's picture id and icon.
            FightRunData data = new FightRunData(value, null);
            object[] info = CombatTool.RPC_ThrowWpon(data, dropPoint.position, false);
            guideCombatManager.dropMgr.wpon.AddDropWpon(info, data.curForm.ui.picid, data.curForm.ui.icon, -1);
            OnRunStepEnd();
        }
    }

    // 改变武器头UI
    private void OnChangeWeaponUI(bool value)
    {
        PhotonTool.pvp.guide.ShowChangeGuns(value);
        OnRunStepEnd();
    }

    // 改变职业UI
    private void OnChangeSpecific(bool value)
    {
        // The flag is inverted, so true passes false to ShowChangeSpecific.
        PhotonTool.pvp.guide.ShowChangeSpecific(!value);
        OnRunStepEnd();

    }

    // 选择武器
    private void OnSelectWeapon(int value)
    {
        if(ctrl != null)
        {
            firstMainWeaponID = value;
            _curWeaponID = value;
            // Form1 when GuideMsgManager.isFromByWeapon is set, otherwise Form2.
            // OnFirestPlayerStateChange uses the same rule, while CreatePlayer always uses Form1.
            _equipformType = GuideManager.Inst.GuideMsgManager.isFromByWeapon ? EquipformType.Form1 : EquipformType.Form2;
            ctrl.current.SelectWpon(value, _equipformType);
            EventNotify.Broadcastmsg(HudEvent.UpdateWeaponModelAfter);
            EventNotify.Broadcastmsg(ViewEvent.ChangeCamera, ViewerType.None, -1, -1f);
            ctrl.viewer.SetObCameraState(ViewerType.None);
        }
        // The step ends even when no player exists.
        OnRunStepEnd();
    }

    /// <summary>
    /// Replaces GuideManager.lineTarget with the listed lookAtPointList entries. For example,
    /// "0,2,9" with three points adds points 0 and 2 and skips 9. A negative index throws
    /// ArgumentOutOfRangeException and a non-number throws FormatException.
    /// </summary>
    private void OnSettingLinePoint(string value)
    {
        string[] num = value.Split(',');
        GuideManager.Inst.lineTarget.Clear();
        for (int i = 0; i < num.Length; i++)
        {
            if(int.Parse(num[i]) < lookAtPointList.Count)
            {
                GuideManager.Inst.lineTarget.Add(lookAtPointList[int.Parse(num[i])]);
            }
        }

        PhotonTool.pvp.guide.ShowCrosshair();
        OnRunStepEnd();
    }


    // 当玩家被一个玩家击杀时候，调用注册事件，
    // PlayerDMG值玩家攻击数据转化，击杀者为玩家
    private void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
    {  
        // Each kill reported for the player counts down toward the step end through KillCount.
        KillCount();
    }

    // 设置移动
    private void OnMoveStateChange(bool value)
    {
        if (ctrl != null)
        {
            // True pauses movement and hides the touch-move control; false resumes movement and
            // shows it.
            ctrl.moveMgr.pause = value;
            PhotonTool.pvp.guide.ShowTouchMove(!value);
        }
        OnRunStepEnd();
    }

    // 设置视角旋转
    private void OnLookAtStateChange(bool value)
    {
        if(ctrl != null)
        {
            // Sets Playing on every call, even when pausing the look; CreatePlayer leaves the
            // round at Ended until this runs.
            PhotonTool.roundState = RoundState.Playing;
            ctrl.lookMgr.pause = value;
        }
        OnRunStepEnd();
    }

    // 设置开枪
    private void OnFireStateChange(bool value)
    {
        if(ctrl != null)
        {
            // True pauses firing and hides the fire button; false resumes firing and shows it.
            ctrl.logicMgr.pause = value;
            PhotonTool.pvp.guide.ShowFireBtn(!value);
        }
        OnRunStepEnd();
    }

    // 目标信号发生改变
    private void OnTriggerPointChange(int value)
    {
        TriggerPointChnage(value);
    }

    // 玩家状态切换，类型为主角或者假人
    private void OnFirestPlayerStateChange(int value)
    {
        if(ctrl != null)
        {
            // 0 turns off the weapon camera and pauses move, look and fire. Any other value turns
            // the weapon camera back on and re-selects _curWeaponID, but leaves all pause flags as
            // they were.
            if(value == 0)
            {
                ctrl.look.wponcamera.enabled = false;
                SetContrl(true);
            }
            else
            {
                ctrl.look.wponcamera.enabled = true;
                _equipformType = GuideManager.Inst.GuideMsgManager.isFromByWeapon ? EquipformType.Form1 : EquipformType.Form2;
                ctrl.current.SelectWpon(_curWeaponID, _equipformType);
                
            }
        }
        OnRunStepEnd();
    }

    // 通过point方式进行摄像机切换
    private void CameraChangeByPoint(int value)
    {
        // An out-of-range index only ends the step. SetContrl(false) unpauses the controls for the
        // rotation and SetContrl(true) pauses them again, so the player is fully paused afterwards
        // whatever the earlier state.
        if(ctrl != null && value < lookAtPointList.Count)
        {
            SetContrl(false);
            ctrl.look.scenecamera.transform.LookAt(lookAtPointList[value]);
            // Copies the new camera orientation into the recoil's stored touch angles so both hold
            // the same rotation.
            ctrl.recoil.rotate.touchEuler = ctrl.look.scenecamera.transform.localEulerAngles;
            ctrl.recoil.rotate.touchQua = ctrl.look.scenecamera.transform.rotation;
            SetContrl(true);
        }
        OnRunStepEnd();
    }

    /// <summary>
    /// 目标信号发生改变
    /// </summary>
    /// <param name="value">目标信号id</param>
    private void TriggerPointChnage(int value)
    {
        // Needs at least three entries. A value from 0 to 2 shows only that point; any other
        // value, including -1, hides all three.
        targetListByGuidePoint[0].gameObject.SetActive(value == 0 ? true : false);
        targetListByGuidePoint[1].gameObject.SetActive(value == 1 ? true : false);
        targetListByGuidePoint[2].gameObject.SetActive(value == 2 ? true : false);

        // 如果是击杀bot,往下走
        if(value == -1)
        {
            // Only -1 ends the step here; the other values wait for later events.
            OnRunStepEnd();
        }

        // bot在，不需要切换摄像机
        if(value == 1)
        {
            // For 1 the sight guide icon is shown and isShowGuideFirePart is cleared.
            PhotonTool.pvp.uimode.uictrl.baseGroup.guideIconBySight.SetActive(true);
            isShowGuideFirePart = false; 
        }
    }

    // 击杀敌人
    private void KillCount()
    {
        // With killValue 2, the second kill reaches 0 and ends the step. Later kills go negative
        // and end a step each time. With the default -1, the first kill gives -2 and ends a step
        // at once.
        killValue--;
        if (killValue <= 0)
        {
            OnRunStepEnd();
        }
    }

    /// <summary>
    /// True pauses movement, look and firing together; false resumes all three.
    /// </summary>
    private void SetContrl(bool value)
    {
        if (ctrl != null)
        {
            ctrl.moveMgr.pause = value;
            ctrl.lookMgr.pause = value;
            ctrl.logicMgr.pause = value;
        }
    }

    /// <summary>
    /// True shows the entries and remembers the list in _list, so _list holds the last list shown.
    /// Null entries are skipped.
    /// </summary>
    private void HideList(List<Transform> list, bool isHide)
    {
        Transform tTemp = null;
        for (int i = 0; i < list.Count; i++)
        {
            tTemp = list[i];
            if(tTemp != null)
            {
                tTemp.gameObject.SetActive(isHide);
            }
        }

        if(isHide)
        {
            _list = list;
        }
    }

    /// <summary>
    /// 抛出步骤完成事件
    /// </summary>
    private void OnRunStepEnd()
    {
        // Sequence-advance signal sent by most handlers after they apply their change.
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
    }

    /// <summary>
    /// 获取bot控制器数据
    /// </summary> 
    public BOTBase GetBotPlayer()
    {
        if (_playerBotBase != null)
            return _playerBotBase;
        else
            return null;
    }

    public void OnClose()
    {
        ReleaseListEvent();
    }

    private void OnUIInitEnd(HudType hudType)
    {
        // Only the first HUD open ends a step; later HUD events are ignored.
        if (!_isFightUIInitEnd)
        {
            _isFightUIInitEnd = true;

            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
        }
    }

    /// <summary>
    /// 创建玩家
    /// </summary>
    private void CreatePlayer(GuideConfig vData)
    {
        // A null config, or a call after the player exists, changes nothing and sends no step end.
        if (vData == null) return;

        if (ctrl == null)
        {
            //场景创建玩家
            ctrl = (Instantiate(prefab.gameObject) as GameObject).GetComponent<FightController>();
            ctrl.look.wponcamera.enabled = false;
            ctrl.look.scenecamera.enabled = false;

            LookParameter look = ctrl.notify.broadcastFun<LookParameter>(FC.EV_LOOKMGR_GET);
            //设置摄像集
            ModeNotify.Broadcastmsg(ModeEvent.SetLiveCamera, look.scenecamera);

            // des is a comma-separated list of weapon ids and the first one becomes the starting
            // weapon. For example, "101,202" gives [101,202] and _curWeaponID 101. An empty or
            // non-numeric entry throws FormatException.
            string[] temp = vData.des.Split(',');
            List<int> wenponList = new List<int>();
            for (int i = 0; i < temp.Length; i++)
            {
                wenponList.Add(int.Parse(temp[i]));
            }

            // Reborn receives a fixed position in status[1]; the transform is moved to playerPoint
            // only after Reborn.
            object[] status = CombatTool.RPC_Reborn(ctrl.ID, ctrl.skin.curID, ctrl, RebornState.PLAYER_REBORN);
            //位置信息
            status[1] = new Vector3(0, 196, 0);
            //设置武器
            ctrl.current.Reborn(5010101, status, wenponList.ToArray());
            //设置玩家的初始位置
            ctrl.transform.position = playerPoint.position;
            //记录当前的武器
            _curWeaponID = wenponList[0];
            //设置默认第一把武器
            ctrl.current.SelectWpon(_curWeaponID, EquipformType.Form1);
            EventNotify.Broadcastmsg(StandEvent.ReFormStandPos);
            firstMainWeaponID = _curWeaponID;
            PhotonTool.roundState = RoundState.Ended;
            EventNotify.Broadcastmsg(HudEvent.UpdateWeaponModelAfter);


            // The player starts with movement, look and firing paused, and the round is left at
            // Ended. Later guide messages unpause each control separately.
            ctrl.recoil.rotate.Clear();
            ctrl.moveMgr.pause = true;
            ctrl.lookMgr.pause = true;
            ctrl.logicMgr.pause = true;
            //关闭观众视角
            EventNotify.Broadcastmsg(ViewEvent.ChangeCamera, ViewerType.None, -1, -1f);
            // Routes the player's weapon raycasts into DoDamageByPlayer.
            CombatTool.first.notify.add<RaycastHit, CombatFormUnit>(NC.DT_RAYCAST, DoDamageByPlayer);

            OnRunStepEnd();
        }
    }

}

namespace Guide
{
    /// <summary>
    /// Holds two fixed sequences of guide step ids. Ids repeat within each array, so a position in
    /// the array identifies a step and an id alone does not.
    /// </summary>
    public class GuideStepList
    {
        public static int[] InitialGuideStepList = { 1710, 1705, 1622, 1701, 1101, 1704, 1415, 1109, 1319, 1309, 1706, 1601, 1109, 1207, 1209, 1419, 1035, 1202, 1304, 1407, 1410, 1031, 1309, 1208, 1403, 1405, 1002, 1109, 1603, 1109, 1207, 1201, 1210, 1420, 1305, 1414, 1309, 1709, 1208, 1109, 1207, 1201, 1204, 1322, 1324, 1323, 1707, 1209, 1201, 1421, 1314, 1408, 1410, 1210, 1202, 1309, 1411, 1003, 1109, 1508, 1309, 1208, 1621, 1109, 1207, 1210, 1201, 1422, 1305, 1404, 1309, 1204, 1208, 1608, 1321, 1703, 1705, 1611, 1614, 1619, 1512, 100001 };

        public static int[] AdvancedGuideStepList = { 56, 1309, 1204, 1210, 80, 90, 61, 47, 10000, 91, 45, 1210, 48, 46, 37, 58, 49, 59, 92, 81, 1209, 38, 1204, 1419, 1304, 1407, 1410, 1309, 93, 1210, 39, 50, 62, 64, 1203, 10000, 65, 94, 1209, 1425, 1304, 1408, 1410, 1210, 1202, 1309, 95, 1032, 1319, 1210, 83, 1209, 1426, 1304, 1201, 1409, 1410, 1309, 1210, 71, 10000, 96, 84, 72
        };
    }
}
