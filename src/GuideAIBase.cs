/*
 * Runs a guide-mode bot. Init builds the fight data, skin, movement, weapon and animation
 * controllers. It also subscribes to the HIT_DOKILL_DRAW mode event and leaves the bot at the
 * origin with its NavMeshAgent disabled, keeping the spawn point for UpdatePostion to apply later.
 * Each frame, Update drives only the move controller's guide update. When the shared hit event
 * reports a hit on this bot, DoDamageByPlayer applies damage and, on a lethal hit, broadcasts
 * guide messages and destroys the bot three seconds later. OnDestroy unsubscribes the handler that
 * Init added.
 */
using UnityEngine;
using System.Collections;
using Fighting;
using Combat;
using Combat.Game;
using Combat.Controller;
using Combat.SkinMgr.Model;
using static Common;
using static Combat.Data.CombatForm;
using Combat.Data;
using System.Collections.Generic;
using System.Timers;

public class GuideAIBase : BOTBase
{
    /// <summary>
    /// Created in Init, which also stores this controller's weapon controller in _wponCtrl, so both
    /// fields reach the same weapon.
    /// </summary>
    protected GuideBOTFightController _guideFightCtrl;
    /// <summary>
    /// Sent with GUIDE_REMOVE_LINE when this bot dies; nothing in this class assigns it.
    /// </summary>
    public Transform lineTrans;
    /// <summary>
    /// Spawn position that Init stores and UpdatePostion applies.
    /// </summary>
    private Vector3 _pos = Vector3.zero;
    

    public GuideAIBase() : base()
    {
    }
    public GuideBOTFightController GuideFightCtrl
    {
        get { return _guideFightCtrl; }
    }

    void Start()
    {
      
    }

    //初始化
    public void Init(int id, Vector3 pos, int weaponID, int angle = 0, int skinid = 5010201, PartolPoint partolPoint = null)
    {
        (GetComponent<NavMeshAgent>()).enabled = false;

        // Set before any controller is created.
        IsPause = true;

        _source = GetComponent<AudioSource>();
        SkinRoot = transform.Find("LookCamera/SkinRoot");
        skin = new FightSkinManager(SkinRoot, false);
        
        _fightData = new FightPlayerData();
        // The owner id is offset from the passed id, e.g. id 3 gives owner 103.
        _fightData.ownerID = id+100;
        _fightData.team = FightTeam.TeamB;
        this.gameObject.layer = 18;
        // The bot starts at half health: 500 of 1000.
        _fightData.curHp = 500;
        _fightData.maxHp = 1000;
        _fightData.icon = CreateBotHead();

        skin.skinid = 5010401;
        
        // Registered under ownerID, which is the key DoDamageByPlayer later passes to UpdateHp.
        FightPlayerDataManager.Inst.AddPlayerData(_fightData);

        _partolPoints = new List<PartolPoint>();
        if (partolPoint != null)
        {
            _partolPoints.Add(partolPoint);
        }

        _pos = pos;
        // The bot stays at the origin with its agent disabled until UpdatePostion moves it to
        // _pos.
        transform.position =  Vector3.zero;
        transform.localRotation = Quaternion.Euler(0, angle, 0);

        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);

        InitSkin();

        _moveCtrl.SetPartolPoint(_partolPoints);
        _guideFightCtrl = new GuideBOTFightController(this);
        _wponCtrl = _guideFightCtrl.WponCtrl;
        _wponCtrl.WeaponId = weaponID;
        _wponCtrl.InitWeapon();

        _animaCtrl = new BOTAnimatorController();
        _animaCtrl.Init(this, GetComponentInChildren<ThirdAnimatorManager>());
        ((BOTAnimatorController)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);
        
        FightTools.SetTag(this.gameObject, _fightData.team);

        // Every bot of this type subscribes to the same event, so DoDamageByPlayer first filters
        // hits by root transform.
        ModeNotify.Add<RaycastHit, CombatFormUnit>(ModeEvent.HIT_DOKILL_DRAW, DoDamageByPlayer);

        // All child colliders are turned into triggers.
        Collider[] boxs = this.GetComponentsInChildren<Collider>();
        foreach (Collider box in boxs)
        {
            box.isTrigger = true;
        }
        ShowSpawnedLocking(false);

        _notify.broadcast(EventID.BOT_INIT);
    }

    /// <summary>
    /// Call after Init. It applies the stored spawn point and only then enables the NavMeshAgent.
    /// </summary>
    public void UpdatePostion()
    {
        transform.position = _pos;
        GetComponent<NavMeshAgent>().enabled = true;
    }

    /// <summary>
    /// Replaces the base update with movement only; the guide fight controller's Update is not
    /// called from this class.
    /// </summary>
    protected override void Update()
    {
        if (_moveCtrl != null)
        {
            _moveCtrl.GuideAIUpdate();
        }
    }
    
    protected override void DoDamageByPlayer(RaycastHit hit,CombatFormUnit unit)
    {
        // Every subscribed bot receives every hit, so hits whose root is another object are
        // ignored.
        if(hit.transform.root != this.transform)
        {
            return;
        }

        BasicController target = BasicController.Get(hit.transform.root);
        GuideAIBase bot = (GuideAIBase)target;
        CombatSkinPersonThird.JointInfo jointInfo = CombatTool.GetJointInfo(hit.transform);
        // The distance passed is from the local player's transform (CombatTool.first.self) to the
        // hit point.
        object[] info = CombatTool.Rpc_DoDamage(target, unit, jointInfo, (CombatTool.first.self.position - hit.transform.position).magnitude, false);

        // A null result means no damage was produced, so nothing is shown or broadcast.
        if(info == null)
        {
            return;
        }

        // While the spawn lock indicator is active, no number effect or health change happens, but
        // the hit is still broadcast below.
        if (!bot.showSpawnedLocking.activeSelf)
        {
            object[] effectInfo = CombatTool.ShowNumEffect(hit, target, info, false);
            Broadcast.BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), effectInfo);

            int preHp = bot.FightData.curHp;
            // Damage only applies when the local player's team differs from the bot's team.
            if (PhotonTool.round.selfTeam != bot.FightData.team)
            {
                int damage = (int)info[0];

                PlayerDMG player = PlayerDMG.New();
                player.ownerID = bot.FightData.ownerID;
                player.team = bot.FightData.team;
                player.ishead = jointInfo.head;
                player.name = bot.FightData.playerName;
                player.dmg = damage;

                PlayerDMG attacker = PlayerDMG.New();
                attacker.ownerID = -1;
                attacker.team = FightTeam.TeamA;
                attacker.name = string.Empty;
                attacker.wponID = unit.wponID;

                PlayerDMG.Release(player);
                PlayerDMG.Release(attacker);

                // The new health can go below zero, e.g. 500 health and 600 damage stores -100.
                FightPlayerDataManager.Inst.UpdateHp(bot.FightData.ownerID, preHp - damage);
                bot.notify.broadcast(EventID.BOT_BEATTACK);

                // Only the hit that crosses from positive to zero or below runs the death path.
                // For example, 100 health and 150 damage triggers it, but a later hit starting at
                // -50 does not.
                if (preHp > 0 && preHp - damage <= 0)
                {
                    Broadcast.BroadcastMsg.Instance.Broadcast<Transform>(GUIDE_MSG.GUIDE_REMOVE_LINE.ToString(), lineTrans);
                    bot.notify.broadcast(EventID.BOT_DIE);
                    Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_KILL_DATA.ToString());
                    
                    _thirdSkin.InactiveWpon(_lastSkin.curWponM);
                    this.WaitForRebornByGuide();
                }
            }
        }

        if (info != null)
        {
            // Slot 6 is overwritten with this bot's ID before the target's listeners receive the
            // hit.
            info[6] = ID;
            target.notify.broadcast(EventID.BT_HITED_DRAW, info);
        }
    }

    protected void WaitForRebornByGuide()
    {
        StartCoroutine(CoHideWhenDieByGuide());
    }

    /// <summary>
    /// Waits three seconds, then destroys the bot's GameObject, which runs OnDestroy.
    /// </summary>
    public IEnumerator CoHideWhenDieByGuide()
    {
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }

    protected override void OnDestroy()
    {
        // Must match the subscription in Init so a destroyed bot stops receiving hit events.
        ModeNotify.Release<RaycastHit, CombatFormUnit>(ModeEvent.HIT_DOKILL_DRAW, DoDamageByPlayer);
    }
}
