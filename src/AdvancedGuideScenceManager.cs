/*
 * Runs the scripted advanced tutorial scene. Awake records the spawn point, deactivates the guide
 * target points and adds a GuideCombatManager; Start subscribes to the guide broadcast messages,
 * and OnDestroy drops them again through OnClose. Each message handler changes one piece of scene
 * state: spawning the trainee or a guide bot, pausing move, look or fire, aiming the camera,
 * switching weapons or setting hint lines. Most handlers then broadcast GUIDE_PART_END so the
 * guide sequence moves on. The handlers share the trainee controller ctrl, the current weapon id
 * and the bot list. Handlers that touch ctrl leave it alone while it is null, though the move,
 * look and fire handlers first fall back to the mode's controller.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 新手引导--高级场景
/// </summary>
public class AdvancedGuideScenceManager : MonoBehaviour
{
    /// <summary>
    /// Set by InitCombatFrame during Awake; its mode supplies _mode.
    /// </summary>
    [System.NonSerialized]
    public GuideCombatManager guideCombatManager;

    [System.NonSerialized]
    public Combat.Controller.FightController ctrl;

    /// <summary>
    /// Mode of the added GuideCombatManager, cast to the guide mode; GetCtrl falls back to its ctrl
    /// when no trainee has been created.
    /// </summary>
    private Combat.Game.CombatModeGuide _mode;

    private GameObject self;

    /// <summary>
    /// Cloned once by OnCreatePlayer to make the trainee.
    /// </summary>
    public Combat.Controller.FightController prefab;

    /// <summary>
    /// Cloned for every bot CreateBot makes, so it must carry a GuideAIBase component.
    /// </summary>
    public GameObject Model;

    public UICamera uiCamera;

    /// <summary>
    /// Where the trainee is placed after reborn; Awake also stores it in GameProData.
    /// </summary>
    public Transform playerPoint;

    private BOTBase _playerBotBase;

    //目标点
    public List<Transform> targetListByGuidePoint;

    //追击怪点
    public List<Transform> guideBotBornList;

    //怪看的点
    public List<Transform> lookAtPointList;

    //巡逻的点
    public List<PartolPoint> partolPointList;
    //定点攻击区域
    public GameObject c4Area;

    //可捡武器示意点
    public Transform dropPoint;

    /// <summary>
    /// Deaths still to count before KillCount ends the step; at the start value of -1 the first
    /// death ends it.
    /// </summary>
    public int killValue = -1;

    /// <summary>
    /// Set to 5010101 when the player is created, then follows each weapon chosen by
    /// OnSelectWeapon.
    /// </summary>
    public int firstMainWeaponID;

    /// <summary>
    /// Recomputed from GuideMsgManager.isFromByWeapon before each weapon select that uses it.
    /// </summary>
    private EquipformType _equipformType = EquipformType.Form2;

    /// <summary>
    /// Only filled by HideList when it switches a list on.
    /// </summary>
    private List<Transform> _list;

    /// <summary>
    /// Weapon that OnFirestPlayerStateChange reselects when the weapon camera is turned back on.
    /// </summary>
    private int _curWeaponID;

    /// <summary>
    /// Last bot made through the auto-destroy message.
    /// </summary>
    private GuideAIBase _autoDestroyBot;

    public bool isShowGuideFirePart = true;

    //创建的怪
    private List<GuideAIBase> _guideAiList = new List<GuideAIBase>();

	/// <summary>
	/// Order matters: the manager registers with GuideManager first, and InitCombatFrame runs here
	/// so _mode is set before Start subscribes the handlers that can reach GetCtrl.
	/// </summary>
	void Awake () 
    {
        //先销毁登陆场景
        AppStart.AppStartManager.Inst.AppStartFinish();
        //出生点保存，只保存一个
        GameProData.Inst().advancedGuidePoint = playerPoint;
        self = gameObject;
        GuideManager.Inst.AdvancedGuideScenceManager = this;
        //默认认为不显示换弹
        GuideManager.Inst.isShowChangeGun = false;

        //隐藏所有的点
        HideList(targetListByGuidePoint, false);

        //音效
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "gudie_advance");

        //加载战斗框架
        InitCombatFrame();
	}

    void Start()
    {
        //添加消息监听
        AddListevent();

        LoadingScenceProgressManager.FinishLoadingScence();
    }
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    void OnDestroy()
    {
        OnClose();
    }

    /// <summary>
    /// Undoes AddListevent, clears the change-gun, C4 and move-tip state GuideManager keeps for
    /// this scene, then resets the guide part data.
    /// </summary>
    public void OnClose()
    {
        //清理监听
        ReleaseListEvent();
        GuideManager.Inst.isShowChangeGun = false;
        GuideManager.Inst.isHaveC4 = false;
        GuideManager.Inst.showMoveTip = string.Empty;
        GuideManager.Inst.guidePartManager.FotmatGuideData();
    }

    //隐藏列表
    private void HideList(List<Transform> list, bool isHide)
    {
        // The flag goes straight to SetActive, so false deactivates each non-null entry and true
        // activates it.
        for (int i = 0; i < list.Count; i++ )
        {
            Transform target = list[i];
            if (target != null)
            {
                target.gameObject.SetActive(isHide);
            }
        }
        // Only a list that was switched on is remembered in _list.
        if (isHide)
        {
            _list = list;
        }
    }

    //加载战斗框架
    private void InitCombatFrame()
    {
        // AddComponent runs GuideCombatManager.Awake at once, and that Awake selects the guide
        // mode in the advanced guide scene, so mode can be read on the next line. The cast leaves
        // _mode null if no mode was selected.
        if (guideCombatManager == null)
        {
            guideCombatManager = self.AddComponent<GuideCombatManager>();
            _mode = (Combat.Game.CombatModeGuide)guideCombatManager.mode;
        }
    }

    //添加监听
    public void AddListevent()
    {
        // Each subscription here has a matching release in ReleaseListEvent with the same type
        // arguments and handler; adding one without the other leaves a handler bound after the
        // scene is gone.
        ModeNotify.Add<PlayerDMG, PlayerDMG>(Combat.Game.ModeEvent.ON_PLAYER_DIE_BY_OWNER, OnPlayerDieByOwnerID);
        //创建一个GUIDE的BOT
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_CREATE_GUIDE_BOT.ToString(), OnCreateGuideBot);
        //创建一个可自动销毁场景的BOT
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_CREATE_AUTO_DESTROY_BOT.ToString(), OnCreateAutoDestroyBot);
        //创建一个玩家进行教学，不允许其他操作（除非特定需要）
        Broadcast.BroadcastMsg.Instance.AddListener<GuideConfig>(GUIDE_MSG.GUIDE_CREATE_PLAYER.ToString(), OnCreatePlayer);
        //移动状态改变
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_MOVE_CHANGE.ToString(), OnMoveStateChange);
        //视角状态改变
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_LOOKAT_CHANGE.ToString(), OnLookAtStateChange);
        //射击开关状态改变
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_FIRE_CHANGE.ToString(), OnFireStateChange);
        //设置动画的显示
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(), OnTriggerPointChange);
        //设置玩家的显示状态
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), OnFirestPlayerStateChange);
        //设置指定摄像点采用固定镜头,-1表示放手由玩家控制摄像机
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), CameraChangeByPoint);

        //变枪UI
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_CHANGE_WEAPON_UI.ToString(), OnChangeWeaponUI);
        //切枪UI
        Broadcast.BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_SELECT_WEAPON.ToString(), OnSelectWeapon);

        //设置提示线
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_SETTING_LINE_POINT.ToString(), OnSettingLinePoint);
    }

    //释放监听
    public void ReleaseListEvent()
    {
        ModeNotify.Release<PlayerDMG, PlayerDMG>(Combat.Game.ModeEvent.ON_PLAYER_DIE_BY_OWNER, OnPlayerDieByOwnerID);
        //创建一个GUIDE的BOT
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_CREATE_GUIDE_BOT.ToString(), OnCreateGuideBot);
        //创建一个可自动销毁场景的BOT
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_CREATE_AUTO_DESTROY_BOT.ToString(), OnCreateAutoDestroyBot);
        //创建一个玩家进行教学，不允许其他操作（除非特定需要）
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GuideConfig>(GUIDE_MSG.GUIDE_CREATE_PLAYER.ToString(), OnCreatePlayer);
        //移动状态改变
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_MOVE_CHANGE.ToString(), OnMoveStateChange);
        //视角状态改变
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_LOOKAT_CHANGE.ToString(), OnLookAtStateChange);
        //射击开关状态改变
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_FIRE_CHANGE.ToString(), OnFireStateChange);
        //设置动画的显示
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(), OnTriggerPointChange);
        //设置玩家的显示状态
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), OnFirestPlayerStateChange);
        //设置指定摄像点采用固定镜头,-1表示放手由玩家控制摄像机
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), CameraChangeByPoint);

        //变枪UI
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_CHANGE_WEAPON_UI.ToString(), OnChangeWeaponUI);
        //切枪UI
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_SELECT_WEAPON.ToString(), OnSelectWeapon);

        //设置提示线
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_SETTING_LINE_POINT.ToString(), OnSettingLinePoint);

    }

    /// <summary>
    /// Each player death the mode reports counts toward the current kill target; the hurter and
    /// killer are not inspected.
    /// </summary>
    private void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
    {
		KillCount();
    }

    private void KillCount()
    {
        // Example: with killValue set to 3, the third death brings it to 0 and ends the step; left
        // at -1, the first death drops it to -2 and ends it.
        killValue--;
        if (killValue <= 0)
        {
            OnRunStepEnd();
        }   
    }

    //运行下一步
    private void OnRunStepEnd()
    {
        // Broadcast with no payload; each handler ends its work with this call.
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
    }

    //创建玩家
    private void OnCreatePlayer(GuideConfig vData)
    {
        // Only the first GUIDE_CREATE_PLAYER creates the trainee; each one ends its step.
        if (ctrl == null)
        {
            // The trainee is a fresh clone of prefab, with both its weapon and scene cameras
            // switched on.
            ctrl = (Instantiate(prefab.gameObject) as GameObject).GetComponent<Combat.Controller.FightController>();
            ctrl.look.wponcamera.enabled = true;
            ctrl.look.scenecamera.enabled = true;

            // The look parameters come back through the controller's notify channel, and their
            // scene camera is handed to the mode's image blur.
            Combat.Data.LookParameter lookPars = ctrl.notify.broadcastFun<Combat.Data.LookParameter>((ushort)3);
            ModeNotify.Broadcastmsg<Camera>(Combat.Game.ModeEvent.ADD_IMAGEBLUR, lookPars.scenecamera);

            List<int> weaponlst = new List<int>();
            // Builds the weapon list: each positive server id in the package is looked up, and
            // only EQUIP entries add their XML id.
            foreach (int serverID in Combat.Data.PlayerWponPackge.GetWponPackgeByIndex())
            {
                CSEquipData cs = serverID > 0 ? EquipTool.GetCSEquipDataByServerID(serverID) : null;
                if (cs != null && cs.type == CUSTOMTYPE.EQUIP)
                {
                    weaponlst.Add(cs.vXmlId);
                }
            }
            // Reborn parameters are built for the player reborn state, and the second entry is
            // replaced by a fixed vector before the controller reborns holding 5010101 with the
            // collected weapons.
            object[] param = Combat.CombatTool.RPC_Reborn(ctrl.ID, ctrl.skin.curID, ctrl, Combat.Enum.RebornState.PLAYER_REBORN);
            param[1] = new Vector3(0, 196, 0);
            ctrl.current.Reborn(5010101, param, weaponlst.ToArray());
            // Set after Reborn, so the trainee ends up at playerPoint.
            ctrl.transform.position = playerPoint.position;

            // The same starting id seeds _curWeaponID and firstMainWeaponID, so later reselects
            // use it until OnSelectWeapon changes them.
            _curWeaponID = 5010101;
            ctrl.current.SelectWpon(5010101, EquipformType.Form1);

            EventNotify.Broadcastmsg((ushort)11);
            EventNotify.Broadcastmsg((ushort)49);

            firstMainWeaponID = 5010101;

            // The round is marked Ended here; OnLookAtStateChange later sets it to Playing.
            PhotonTool.roundState = RoundState.Ended;
            EventNotify.Broadcastmsg((ushort)29);
            ctrl.recoil.rotate.Clear();

            // The trainee starts frozen: move, look and fire stay paused until the matching guide
            // messages release them.
            ctrl.moveMgr.pause = true;
            ctrl.lookMgr.pause = true;
            ctrl.logicMgr.pause = true;

            EventNotify.Broadcastmsg((ushort)43, Combat.Enum.ViewerType.None, -1, -1f);

            // Hits reported on the first controller's notify channel are forwarded to the mode as
            // ON_PLAYER_FIRE by DoDamageByPlayer.
            Combat.CombatTool.first.notify.add<RaycastHit, Combat.Data.CombatForm.CombatFormUnit>((ushort)200, DoDamageByPlayer);
        }
        OnRunStepEnd();
    }

    //创建一个引导怪
    private void OnCreateGuideBot(string des)
    {
        CreateBot(des);
        OnRunStepEnd();
    }

    //创建一个自动销毁场景的怪--自动销毁的怪此句会处于激活状态，非自动销毁的则为隐藏
    private void OnCreateAutoDestroyBot(string des)
    {
        _autoDestroyBot = CreateBot(des);
        _autoDestroyBot.gameObject.SetActive(true);
        OnRunStepEnd();
    }

    //创建敌人
    private GuideAIBase CreateBot(string des)
    {
        // des holds five comma-separated integers: born index, sp, look-at index, patrol radius
        // and attack patrol point. For example, "1,3,0,5,2" spawns at guideBotBornList[1] with
        // partolPointList[1] and line target lookAtPointList[0]. Fewer fields or a non-number
        // throws.
        string[] strs = des.Split(',');

        //参数如下
        int bornID = int.Parse(strs[0]);
        int sp = int.Parse(strs[1]);
        int lookatpoint = int.Parse(strs[2]);
        int patrol_radius = int.Parse(strs[3]);
        int attackparttolpoint = int.Parse(strs[4]);

        //创建怪物
        GameObject obj = Instantiate(Model) as GameObject;
        GuideAIBase bot = obj.GetComponent<GuideAIBase>();

        // Init runs only for a born index inside guideBotBornList; partolPointList is read with
        // the same index, so it needs at least as many entries.
        if (bornID < guideBotBornList.Count)
        {
            Vector3 point = guideBotBornList[bornID].position;
            PartolPoint partolPoint = partolPointList[bornID];
            bot.lineTrans = lookAtPointList[lookatpoint];
            bot.Init(bornID, point, sp, patrol_radius, attackparttolpoint, partolPoint);
        }
        // Each new bot is listed, then OnChangeBotState(true) refreshes and shows every listed
        // bot, older ones included.
        _guideAiList.Add(bot);
        OnChangeBotState(true);
        return bot;
    }

    //改变所有怪的状态
    private void OnChangeBotState(bool isHide)
    {
        // true refreshes each bot's position before activating it, while false only deactivates.
        // Destroyed bots compare equal to null in Unity and are skipped.
        GuideAIBase bot = null;
        for (int i = 0; i < _guideAiList.Count; i++)
        {
            bot = _guideAiList[i];
            if (bot != null)
            {
                if (isHide)
                {
                    bot.UpdatePostion();
                }
                bot.gameObject.SetActive(isHide);
            }
        }
    }

    //玩家射击
    private void DoDamageByPlayer(RaycastHit hit, Combat.Data.CombatForm.CombatFormUnit unit)
    {
        ModeNotify.Broadcastmsg<RaycastHit, Combat.Data.CombatForm.CombatFormUnit>(Combat.Game.ModeEvent.ON_PLAYER_FIRE, hit, unit);
    }

    //移动状态改变
    private void OnMoveStateChange(bool value)
    {
        // true pauses movement and hides the touch move control; false does the reverse.
        Combat.Controller.FightController ctrl = GetCtrl();
        if (ctrl != null)
        {
            ctrl.moveMgr.pause = value;
            PhotonTool.pvp.guide.ShowTouchMove(!value);
        }
        OnRunStepEnd();      
    }

    //视角状态改变
    private void OnLookAtStateChange(bool value)
    {
        // Any call with a controller sets the round to Playing, whether look is being paused or
        // released.
        Combat.Controller.FightController ctrl = GetCtrl();
        if (ctrl != null)
        {
            PhotonTool.roundState = RoundState.Playing;
            ctrl.lookMgr.pause = value;
        }
        OnRunStepEnd();
    }

    //射击开关
    private void OnFireStateChange(bool value)
    {
        // true pauses the fire logic and hides the fire button; false does the reverse.
        Combat.Controller.FightController ctrl = GetCtrl();
        if (ctrl != null)
        {
            ctrl.logicMgr.pause = value;
            PhotonTool.pvp.guide.ShowFireBtn(!value);
        }
        OnRunStepEnd();
    }


    //设置动画的显示
    private void OnTriggerPointChange(int value)
    {
        TriggerPointChnage(value);
    }

    //动画点激活
    private void TriggerPointChnage(int value)
    {
        // Needs at least three target points. Only the entry whose index equals value is shown;
        // for example, 1 shows the second and hides the others, while -1 hides all three.
        targetListByGuidePoint[0].gameObject.SetActive(value == 0 ? true : false);
        targetListByGuidePoint[1].gameObject.SetActive(value == 1 ? true : false);
        targetListByGuidePoint[2].gameObject.SetActive(value == 2 ? true : false);

        // Only -1 ends the step; values 0 to 2 do not broadcast GUIDE_PART_END.
        if (value == -1)
        {
            OnRunStepEnd();
        }
    }


    //设置玩家的显示状态
    private void OnFirestPlayerStateChange(int value)
    {
        // 0 hides the weapon camera and locks move, look and fire. Any other value shows the
        // camera again and reselects _curWeaponID in the form picked by isFromByWeapon.
        if (ctrl != null)
        {
            if (value == 0)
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

    //设置指定摄像点采用固定镜头,-1表示放手由玩家控制摄像机
    private void CameraChangeByPoint(int value)
    {
        // A negative index such as -1 fails the check, so the camera is left to the player.
        if (ctrl != null && value >= 0 && value < lookAtPointList.Count)
        {
            // The camera is aimed at the point and the recoil rotation is synced to the new view so
            // input does not snap it back. Then move, look and fire are all locked, the view held
            // fixed on the point.
            SetContrl(false);
            ctrl.look.scenecamera.transform.LookAt(lookAtPointList[value]);
            ctrl.recoil.rotate.touchEuler = ctrl.look.scenecamera.transform.localEulerAngles;
            ctrl.recoil.rotate.touchQua = ctrl.look.scenecamera.transform.rotation;
            SetContrl(true);
        }
        OnRunStepEnd();
    }

    //关闭玩家的控制
    private void SetContrl(bool value)
    {
        // true pauses all three managers and false releases them; nothing happens before a trainee
        // exists. Unlike the message handlers, this does not end the step.
        if (ctrl != null)
        {
            ctrl.moveMgr.pause = value;
            ctrl.lookMgr.pause = value;
            ctrl.logicMgr.pause = value;
        }
    }

    //改变武器的UI显示
    private void OnChangeWeaponUI(bool value)
    {
        PhotonTool.pvp.guide.ShowChangeGuns(value);
        OnRunStepEnd();
    }

    //改变武器
    private void OnSelectWeapon(int value)
    {
        // Ignored until the trainee exists, but the step still ends. The id becomes both the
        // current and the first main weapon, so a later OnFirestPlayerStateChange reselects it.
        if (ctrl != null)
        {
            firstMainWeaponID = value;
            _curWeaponID = value;
            _equipformType = GuideManager.Inst.GuideMsgManager.isFromByWeapon ? EquipformType.Form1 : EquipformType.Form2;
            ctrl.current.SelectWpon(value, _equipformType);
            //更新头像
            EventNotify.Broadcastmsg((ushort)29);
            EventNotify.Broadcastmsg((ushort)43, Combat.Enum.ViewerType.None, -1, -1f);
            ctrl.viewer.SetObCameraState(Combat.Enum.ViewerType.None);
        }
        OnRunStepEnd();
    }

    //获取控制器
    private Combat.Controller.FightController GetCtrl()
    {
        // Reads _mode.ctrl only while ctrl is null, and keeps the result for later calls.
        if (ctrl == null)
        {
            ctrl = _mode.ctrl;
        }
        return ctrl;
    }

    //提示线设置
    private void OnSettingLinePoint(string value)
    {
        // value is a comma list of lookAtPointList indices, optionally followed by | and a tip.
        // For example, "0,2|text" targets points 0 and 2 and sets showMoveTip to "text". Old
        // targets are cleared first, and indices at or past the list's count are skipped.
        string[] cs = value.Split('|');
        string[] serials = cs[0].Split(',');

        GuideManager.Inst.lineTarget.Clear();

        for (int i = 0; i < serials.Length; i++)
        {
            if (int.Parse(serials[i]) < lookAtPointList.Count)
            {
                GuideManager.Inst.lineTarget.Add(lookAtPointList[int.Parse(serials[i])]);
            }
        }
        if (cs.Length > 1)
        {
            GuideManager.Inst.showMoveTip = cs[1];
        }
        else
        {
            // Without a tip part, the previous tip is cleared.
            GuideManager.Inst.showMoveTip = string.Empty;
        }
        PhotonTool.pvp.guide.ShowCrosshair();

        OnRunStepEnd();
    }

    //快捷切枪
    private void OnQuickChangeGun(bool value)
    {
        // false shows the quick-change button and true hides it; the step then ends.
        PhotonTool.pvp.guide.ShowQuickChangeBtn(!value);
        OnRunStepEnd();
    }

    //投掷道具引导
    private void OnGrenade(bool value)
    {
        // false shows the grenade button and true hides it; the step then ends.
        PhotonTool.pvp.guide.ShowGrenadeBtn(!value);
        OnRunStepEnd();
    }
}
