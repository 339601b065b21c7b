/*
 * Ties a networked UAV to the player controller that owns it and runs its per-frame life.
 * Initialize must run first, and its data array holds the container id at [0], the max HP at [1]
 * and the config id at [2]. It picks the fight data, loads the model and registers query functions
 * on its own notify hub, through which skills and animation read position, team, fire point and
 * sound. It then builds local or remote move, sync and buff components depending on whether the
 * owner is the local first-person controller. OnUpdate ticks these components until death or game
 * over. Hide and Reborn toggle the UAV, the sync methods stream position and euler angles, and
 * Clear undoes Initialize's registrations.
 */
using System.Security;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System;
using System.Collections.Generic;
using UnityEngine;
using Fighting;
using Combat;
using Combat.Controller;
using Combat.UAV;
using Broadcast;
using Combat.Game;

public class UavController : MonoBehaviour, Interface.IClear, Interface.IUpdate, IBaseGameController, ICombatInternalNotify, IPhotonSync, IUAVController
{

    protected BasicController _bc;
    protected FightPlayerData _bcFd;
    protected object[] _data;
    protected EventNotifyBase<UInt16> _notify;
    /// <summary>
    /// Owner controller ID kept apart from _bc so BasicCtrl can look the controller up again when
    /// the reference is null.
    /// </summary>
    int _bcId = 0;
    protected int _id;//配置表中唯一id

    protected bool _isInit;
    protected UAVType _type;
    protected Transform _self;
    protected UavFightData _fightData;
    public Transform FirePoint;


    protected Uavcontainer _uavData;
    protected Uavperformance _uavPer;
    protected UavThirdFightComponent _sync;
    protected UavMoveComponent _move;
    protected UavAnimaComponent _anim;
    public Transform Model;

    //旋转
    protected bool _rotating;
    /// <summary>
    /// Invoked once by UpdateRotata when a turn completes, then cleared.
    /// </summary>
    protected Callback _rotateCallBack;
    /// <summary>
    /// Remaining signed yaw, in degrees, still to apply. Rotate sets it and UpdateRotata consumes
    /// it.
    /// </summary>
    protected float _angle;
    public AudioSource FireSource;
    public AudioSource MoveSource;
    //buff管理器
    private UavBuffManagerBase _buffManager;

    #region 接口
    public BasicController BasicCtrl
    {
        get {
            if (_bc == null)
            {
                // Lazy lookup by the cached ID, so BasicCtrl resolves even if _bc was never set or
                // was lost.
                _bc = BasicController.Get(_bcId);
            }
            return _bc;
        }
    }

    public object[] Data
    {
        get
        {
            return _data;
        }
    }

    public EventNotifyBase<ushort> notify
    {
        get
        {
            return _notify;
        }
    }

    public int ID
    {
        get
        {
            return _id;
        }
        set { _id = value; }
    }
    public Transform Self
    {
        get
        {
            return _self;
        }
    }

    public UavFightData FightData
    {
        get { return _fightData; }
    }

    public bool isInit
    {
        get
        {
            return _isInit;
        }
    }

    public UAVType type
    {
        get
        {

            return _type;
        }
    }
    public Uavcontainer UavData
    {
        get { return _uavData; }
    }
    public Uavperformance UavPer
    {
        get { return _uavPer; }
    }

    public UavThirdFightComponent sync
    {
        get
        {
            return _sync;
        }
    }

    public UavMoveComponent move
    {
        get
        {
            return _move;
        }
    }
    public UavAnimaComponent anim
    {
        get { return _anim; }
    }
    public UavBuffManagerBase BuffManager
    {
        get { return _buffManager; }
    }
    /// <summary>
    /// Set by the GameOver broadcast listener. Once true, OnUpdate hides the UAV every frame
    /// instead of ticking it.
    /// </summary>
    private bool _gameOver;

    private void Start()
    {
    }
    private void GameOver()
    {
        _gameOver = true;
    }
    #endregion
    #region 消息

    /// 得到模型位置
    protected Vector3 GetModelPos()
    {
        return Model.position;
    }

    /// 得到火口位置
    protected Transform GetFirePoint()
    {
        // Depends on InitSkin having created _anim and its model manager.
        return anim.ModeManager.FirePoint.transform;
    }

    /// 得到阵营
    protected FightTeam GetTeam()
    {
        return _fightData.team;
    }

    /// 得到声源
    protected AudioSource GetSkillSource()
    {
        return FireSource;
    }

    #endregion

    public void Clear()
    {
        // Unity defers the actual destroy until the end of the frame, so the unregistration below
        // still runs on a live object.
        UnityEngine.GameObject.Destroy(this.gameObject);
        UavManager.Instance.Remove(this);
        _sync.Clear();


        // Each release mirrors a registration in Initialize with the same key and delegate; a new
        // registration needs a matching release here.
        ModeNotify.Release<Uavbuffdata, object[]>((ModeEvent)(byte)GameModeEvent.UavGetBuffState, ReceiveBuffState);

        BroadcastMsg.Instance.ReleaseListener(AIMoveState.GameOver.ToString(), GameOver);
        _notify.releaseFun<IBaseGameController>(EventHold.GetBC, GetAtkPlayer);
        _notify.releaseFun<IBaseGameController>(EventHold.GetContainerBC, GetContainerPlayer);
        _notify.releaseFun<Vector3>(EventHold.GetModelPos, GetModelPos);
        _notify.releaseFun<FightTeam>(EventHold.GetTeam, GetTeam);
        _notify.releaseFun<Transform>(EventHold.GetFirePoint, GetFirePoint);
        _notify.releaseFun<AudioSource>(EventHold.GetSkillSource, GetSkillSource);
    }

    /// 初始化，控制这台无人机的BasiController
    public void Initialize(BasicController bc, object[] data, int[] property)
    {
        _isInit = true;
        _bc = bc;
        _data = data;
        if (bc != null)
        {
            _bcId = bc.ID;
        }
        _bcFd = Fighting.FightPlayerDataManager.Inst.GetPlayer(_bc.ID);
        _self = transform;
        // data must hold boxed ints at [0] and [2], and at [1] for remote UAVs, or these casts
        // throw.
        _id = (int)data[2];
        _bc.uav = this;
        UavManager.Instance.Add(this);
        _self.position = _bc.transform.position;
        // Puts the UAV on its owner's team ray layer, and InitSkin copies that layer to the model,
        // so team-filtered raycasts treat it as part of that side.
        gameObject.layer = _bcFd.team == FightTeam.TeamA ? FightRayLayer.TeamA : FightRayLayer.TeamB;

        _notify = new EventNotifyBase<ushort>();

        // Ensures an agent exists before the move component is initialised; SetAngular and the
        // animation code reach it through _move.Agent.
        if (gameObject.GetComponent<UnityEngine.NavMeshAgent>() == null)
        {
            gameObject.AddComponent<UnityEngine.NavMeshAgent>();
        }
        // The local player owns this UAV. An existing UavFightData for the equipment's ServerId is
        // reused; otherwise one is built from the equipment data.
        if (PhotonNetwork.player.ID == _bcId)
        {
            CSEquipData csEquipData = ServerEquipData.Inst().GetCsEquipDataById(_id);
            UavFightData fightData = UavFightDataManager.Inst.GetUavData(csEquipData.ServerId);
            if (fightData == null)
            {
                _fightData = new UavFightData(csEquipData, _bcFd.team);
            }
            else
            {
                _fightData = fightData;
            }
        }
        else
        {
            // Remote copies get minimal fight data: the owner ID field takes the config id, HP
            // starts full at data[1], and the team comes from the owner.
            _fightData = new UavFightData();
            _fightData.ownerID = _id;
            _fightData.maxHp = (int)data[1];
            _fightData.curHp = _fightData.maxHp;
            _fightData.team = _bcFd.team;

        }
        _uavData = UavTool.GetUavcontainerById((int)data[0]);
        if (_uavData != null)
        {
            _uavPer = UavTool.GetPerformanceById(_uavData.performanceid);
        }
        // When the model asset fails to load, Initialize stops here, leaving the listeners, query
        // functions and move, sync and buff components unset.
        if (InitSkin() == false)
        {
            return;
        }

        ModeNotify.Add<Uavbuffdata, object[]>((ModeEvent)(byte)GameModeEvent.UavGetBuffState, ReceiveBuffState);

        BroadcastMsg.Instance.AddListener(AIMoveState.GameOver.ToString(), GameOver);
        _notify.addFun<IBaseGameController>(EventHold.GetBC, GetAtkPlayer);
        _notify.addFun<IBaseGameController>(EventHold.GetContainerBC, GetContainerPlayer);
        _notify.addFun<Vector3>(EventHold.GetModelPos, GetModelPos);
        _notify.addFun<Transform>(EventHold.GetFirePoint, GetFirePoint);
        _notify.addFun<FightTeam>(EventHold.GetTeam, GetTeam);
        _notify.addFun<AudioSource>(EventHold.GetSkillSource, GetSkillSource);

        UavFightDataManager.Inst.AddUavData(this._fightData);


        // Only the local player's own controller gets the first-person movement, the full fight
        // component and the full buff manager. Every other UAV uses the base versions, which
        // follow network updates.
        if (bc == CombatTool.first)
        {
            _move = new UavFirstMoveComponent();
            _sync = new UavFightComponent();
            _buffManager = new UavBuffManager();
        }
        else
        {
            _move = new UavMoveComponent();
            _sync = new UavThirdFightComponent();
            _buffManager = new UavBuffManagerBase();
        }
        // Buff, move and sync components are initialised in this order after all notify functions
        // exist, since they may query them through this controller.
        _buffManager.Init();
        _move.Init(this);
        _sync.Init(this);
    }

    public void OnUpdate()
    {
        // Hide runs its effects only once per death, but MoveForUpdate is still broadcast with
        // null each frame until Reborn.
        if (_fightData.isDead || _bcFd.isDead || _gameOver)
        {
            Hide();
            _notify.broadcast<object>(EventHold.MoveForUpdate, null);
            return;
        }

        // Movement is skipped while the object is inactive; sync, rotation and buffs still update.
        if (gameObject.activeInHierarchy)
        {
            _move.OnUpdate();
        }
        _sync.OnUpdate();

        UpdateRotata();
        _buffManager.OnUpdate();
    }



    private IBaseGameController GetAtkPlayer()
    {
        return this;
    }

    private IBaseGameController GetContainerPlayer()
    {
        return BasicCtrl;
    }
    #region 初始化和加载渲染

    public bool InitSkin()
    {
        // Needs _uavData from Initialize; the UI table entry supplies the prefab id and the
        // material parameter.
        Uavui uiStaticData = UavTool.GetUavUIById(_uavData.uiid);
        UnityEngine.Object loadObj = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, uiStaticData.picid);
        if (loadObj == null)
        {
            return false;
        }
        GameObject uav = UnityEngine.Object.Instantiate(loadObj) as GameObject;
        uav.GetComponent<UavModelManager>().SkinRender.material = ShaderManager.Inst.GetShaderByMaterailParam(null, uiStaticData.iconunm);
        Model = uav.transform;
        Model.parent = _self;
        // The model floats 2.6 units above the root, which itself sits at the owner's position.
        Model.transform.localPosition = new Vector3(0, 2.6f, 0);
        Model.gameObject.layer = gameObject.layer;

        //无人机被侦查标记
        FightPlayerData selfFdata = FightPlayerDataManager.Inst.GetSelf();
        // Enemy UAVs, judged against the local player's team, get a marker prefab 1 unit above the
        // model at 0.7 scale.
        if (_fightData != null && selfFdata != null && _fightData.team != selfFdata.team)
        {
            GameObject prefab = Instantiate(Resources.Load("Prefabs/UI/batt_sign_lead_revenge")) as GameObject;
            prefab.transform.parent = Model.transform;
            prefab.transform.localScale = Vector3.one * 0.7f;
            prefab.transform.localPosition = Vector3.up;
        }

        _anim = Model.gameObject.GetComponent<UavAnimaComponent>();
        // Null leaves the animation speed factor at its default of 1.
        _anim.Init(this, null);

        return true;
    }

    #endregion
    #region 网络同步
    public void Sync_WriteSerializeView(PhotonStream stream)
    {
        // Writes position, then euler angles; Sync_ReadSerializeView reads them back in the same
        // order.
        stream.SendNext(_self.position);
        stream.SendNext(_self.rotation.eulerAngles);
    }

    public void Sync_ReadSerializeView(PhotonStream stream)
    {
     Vector3 SyncPos = (Vector3)stream.ReceiveNext();
        // Small corrections are walked via the move component, and large jumps are snapped. For
        // example, 5 units away navigates there, while 12 units away teleports. The else covers
        // only the position assignment, so the rotation read below runs in both cases.
        if (Vector3.Distance(SyncPos, _self.position) < 8)
        {
            _move.GotoDestination(SyncPos);
        }
        else
            _self.position = SyncPos;
            _self.eulerAngles = (Vector3)stream.ReceiveNext();

    }
    public void OnRealtimeSynchronizationRead(CombatStream stream)
    {
        if (gameObject.activeSelf)
        {
            // Destination is read before the euler angles, matching
            // OnRealtimeSynchronizationWirte's order.
            _move.GotoDestination(stream.ReceiveVector3());
            _self.eulerAngles = stream.ReceiveVector3();
        }
    }
    public void OnRealtimeSynchronizationWirte(CombatStream stream)
    {
        if (gameObject.activeSelf)
        {
            stream.SendNext(_self.position);
            stream.SendNext(_self.rotation.eulerAngles);
        }
    }

    #endregion
    #region 旋转

    public void Rotate(Vector3 dir, Callback callBack = null, bool ss = false)
    {

        // Zeroes the agent's own turning so the manual yaw easing in UpdateRotata controls facing.
        SetAngular(0);
        _rotating = true;
        Quaternion rotation = Quaternion.FromToRotation(_self.forward, dir);
        // Converts the yaw to a signed turn so the UAV takes the short way round. For example, 270
        // becomes -90.
        if (rotation.eulerAngles.y > 180)
        {
            _angle = rotation.eulerAngles.y - 360;
        }
        else
            _angle = rotation.eulerAngles.y;
        // With ss set and a callback already pending, the new angle still applies but the earlier
        // callback is kept.
        if (ss && _rotateCallBack != null)
        {
            return;
        }
        _rotateCallBack = callBack;

    }

    protected void UpdateRotata()
    {
        // Each frame applies 20% of the remaining yaw. For example, 90 degrees turns by 18,
        // leaving 72, then by 14.4, and so on. The rate depends on frame rate.
        float temp = Mathf.Lerp(0, _angle, (0.2f));

        _angle -= temp;
        _self.rotation = Quaternion.Euler(_self.rotation.eulerAngles.x, temp + _self.rotation.eulerAngles.y, _self.rotation.eulerAngles.z);

        // A turn also counts as done when the owner is within 1.5 units; _angle is not cleared
        // then, so the remaining yaw keeps easing out on later frames.
        if (Mathf.Abs(_angle) <= 0.8f || (BasicCtrl.position - _self.position).magnitude < 1.5f)
        {
            if (_rotateCallBack != null)
            {
                _rotateCallBack();
                _rotateCallBack = null;
            }
            _rotating = false;
        }
    }
    protected virtual void SetAngular(float angle)
    {
        _move.Agent.angularSpeed = angle;
    }

    #endregion
    #region 死亡 & 重生
    /// 关闭，播放死亡动画之类的
    bool _hadDead = false;
    bool _hasBorn;
    public void Hide()
    {
        if (!_hadDead)
        {
            // The clip is loaded by name from the performance data's deathsound and played at the
            // UAV's position at the player's sound volume.
            UnityEngine.Object deathSound = Resources.Load("Audios/uavAudio/" + _uavPer.deathsound);
            if (deathSound != null)
            {
                AudioSource.PlayClipAtPoint(deathSound as AudioClip, _self.position, SystemSetStaticData.PlayerSetSound);
            }
            _sync.SetNullSkill();
            _sync.LockEnemy(null);
            _move.ChangeState(AIMoveState.Follow);
            gameObject.SetActive(false);
            _fightData.Reset();
            // Only when this UAV belongs to the local first-person controller is the UAV button
            // closed.
            if (CombatTool.first!=null)
            {
                if (_bc.ID == CombatTool.first.ID)
                {
                    EventNotify.Broadcastmsg(EventHold.UAVButtonState, UAVBtnState.Close);
                }
            }
        }
        _hadDead = true;
   }

    /// 重生
    public void Reborn()
    {
        // Only the owning client rebuilds its fight data from properties; other clients just
        // refill HP from the max they already hold.
        if (PhotonNetwork.player.ID == _bcId)
        {
            _fightData.Reset();
            _fightData.SetProperty();
        }

        _hadDead = false;
        _fightData.curHp = _fightData.maxHp;
        gameObject.SetActive(true);
        Model.transform.localScale = Vector3.one;
        _self.position = BasicCtrl.transform.position;
        // Owner-only UI and skill setup: reopens the button, sends the active skill list and
        // announces a Born passive trigger.
        if (BasicCtrl.ID == PhotonNetwork.player.ID)
        {
            EventNotify.Broadcastmsg(EventHold.UAVButtonState, UAVBtnState.Open);
            EventNotify.Broadcastmsg(EventHold.ReceiveVUSkillList, _fightData.ActiveSkills.ToArray());
            BroadcastMsg.Instance.Broadcast(SkillType.Passive.ToString(), SkillActionType.Born);
        }

    }
    #endregion
    protected void ReceiveBuffState(Uavbuffdata buff, object[] data)
    {

    }


}
