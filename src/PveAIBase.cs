/*
 * PvE AI character. Init loads monster data, sets navigation speed, builds the skin and fight
 * data, creates a patrol controller through the factory and registers damage handlers. Each frame
 * Update drives the patrol controller and then the fight controller, unless the AI is disabled or
 * paused. Hits from players and grenades reduce health and broadcast BloodMsg skill messages. Die
 * hands the body to the dead patrol state and removes it after three seconds. OnDestroy undoes the
 * registrations.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;
using Combat.Controller;
using Combat;
using static Combat.Data.CombatForm;
using Combat.SkinMgr.Model;
using Combat.Game;
using Broadcast;





public class PveAIBase : AIBase
{
    /// <summary>
    /// Set to monster speed / 25. For example, speed 50 gives 2, and both the nav speed and _speed
    /// become 7.
    /// </summary>
    public float SpeedParam;

    PveFightController _fightCtrl;
    public PveFightController FightCtrl { get { return _fightCtrl; } }

    PatrolBase _patrolBeha;
    public PatrolBase PatrolBeha { get { return _patrolBeha; } }

    Pvemonster _monsterData;
    public Pvemonster MonsterData { get { return _monsterData; } }

    BuffManager _buffManager;
    public BuffManager BuffManager { get { return _buffManager; } }

    Dictionary<int, TriggerBase> _triggerDic;


    public override bool pause
    {
        get
        {
            return _pause;
        }
        set
        {
            _pause = value;
        }
    }

    GameObject Model;


    public List<int> HitClip;
    public List<int> DieClip;

    Vector3 _prePos;




    /// <summary>
    /// This is the full movement speed. BeAttack restores the agent to it after a hit freeze.
    /// </summary>
    float _speed;

    public float Speed
    {
        get
        {
            return _speed;
        }
    }

    protected override void Awake()
    {
        base.Awake();

    }

    private void Start()
    {
        Combat.CombatManager.Inst.other.hpMgr.Add(this);
    }

    CombatSkinPersonThird _thirdMono;


    /// <summary>
    /// base.Update runs even while paused. The patrol controller only updates while alive, and the
    /// fight controller updates whenever it exists.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (!enabled || pause)
        {
            return;
        }

        if(_patrolBeha!=null&&!IsDie())
        _patrolBeha.Update();

        if (_fightCtrl != null)
        {
            _fightCtrl.Update();
        }


    }



    /// <summary>
    /// The order matters here. _monsterData must be set before the patrol controller is built,
    /// because PatrolMoveState's constructor reads it. _fightData and SkinRoot must exist before
    /// InitSkin, which reads the team to pick a layer.
    /// </summary>
    public void Init(int id, Pvemonster data, FightTeam team, Vector3 initPos)
    {

        _monsterData = data;

        name = id.ToString();


        HitClip = PveAudioPlayer.Instance.GetHitClip(_monsterData);
        DieClip = PveAudioPlayer.Instance.GetDieClip(_monsterData);
        NavMeshAgent nav = GetComponent<NavMeshAgent>();
        SpeedParam = _monsterData.speed / 25f;
        nav.speed = SpeedParam * 3.5f;
        _speed = SpeedParam * 3.5f;
        // The agent stays disabled while the transform is moved to initPos, and is re-enabled
        // afterwards so it starts from the new position.
        nav.enabled = false;

        _source = GetComponent<AudioSource>();
        SkinRoot = new GameObject("SkinRoot").transform;
        SkinRoot.transform.parent = transform;
        skin = new FightSkinManager(SkinRoot,false);
        pause = false;
        _fightData = new FightPlayerData();
        _fightData.ownerID = id;
        _fightData.team = team;
        _fightData.IsBot = true;

        InitSkin();

        _patrolBeha = MoveCtrlFactory.Instance.CreateMoveCtrl(_monsterData.mstype, this);

        if (_patrolBeha != null)
        {
            // _moveCtrl is assigned before Init, so the states created inside it can reach the
            // agent through _ai.MoveCtrl.
            _moveCtrl = _patrolBeha;
            _patrolBeha.Init(this);
        }
        else
        {
            return;
        }

        FightTools.SetTag(gameObject, _fightData.team);

        FightPlayerDataManager.Inst.AddPlayerData(_fightData);
        BornPos = initPos;
        _fightData.curHp = _monsterData.hp;
        _fightData.maxHp = _monsterData.hp;
        _fightData.playerName = " ";
        skin.skinid = 5010101;

        transform.position = initPos;

        nav.enabled = true;

        _prePos = BornPos;
 



        LoadModelSuccess();

        // Every PveAIBase receives each DoWarp event, so DoDamageByPlayer ignores hits whose root
        // is another object. The handler is released in OnDestroy.
        ModeNotify.Add<RaycastHit, CombatFormUnit>(ModeEvent.DoWarp, DoDamageByPlayer);

        // Event 1004 delivers grenade damage to GrenderDamage, and the GetTeam query is answered
        // from the fight data.
        _notify.add<object[]>((ushort)1004, GrenderDamage);
        _notify.addFun<FightTeam>(ControllerEvent.GetTeam, delegate { return _fightData.team; });


        SkillTriggerFactroy.CreateTriggerSkill(this, TriggerType.Begin);
    }

    public void AddBuffManager() {
        GameObject go = new GameObject("BuffManager");
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        _buffManager = go.AddComponent<BuffManager>();
        _buffManager.Init();
    }


    protected override MonoBehaviour GetPersonSkin()
    {
        return _thirdMono;
    }

    /// <summary>
    /// Creates the buff manager and fight controller, then turns every child collider into a
    /// trigger.
    /// </summary>
    protected override void LoadModelSuccess()
    {
        AddBuffManager();

        _fightCtrl = new PveFightController(this);
        _fightCtrl.Init();


        Collider[] colliders = GetComponentsInChildren<Collider>();

        foreach (Collider col in colliders)
        {
            col.isTrigger = true;
        }





    }

    /// <summary>
    /// A hit broadcasts 2003 and freezes movement. The restore timer is only added when the speed
    /// isn't already 0, so repeated hits don't stack timers. For example, hits at 0 s and 0.5 s
    /// restore the speed at 1.3 s.
    /// </summary>
    public void BeAttack()
    {
        if (!IsDie())
        {
            _notify.broadcast<object>((ushort)2003, null);
            if (_moveCtrl.Agent.speed != 0)
            {
                TimerSystem.Inst.AddTimer(1300, delegate { _moveCtrl.Agent.speed = _speed; });
            }

            _moveCtrl.Agent.speed = 0;
        }

    }
    public override void PlaySound(List<int> clips)
    {
        if (!_source.isPlaying)
        {

            // The integer Random.Range excludes its maximum, so the index falls within 0 to Count
            // - 1.
            int index = UnityEngine.Random.Range(0, clips.Count);
            PveAudioPlayer.Instance.PlayBySource(_source, clips[index]);

        }



    }

    /// <summary>
    /// The body and its joints move to layer 24, and the patrol controller enters the dead state.
    /// </summary>
    public override void Die()
    {
        gameObject.layer = 24;
        _thirdMono.SetJointTagAndLayer(ID, 24, _fightData.team.ToString());
        PatrolBeha.Stop();
        _moveCtrl.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        // With deadMis 0, event 2009 is broadcast. Otherwise the skin is hidden.
        if (_monsterData.deadMis == 0)
        {
            _notify.broadcast<object>((ushort)2009, null);

        }
        else
        {
            SkinRoot.gameObject.SetActive(false);
        }
		// 3秒后从数组中移除,假死亡
        TimerSystem.Inst.AddTimer(3000, delegate 
        { PveAIManager.Instance.RemoveTarget(this); 
           Destroy(gameObject);
        });
       
    }



    /// <summary>
    /// Picks a free type 3 name; with every name taken a used name is returned.
    /// </summary>
    protected override string CreateBotName(FightTeam team)
    {
        List<string> list = XmlsManager.Inst.npcname.GetNmesByType(3);
        return PickFreeName(list, PveAIManager.Instance.NameList);
    }





    /// <summary>
    /// 手雷爆炸的时候，会回调此方法
    /// </summary>
    /// <param name="data"></param>
    protected void GrenderDamage(object[] data)
    {

        PlayerDMG dmgkill = PlayerDMG.New();
        PlayerDMG dmgdie = PlayerDMG.New();
        if (_fightData.ownerID == -1)
        {
            return;
        }

        var dmg = (int)data[0];
        // data[0] comes in as damage and is overwritten with the remaining health. For example,
        // with curHp 100 and damage 30 it becomes 70, which the caller can read back from the same
        // array.
        data[0] = _fightData.curHp - (int)data[0];
        Combat.CombatManager.Inst.other.hpMgr.ShowHitHp(this);
        if ((int)data[0] > 0)
        {
            Combat.Controller.FightController me = BasicController.Get(CombatTool.first.ID) as Combat.Controller.FightController;
            Combat.Controller.FightController targer = BasicController.Get(_fightData.ownerID) as Combat.Controller.FightController;


            //人死了，不播放受击声
            var formunit = _notify.broadcastFun<MonoBehaviour>((ushort)21);
            // Event 2003 is only broadcast while health remains and the query on event 21 returns
            // an object for a non-player team.
            if (formunit != null)
            {
                if (_fightData.team != PveAIManager.Instance.MainRole.FightData.team)
                {
                    _notify.broadcast<object>((ushort)2003, null);
                }
            }
        }
        else
        {

        }

		// The damage goes out as a BloodMsg with the main role as attacker, skill id -1 and the
		// trigger flag set. This only happens when this AI is not on the local round team and is
		// not dead.
		if (PhotonTool.round.selfTeam != _fightData.team && !_fightData.isDead)
		{
            //开启技能
            var sMessage = new SkillCalculateMsg(PveAIManager.Instance.MainRole.FightData.ownerID, _fightData.ownerID, dmg, -1, true);
            BroadcastMsg.Instance.Broadcast<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), sMessage);

            if (_fightData.isDead)
            {
                //目标死亡
                
            }


        }

        PlayerDMG.Release(dmgkill);
        PlayerDMG.Release(dmgdie);
    }

    /// <summary>
    /// Undoes the registrations made in Start and Init: the notify handlers, the hp manager entry
    /// and the DoWarp handler.
    /// </summary>
    protected override void OnDestroy()
    {


        if (_notify != null)
        {
            _notify.CleanUp();
            _notify = null;
        }
        Remove(this);
        Combat.CombatManager.Inst.other.hpMgr.Remove(this);

        ModeNotify.Release<RaycastHit, CombatFormUnit>(ModeEvent.DoWarp, DoDamageByPlayer);
    }






    protected override void InitSkin()
    {

        Model = Pool.Inst.Instantiatego(Pool.PrefabType.MODEL, XmlsManager.Inst.skin.GetSkinDataById(_monsterData.model).picid, Vector3.zero, Quaternion.identity);
        Model.transform.parent = SkinRoot.transform;
        Model.transform.localPosition = Vector3.zero;
        // ratio is in thousandths. For example, 1500 scales the model to 1.5 on every axis.
        Model.transform.localScale = new Vector3(_monsterData.ratio / 1000f, _monsterData.ratio / 1000f, _monsterData.ratio / 1000f);
        int aiLayer = 0;
        // TeamA joints go on layer 17 and the others on 18. PatrolMoveState casts its rays against
        // these layers.
        if (_fightData.team == FightTeam.TeamA)
        {
            aiLayer = 17;
        }
        else
        {
            aiLayer = 18;
        }
        _thirdMono = Model.GetComponent<CombatSkinPersonThird>();
        _thirdMono.SetJointTagAndLayer(ID, aiLayer, _fightData.team.ToString());
        gameObject.layer = 10;
        _animaCtrl = Model.AddComponent<AnimationController>();
        _animaCtrl.Init(this,SpeedParam);

     
    }

    /// <summary>
    /// Creates a trigger the first time a type is requested and caches the result even when it is
    /// null. A null type is therefore never rebuilt, and only non-null triggers get CheckCondition.
    /// </summary>
    public void GetTriggerType(TriggerType type)
    {
        if (_triggerDic == null)
        {
            _triggerDic = new Dictionary<int, TriggerBase>();
        }

        if (!_triggerDic.ContainsKey((int)type))
        {
            _triggerDic[(int)type] = SkillTriggerFactroy.CreateTriggerSkill(this, type);

        }


        if (_triggerDic[(int)type] != null)
        {
            _triggerDic[(int)type].CheckCondition();
        }




    }

    protected virtual void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        // Only hits on this object's own hierarchy apply, so bot below is this AI.
        if (hit.transform.root != transform)
        {
            return;
        }

        BasicController ctrl = BasicController.Get(hit.transform.root);
        PveAIBase bot = (PveAIBase)ctrl;
        CombatSkinPersonThird.JointInfo info = CombatTool.GetJointInfo(hit.transform);
        object[] objs = CombatTool.Rpc_DoDamage(ctrl, unit, info, (transform.position - hit.transform.position).magnitude, false);

        if (objs == null)
        {
            return;
        }


        int prehp = bot.FightData.curHp;


        // The damage records and BloodMsg are only produced when the hit AI is not on the local
        // round team.
        if (PhotonTool.round.selfTeam != bot.FightData.team)
        {
            var dmg = (int)objs[0];
            PlayerDMG dmgkill = PlayerDMG.New();
            dmgkill.ownerID = bot.FightData.ownerID;
            dmgkill.team = bot.FightData.team;
            dmgkill.ishead = info.head;
            dmgkill.name = bot.FightData.playerName;
            dmgkill.dmg = dmg;

            PlayerDMG dmgdie = PlayerDMG.New();

            dmgdie.ownerID = PveAIManager.Instance.MainRole.FightData.ownerID;
            dmgdie.team = PveAIManager.Instance.MainRole.FightData.team;
            dmgdie.name = PveAIManager.Instance.MainRole.FightData.playerName;
            dmgdie.wponID = unit.formID;

            Combat.CombatManager.Inst.other.hpMgr.ShowHitHp(this);

            PlayerDMG.Release(dmgkill);
            PlayerDMG.Release(dmgdie);


            if (PhotonTool.round.selfTeam != _fightData.team && !_fightData.isDead)
            {
                var sMessage = new SkillCalculateMsg(PveAIManager.Instance.MainRole.FightData.ownerID, _fightData.ownerID, dmg, -1, true);
                BroadcastMsg.Instance.Broadcast<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), sMessage);
                if (_fightData.isDead)
                {
                    //目标死亡
                }
            }
        }
		

        if (objs != null)
        {
            // Slot 6 of the array returned by Rpc_DoDamage receives this AI's ID.
            objs[6] = ID;
        }


    }





}
