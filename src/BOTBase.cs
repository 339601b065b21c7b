/*
 * Runs a bot fighter. Init builds its fight data, registers it with the player data manager and
 * creates the move, fight, weapon and animation controllers. Update then ticks movement, fighting
 * and a smoothed turn each frame unless paused. Damage arrives two ways: DoDamageByPlayer for
 * raycast hits and GrenderDamage for notify-delivered damage. Neither path changes health while
 * the spawn-protection effect is shown. A kill broadcasts BotDead; the matching bot drops its gun
 * and runs CoHideWhenDie, which hides the skin and calls OnReborn to respawn with fresh
 * controllers and a new protection window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat;
using static Combat.Data.CombatForm;
using Broadcast;
using Combat.Game;
using static Combat.SkinMgr.CombatSkinBasic<UnityEngine.MonoBehaviour>;

public class BOTBase : AIBase
{
    /// <summary>
    /// Patrol route kept from Init, so OnReborn can hand the same points to the new move
    /// controller.
    /// </summary>
    protected List<PartolPoint> _partolPoints;

    protected int _level;

    protected BOTFightController _fightCtrl;

    protected Fighting.FightWeaponManager weaponManager;

    protected BOTWeaponController _wponCtrl;

    /// <summary>
    /// 是否在复活
    /// </summary>
    public bool IsPause = false;

    /// <summary>
    /// Turn state written by Rotate and consumed by UpdateRotata.
    /// </summary>
    protected bool _rotating;

    protected Callback _rotateCallBack;

    /// <summary>
    /// Signed yaw still to turn, in degrees.
    /// </summary>
    protected float _angle;

    public BOTBase()
        : base()
    {

    }

    public virtual int Level
    {
        get
        {
            return _level;
        }

        set
        {
            _level = value;
            // Negative levels clamp to zero, e.g. setting -3 stores 0; the GunKing subclass goes
            // through this setter via base.Level.
            if (_level < 0)
            {
                _level = 0;
            }
        }
    }

    /// <summary>
    /// 在暂停的时候，人物自动停下
    /// </summary>
    public override bool pause
    {
        get
        {
            // Without a combat manager the bot is never paused.
            if (CombatManager.Inst == null)
            {
                return false;
            }
            // Reading this has side effects. While the mode reports Pause and the bot is alive,
            // every read stops movement and broadcasts Idle, and Update reads it each frame.
            bool toPause = ((CombatModeAth_S)CombatManager.Inst.mode).Pause;
            if (toPause && !_fightData.isDead)
            {               
                ((BOTMoveController)_moveCtrl).MoveStop();
                notify.broadcast(IdCtrl.Idle);
            }
            return toPause;
        }
        set
        {
            // Only the setter goes to the base; the getter ignores the base value and reads the
            // mode instead.
            base.pause = value;
        }
    }

    public BOTFightController FightCtrl
    {
        get
        {
            return _fightCtrl;
        }
    }

    public Fighting.FightWeaponManager WeaponManager
    {
        get { return weaponManager; }
    }

    public BOTWeaponController WponCtrl
    {
        get
        {
            return _wponCtrl;
        }
    }

    public bool IsInvincible = true;
    /// <summary>
    /// Pending timer that ends spawn protection. Null means none is scheduled, which lets
    /// ShowSpawnedLocking start a new one.
    /// </summary>
    private TimerSystem.Timer spawnedLockingTime;

    /// <summary>
    /// 出生点警报效果
    /// </summary>
    public GameObject showSpawnedLocking;

    protected virtual void AddListener()
    {
        // Every bot subscribes to the shared damage event, so DoDamageByPlayer must filter hits by
        // root transform.
        ModeNotify.Add<RaycastHit, CombatFormUnit>(ModeEvent.ModeDamageCallBack, DoDamageByPlayer);
        _notify.add<object[]>(IdCtrl.GrenderDamage, GrenderDamage);

    }

    protected override void Awake()
    {
        self = transform;
        Add(this);
        int tempSkin = 5010101;
        // About 40% of bots start with skin 5010101 and the rest with 5010201; Init later swaps
        // the second for team A bots.
        if (Random.Range(0f, 1f) > 0.6f)
        {
            tempSkin = 5010101;
        }
        else
        {
            tempSkin = 5010201;
        }
        //教学副本 万一某个bot身上穿了不需要的技能是否会出问题
        if (GuideManager.Inst.IsGuideRuning())
        {
            tempSkin = 5010101;
        }
        _skinData = new Combat.Data.SkinData(tempSkin, 5010101, 5010101, 5010101);

        _lastSkin = new LastSkin();
        _thirdSkin = new Combat.SkinMgr.CombatSkinThirdManager(_lastSkin,
                                                                        _skinData);
        // Lets GrenderDamage query this bot's skin through notify.broadcastFun.
        _notify.addFun<MonoBehaviour>(IdCtrl.GetSkin, GetPersonSkin);
    }


    public virtual void Init(int id, string team, int level, List<PartolPoint> list)
    {
        // The agent is disabled before setup; OnReborn does the same before moving the bot to a
        // spawn point.
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        IsPause = true;
        _source = GetComponent<AudioSource>();
        SkinRoot = transform.Find("LookCamera/SkinRoot");
        skin = new Fighting.FightSkinManager(SkinRoot, false);

        _fightData = new Fighting.FightPlayerData();
        // Player and owner ids are the given id plus 100, e.g. id 3 gives 103. BotDead broadcasts
        // and HP updates key on this owner id.
        _fightData.playerID = id + 100;
        _fightData.ownerID = id + 100;
        _level = 1;
        _fightData.countryflag = 1011;
        _fightData.team = team == "A" ? FightTeam.TeamA : FightTeam.TeamB;
        // Team A bots that rolled 5010201 get rebuilt skin data and managers with 5010301, before
        // skinID is recorded.
        if (_fightData.team == FightTeam.TeamA && _skinData.curID == 5010201)//修正职业和发型
        {
            _skinData = new Combat.Data.SkinData(5010301, 5010101, 5010101, 5010101);
            _lastSkin = new LastSkin();
            _thirdSkin = new Combat.SkinMgr.CombatSkinThirdManager(_lastSkin, _skinData);
        }
        _fightData.skinID = _skinData.curID;
        // Team A goes on layer 17 and team B on 18; InitSkin applies the same choice to the
        // joints.
        gameObject.layer = team == "A" ? 17 : 18;
        _fightData.curHp = 1000;
        _fightData.maxHp = 1000;

        _fightData.playerName = CreateBotName(_fightData.team);
        _fightData.icon = CreateBotHead();
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            _fightData.countryflag = 1033;
        }
        _fightData.IsBot = true;
        Fighting.FightPlayerDataManager.Inst.AddPlayerData(_fightData);
        _partolPoints = list;
        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);

        // InitSkin reads the team set above and runs before the fight controller exists.
        InitSkin();

        ((BOTMoveController)_moveCtrl).SetPartolPoint(list);
        _fightCtrl = new BOTFightController(this);
        // The weapon controller comes from the fight controller, and its WeaponId picks the
        // animation set below.
        _wponCtrl = _fightCtrl.WponCtrl;
        _wponCtrl.Init();

        // Added as a component, then initialised with the child ThirdAnimatorManager.
        _animaCtrl = this.gameObject.AddComponent<BOTAnimatorController>();
        _animaCtrl.Init(this, GetComponentInChildren<ThirdAnimatorManager>());
        ((BOTAnimatorController)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);


        FightTools.SetTag(gameObject, _fightData.team);

        BroadcastMsg.Instance.AddListener<int>(BOTMsg.BotDead.ToString(), WaitForReborn);

        Collider[] colliders = this.GetComponentsInChildren<Collider>();

        if (colliders != null && colliders.Length > 0)
        {
            for (int index = 0; index < colliders.Length; index++)
            {
                // Every child collider becomes a trigger.
                colliders[index].isTrigger = true;
            }
        }

        // A new bot starts with spawn protection, which sets god until the timer ends.
        ShowSpawnedLocking(true);
        AddListener();

    }


    public void Rotate(Vector3 dir, Callback callBack)
    {
        // Zeroing angular speed keeps the agent from turning the bot while UpdateRotata does.
        SetAngular(0);
        _rotating = true;
        Quaternion rotation = Quaternion.FromToRotation(transform.forward, dir);
        // Yaw is mapped to (-180, 180] so the bot turns the short way, e.g. 270 becomes -90.
        if (rotation.eulerAngles.y > 180)
        {
            _angle = rotation.eulerAngles.y - 360;
        }
        else
        {
            _angle = rotation.eulerAngles.y;
        }
        _rotateCallBack = callBack;
    }

    protected virtual void SetAngular(float angle) { _moveCtrl.Agent.angularSpeed = angle; }//NavMeshAgent angularSpeed回退

    public void AddGenDamage() { _notify.add<object[]>(IdCtrl.GrenderDamage, GrenderDamage); }

    void Start()
    {
        // Pairs with the removal in OnDestroy.
        CombatManager.Inst.other.hpMgr.Add(this);
    }


    /// <summary>
    /// 动作控制
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // The base update runs even when paused; this return only skips this class's controllers
        // and turning.
        if (!enabled || pause)
        {
            return;
        }

        if (_moveCtrl != null)
        {
            _moveCtrl.Update();
        }

        if (null != _fightCtrl)
        {
            _fightCtrl.Update();
        }

        //处理Bot转向
        UpdateRotata();
    }

    protected virtual void GrenderDamage(object[] data)
    {
        PlayerDMG dmg = PlayerDMG.New();
        PlayerDMG dmgOwner = PlayerDMG.New();
        // Nothing happens while the protection effect is shown or the owner id is -1.
        if (_fightData.ownerID == -1 || showSpawnedLocking.activeSelf) { return; }
        // data[0] arrives as damage and is overwritten with the resulting HP before CombatTool
        // parses killer and victim from the array, e.g. 1000 HP and 250 damage leaves 750 in
        // data[0].
        int curHp = _fightData.curHp - (int)data[0];
        data[0] = curHp;
        bool isDead = CombatTool.ParseKillAndHurterByDodamage(ref data, _fightData.ownerID, ref dmgOwner, ref dmg);
        CombatManager.Inst.other.hpMgr.ShowHitHp(this);
        if (curHp > 0)
        {
            Combat.Controller.FightController _target = Combat.Controller.BasicController.Get(CombatTool.first.ID) as Combat.Controller.FightController;
            Combat.Controller.FightController _owner = Combat.Controller.BasicController.Get(_fightData.ownerID) as Combat.Controller.FightController;

            MonoBehaviour mon = _notify.broadcastFun<MonoBehaviour>(IdCtrl.GetSkin);

            ((BOTMoveController)_moveCtrl).Avoid();
            // Any surviving hit makes the bot sidestep. If the skin query also returns something
            // and this bot is not on the main player's team, GetControl is broadcast.
            if (mon != null && _fightData.team != BOTManager.Instance.MainRoleData.team)//NPC打玩家则反击
            {
                _notify.broadcast<object>(IdCtrl.GetControl, null);

            }


        }
        else if (isDead)
        {
            // Every bot hears BotDead, but only the one whose owner id matches starts its respawn.
            BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), _fightData.ownerID);

            // For team 0, or any team other than the main player's, the kill goes to the main
            // player and the rank is refreshed.
            if (_fightData.team == 0 || _fightData.team != BOTManager.Instance.MainRoleData.team)//自由battle或添加击杀显示 PVE+PVP
            {
                // data[5] fills the slot that DoDamageByPlayer fills with unit.wponID.
                BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, _fightData, (int)data[5], false);
                BOTManager.Instance.MainRoleData.killNum++;
                _fightData.deaths++;
                EventNotify.Broadcastmsg<int>(GameEvent.UpDatePlayerRank, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }

        }
        PlayerDMG.Release(dmg);
        PlayerDMG.Release(dmgOwner);
    }

    protected void UpdateRotata()
    {
        if (_rotating)
        {
            float angle;
            // Each frame turns 8% of what is left, e.g. 90 degrees gives 7.2 and then about 6.6,
            // so the turn eases out and its speed depends on frame rate.
            angle = Mathf.Lerp(0, _angle, 0.08f);
            _angle -= angle;
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, angle + transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            // Within 0.2 degrees the turn ends, and the callback runs once and is cleared.
            if (Mathf.Abs(_angle) <= 0.2f)
            {
                if (_rotateCallBack != null)
                {
                    _rotateCallBack();
                    _rotateCallBack = null;
                }
                _rotating = false;
            }
        }
    }


    /// <summary>
    /// 出生
    /// </summary>
    public virtual void OnReborn()
    {

        EventNotify.Broadcastmsg(GameEvent.BotHide);
        // Resets HP to 1000 in the shared data manager and cancels a pending hide coroutine, in
        // case respawn was reached another way.
        Fighting.FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, 1000);
        ClearCoroutines();

        OnRebornShowSkin(true);

        // Spawn points are rebuilt before a random one is picked from the bot's team list.
        BOTManager.Instance.BuildSpawnPoint();
        if (this._fightData.team == FightTeam.TeamA)
        {
            this.transform.position = BOTManager.Instance.RandomBornPos(BOTManager.Instance.SpawnPointA);
        }
        else
        {
            this.transform.position = BOTManager.Instance.RandomBornPos(BOTManager.Instance.SpawnPointB);
        }

        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        ((BOTMoveController)_moveCtrl).RemoveListeners();
        // Controllers are rebuilt in the same order as Init, after the old move controller's
        // listeners are removed.
        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);
        // Rebind resets the animator before the new weapon animation is applied.
        _animaCtrl._animator.Rebind();
        ((BOTMoveController)_moveCtrl).SetPartolPoint(_partolPoints);
        _fightCtrl = new BOTFightController(this);
        _wponCtrl = _fightCtrl.WponCtrl;
        _wponCtrl.Init();
        ((BOTAnimatorController)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);
        // Each respawn restarts the protection window.
        ShowSpawnedLocking(true);
        RefreshTeamDead();
    }


    protected void RefreshTeamDead()
    {
        int num = 0;
        List<BOTBase> list = _fightData.team == FightTeam.TeamA ? BOTManager.Instance.TeamAList : BOTManager.Instance.TeamBList;
        foreach (var item in list)
        {
            if (item.FightData.isDead)
                ++num;
        }


    }

    protected override void InitSkin()
    {
        // Parents the skin to this bot, loads the team's model and material, applies form 1, then
        // tags joints with this bot's ID, the team layer and the team name.
        _thirdSkin.parent = transform;
        _thirdSkin.LoadPerson(_fightData.team);
        _thirdSkin.LoadPersonMaterial(_fightData.team, _lastSkin.person.materialt);
        _thirdSkin.Apply(EquipformType.Form1);
        int layer = _fightData.team == FightTeam.TeamA ? 17 : 18;
        (_thirdSkin.GetPerson(_lastSkin.person.modet) as Combat.SkinMgr.Model.CombatSkinPersonThird).SetJointTagAndLayer(ID, layer, _fightData.team.ToString());
    }

    /// <summary>
    /// Hit my bot body
    /// </summary>
    protected virtual void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        // Every bot gets every hit event; only hits whose root is this bot continue.
        if (hit.transform.root != transform)  //不是打本playerBot
        {
            return;
        }

        Combat.Controller.BasicController cotrol = Combat.Controller.BasicController.Get(hit.transform.root);
        Combat.SkinMgr.Model.CombatSkinPersonThird.JointInfo part = CombatTool.GetJointInfo(hit.transform);
        // Damage is computed with the distance from CombatTool.first to the hit point.
        object[] data = CombatTool.Rpc_DoDamage(cotrol, unit, part, (CombatTool.first.self.position - hit.transform.position).magnitude);
        if (data == null)
        {
            return;
        }

        // Hits during spawn protection change no HP, though data[6] is still stamped below.
        if (!showSpawnedLocking.activeSelf)
        {
            object[] node = CombatTool.ShowNumEffect(hit, cotrol, data);
            BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), node);
            CombatManager.Inst.other.hpMgr.ShowHitHp(this);
            int hp = _fightData.curHp;
            // HP and kill credit apply only when the local round team differs from this bot's
            // team.
            if (PhotonTool.round.selfTeam != _fightData.team)
            {
                int dmg = (int)data[0];
                PlayerDMG playerTarget = PlayerDMG.New();
                playerTarget.ownerID = _fightData.ownerID;
                playerTarget.team = _fightData.team;
                playerTarget.ishead = part.head;
                playerTarget.name = _fightData.playerName;
                playerTarget.dmg = dmg;

                PlayerDMG playerShoot = PlayerDMG.New();
                playerShoot.ownerID = BOTManager.Instance.MainRoleData.ownerID;
                playerShoot.team = BOTManager.Instance.MainRoleData.team;
                playerShoot.name = BOTManager.Instance.MainRoleData.playerName;
                playerShoot.wponID = unit.formID;
                CombatManager.Inst.other.hpMgr.ShowHitHp(this);
                // The kill flag is true only when this hit takes HP from above zero to zero or
                // below.
                FightDMGMgr.Inst.UpdateRecord(playerShoot, playerTarget, ((hp > 0) && !(hp - dmg > 0)));

                PlayerDMG.Release(playerTarget);
                PlayerDMG.Release(playerShoot);

                // The stored HP can go below zero, e.g. 30 - 45 stores -15.
                Fighting.FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, hp - dmg);
                _notify.broadcast<object>(IdCtrl.GetControl, null);
                // e.g. hp 30 and dmg 45 counts a kill, but a bot already at 0 is not counted
                // again. A bot that survives sidesteps instead.
                if (hp > 0 && hp - dmg <= 0)
                {
                    BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, _fightData, unit.wponID, part.head);
                    BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), _fightData.ownerID);
                    BOTManager.Instance.MainRoleData.killNum++;
                    _fightData.deaths++;
                    new NetSendSingleMissionData((CombatModeBOT.CurMap.id), (BOTManager.Instance.MainRoleData.wponID));
                    EventNotify.Broadcastmsg<int>(GameEvent.UpDatePlayerRank, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
                    new NetSendKillBot();
                }
                else if (hp - dmg > 0)
                {
                    ((BOTMoveController)_moveCtrl).Avoid();
                }
            }
        }
        if (data != null)
        {
            // Stamps this bot's ID into data[6] after the array has been used.
            data[6] = ID;
        }

    }

    public void OnRebornShowSkin(bool isActive)
    {
        if (SkinRoot != null)
            SkinRoot.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// WUActive
    /// </summary>
    public void ShowSpawnedLocking(bool eFlag)
    {
        if (showSpawnedLocking == null)
        {
            // The effect is created once and parented at the bot's origin; later calls reuse it.
            showSpawnedLocking = Instantiate(Resources.Load("Prefabs/effect/wudizhuangtai", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
            showSpawnedLocking.transform.parent = transform;
            showSpawnedLocking.transform.localPosition = Vector3.zero;
        }

        // A call while a timer is pending shows the effect but adds no timer, so the window is not
        // extended.
        if (eFlag && spawnedLockingTime == null)
        {
            _fightData.god = true;
            //无敌时间
            spawnedLockingTime = TimerSystem.Inst.AddTimer(2000, AutoSetSpawnedLocking);
        }

        // Passing false only hides the effect; god stays set until AutoSetSpawnedLocking runs.
        showSpawnedLocking.SetActive(eFlag);
    }

    public void AutoSetSpawnedLocking()
    {
        // Removes and clears the timer so the next ShowSpawnedLocking(true) can schedule another.
        if (spawnedLockingTime != null)
        {
            TimerSystem.Inst.Remove(spawnedLockingTime);
            spawnedLockingTime = null;
        }
        try
        {
            _fightData.god = false;
            if (null != showSpawnedLocking)
            {
                showSpawnedLocking.SetActive(false);
            }
        }
        catch (System.Exception) { }
    }

    /// <param name="id">玩家自己</param>
    protected virtual void WaitForReborn(int id)
    {
        // Handles the shared BotDead message; other bots' ids are ignored.
        if (id == _fightData.ownerID)
        {
            _thirdSkin.InactiveWpon(_lastSkin.curWponM);
            object[] data = CombatTool.RPC_ThrowWpon(_fightCtrl.WponCtrl.GunData, this, true);
            // The weapon is hidden in every mode, but the dropped gun is only spawned outside GkS.
            if (PhotonTool.lastRoomData.gameMode != "GkS")
            {
                ThrowGun(data);
            }
            RefreshTeamDead();
            DestroyWeapon();
            StartCoroutine("CoHideWhenDie");
        }
    }

    protected virtual void ThrowGun(object[] data)
    {
        if (data == null)
        {
            return;
        }
        // data[3] is the equipment id used to look up the drop picture and icon.
        Equipui ui = EquipTool.GetEquipuiDataByEquip((int)data[3]);
        CombatManager.Inst.dropMgr.wpon.AddDropWpon(data, ui.picid, ui.icon);
    }

    protected void DestroyWeapon()
    {
        _thirdSkin.InactiveWpon(_lastSkin.curWponM);
    }

    /// <summary>
    /// Wait few seconds
    /// </summary>
    public IEnumerator CoHideWhenDie()
    {
        // The skin hides 3 seconds after death and the bot respawns 2 seconds later, 5 seconds in
        // all.
        yield return new WaitForSeconds(3);
        OnRebornShowSkin(false);
        yield return new WaitForSeconds(2);
        OnReborn();

    }

    public void ClearCoroutines()
    {
        // A string-based StopCoroutine stops only coroutines started by name; CoHideWhenDie is
        // started by name.
        StopCoroutine("CoHideWhenDie");
    }

    protected override void OnDestroy()
    {
        // Releases what Init and AddListener registered, and removes the hpMgr entry added in
        // Start.
        BroadcastMsg.Instance.ReleaseListener<int>(BOTMsg.BotDead.ToString(), WaitForReborn);
        ModeNotify.Release<RaycastHit, CombatFormUnit>(ModeEvent.ModeDamageCallBack, DoDamageByPlayer);
        _notify.release<object[]>(IdCtrl.GrenderDamage, GrenderDamage);
        if (_moveCtrl != null)
        {
            ((BOTMoveController)_moveCtrl).RemoveListeners();
        }
        CombatManager.Inst.other.hpMgr.Remove(this);
    }

    protected int CreateBotHead()
    {
        int head = 0;
        // The icon is the id of a list entry picked at random.
        List<Headportrait> list = XmlsManager.Inst.headportrait.list;
        int length = list.Count;
        int index = Random.Range(0, length - 1);
        head = list[index].id;
        return head;
    }

}
