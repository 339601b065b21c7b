/*
 * Adapts the bot to the gun-level mode. It builds the same fight data and controllers as BOTBase,
 * but uses BOTFightController_GunKing, starts at level 0 and runs ChangeWeapon on setup and on
 * respawn. Both damage paths follow the base flow. On a kill, they also raise the Level of the
 * controller under id -1 and call the mode's OnUpDownGun with a weapon drawn at random from the
 * weaponup entry for that level. Each Level change makes the manager recompute its leader.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat;
using static Combat.Data.CombatForm;
using Combat.Game;
using Broadcast;
using static Combat.SkinMgr.CombatSkinBasic<UnityEngine.MonoBehaviour>;

/// <summary>
/// GunKing模式related BOT
/// </summary>
public class BOTBase_GunKing : BOTBase
{
    public BOTBase_GunKing()
        : base()
    {

    }

    public override int Level
    {
        get
        {
            return base.Level;
        }
        set
        {
            // The base setter clamps below zero first, then the manager recomputes its leader;
            // this needs BOTManager.Instance to be a GunKingManager.
            base.Level = value;
            ((GunKingManager)BOTManager.Instance).SetLeaderId();
        }
    }

    public override void Init(int id, string team, int level, List<PartolPoint> list)
    {
        // Same setup as BOTBase.Init apart from the fight controller, level, animator and weapon
        // steps noted below.
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        this.IsPause = true;
        _source = GetComponent<AudioSource>();
        SkinRoot = transform.Find("LookCamera/SkinRoot");
        skin = new Fighting.FightSkinManager(SkinRoot, false);
        _fightData = new Fighting.FightPlayerData();
        _fightData.ownerID = id + 100;
        _fightData.playerID = id + 100;
        _fightData.countryflag = 1011;
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            _fightData.countryflag = 1033;
        }
        // Set to 1 here and reset to 0 once the fight controller exists. Both writes go to the
        // field, so SetLeaderId is not called during setup.
        _level = 1;
        _fightData.team = team == "A" ? FightTeam.TeamA : FightTeam.TeamB;
        if (_fightData.team == FightTeam.TeamA && _skinData.curID == 5010201)//修正职业和发型
        {
            _skinData = new Combat.Data.SkinData(5010301, 5010101, 5010101, 5010101);
            _lastSkin = new LastSkin();
            _thirdSkin = new Combat.SkinMgr.CombatSkinThirdManager(_lastSkin, _skinData);
        }
        _fightData.skinID = _skinData.curID;
        gameObject.layer = team == "A" ? 17 : 18;
        _fightData.curHp = 1000;
        _fightData.maxHp = 1000;

        _fightData.playerName = CreateBotName(_fightData.team);
        _fightData.icon = CreateBotHead();
        _fightData.IsBot = true;
        Fighting.FightPlayerDataManager.Inst.AddPlayerData(_fightData);
        _partolPoints = list;
        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);

        InitSkin();

        ((BOTMoveController)_moveCtrl).SetPartolPoint(list);

        _fightCtrl = new BOTFightController_GunKing(this);
        // Unlike the base, the weapon controller is not initialised here; ChangeWeapon runs at the
        // end of Init instead.
        _wponCtrl = _fightCtrl.WponCtrl;
        _level = 0;

        // Created with new rather than added as a component, unlike the base.
        _animaCtrl = new BOTAnimatorController();
        _animaCtrl.Init(this, GetComponentInChildren<ThirdAnimatorManager>());
        ((BOTAnimatorController)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);

        FightTools.SetTag(gameObject, _fightData.team);

        BroadcastMsg.Instance.AddListener<int>(BOTMsg.BotDead.ToString(), WaitForReborn);

        Collider[] colliders = this.GetComponentsInChildren<Collider>();
        if (colliders != null && colliders.Length > 0)
        {
            for (int index = 0; index < colliders.Length; index++)
            {
                colliders[index].isTrigger = true;
            }
        }

        ShowSpawnedLocking(true);
        // Listeners are in place before ChangeWeapon runs last.
        AddListener();
        ((BOTFightController_GunKing)_fightCtrl).ChangeWeapon();
    }


    /// <summary>
    /// 出生
    /// </summary>
    public override void OnReborn()
    {
        EventNotify.Broadcastmsg(GameEvent.BotHide);
        // Respawn mirrors the base, but rebuilds the GunKing fight controller and calls
        // ChangeWeapon instead of initialising the weapon controller; Level is kept across deaths.
        Fighting.FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, 1000);
        ClearCoroutines();
        OnRebornShowSkin(true);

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
        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);
        ((BOTMoveController)_moveCtrl).SetPartolPoint(_partolPoints);
        _fightCtrl = new BOTFightController_GunKing(this);
        _wponCtrl = _fightCtrl.WponCtrl;
        // Rebind happens after the new fight controller exists and before ChangeWeapon.
        _animaCtrl._animator.Rebind();
        ((BOTFightController_GunKing)_fightCtrl).ChangeWeapon();
        ShowSpawnedLocking(true);
        RefreshTeamDead();
    }

    protected override void GrenderDamage(object[] data)
    {
        PlayerDMG dmg = PlayerDMG.New();
        PlayerDMG dmgOwner = PlayerDMG.New();
        if (_fightData.ownerID == -1 || showSpawnedLocking.activeSelf) { return; }
        int curHp = _fightData.curHp - (int)data[0];
        // data[0] is turned from damage into the resulting HP before parsing, as in the base.
        data[0] = curHp;
        bool isDead = CombatTool.ParseKillAndHurterByDodamage(ref data, _fightData.ownerID, ref dmgOwner, ref dmg);
        // Unlike the base, a number effect is shown for every accepted damage here, using an empty
        // RaycastHit and the extra true flag.
        object[] node = CombatTool.ShowNumEffect(default(RaycastHit), this, data, true);
        BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), node);
        CombatManager.Inst.other.hpMgr.ShowHitHp(this);
        if (curHp > 0)
        {
            Combat.Controller.FightController _target = Combat.Controller.BasicController.Get(CombatTool.first.ID) as Combat.Controller.FightController;
            Combat.Controller.FightController _owner = Combat.Controller.BasicController.Get(_fightData.ownerID) as Combat.Controller.FightController;

            MonoBehaviour mon = _notify.broadcastFun<MonoBehaviour>(IdCtrl.GetSkin);

            ((BOTMoveController)_moveCtrl).Avoid();
            if (mon != null && _fightData.team != BOTManager.Instance.MainRoleData.team)//NPC打玩家则反击
            {
                _notify.broadcast<object>(IdCtrl.GetControl, null);

            }


        }
        else if (isDead)
        {
            BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), _fightData.ownerID);

            if (_fightData.team == 0 || _fightData.team != BOTManager.Instance.MainRoleData.team)//自由battle或添加击杀显示 PVE+PVP
            {
                BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, _fightData, (int)data[5], false);
                BOTManager.Instance.MainRoleData.killNum++;
                _fightData.deaths++;
                // Get(-1) finds the controller under id -1, whose Level rises by one per kill;
                // e.g. level 2 becomes 3, and weaponup entry 3 supplies the candidate weapons.
                BOTBase_GunKing caik = Combat.Controller.BasicController.Get(-1).GetComponent<BOTBase_GunKing>();
                caik.Level++;
                int[] RandomArray = XmlsManager.Inst.weaponup.getDataById(caik.Level).randomweapon;
                // The int overload excludes its max, so the index can land on every entry of
                // RandomArray.
                int index = UnityEngine.Random.Range(0, RandomArray.Length);
                int wpon = RandomArray[index];
                (Combat.CombatManager.Inst.mode as Combat.Game.CombatModeGunKing_S).OnUpDownGun(new object[] { (byte)1, -1, wpon, caik.Level });
                EventNotify.Broadcastmsg<int>(GameEvent.UpDatePlayerRank, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }

        }
        PlayerDMG.Release(dmg);
        PlayerDMG.Release(dmgOwner);
    }


    /// <summary>
    /// Hit my bot body
    /// </summary>
    protected override void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        if (hit.transform.root != transform)  //不是打本playerBot
        {
            return;
        }

        Combat.Controller.BasicController cotrol = Combat.Controller.BasicController.Get(hit.transform.root);
        // The hit controller is cast to this type; the checks below read that bot's data rather
        // than this instance's fields.
        BOTBase_GunKing bot = (BOTBase_GunKing)cotrol;
        Combat.SkinMgr.Model.CombatSkinPersonThird.JointInfo part = CombatTool.GetJointInfo(hit.transform);
        object[] data = CombatTool.Rpc_DoDamage(cotrol, unit, part, (CombatTool.first.self.position - hit.transform.position).magnitude);
        if (data == null)
        {
            return;
        }

        // The protection check reads the hit bot's effect.
        if (!bot.showSpawnedLocking.activeSelf)
        {
            object[] node = CombatTool.ShowNumEffect(hit, cotrol, data);
            BroadcastMsg.Instance.Broadcast<object[]>(UIToolType.ShowNumEffect.ToString(), node);
            int hp = bot.FightData.curHp;
            // HP and kill credit apply only when the local round team differs from the hit bot's
            // team.
            if (PhotonTool.round.selfTeam != bot.FightData.team)
            {
                int dmg = (int)data[0];
                PlayerDMG playerTarget = PlayerDMG.New();
                playerTarget.ownerID = bot.FightData.ownerID;
                playerTarget.team = bot.FightData.team;
                playerTarget.ishead = part.head;
                playerTarget.name = bot.FightData.playerName;
                playerTarget.dmg = dmg;

                PlayerDMG playerShoot = PlayerDMG.New();
                playerShoot.ownerID = BOTManager.Instance.MainRoleData.ownerID;
                playerShoot.team = BOTManager.Instance.MainRoleData.team;
                playerShoot.name = BOTManager.Instance.MainRoleData.playerName;
                playerShoot.wponID = unit.formID;
                // The kill flag is true only when this hit takes HP from above zero to zero or
                // below, e.g. 30 HP and 45 damage.
                FightDMGMgr.Inst.UpdateRecord(playerShoot, playerTarget, ((hp > 0) && !(hp - dmg > 0)));
                CombatManager.Inst.other.hpMgr.ShowHitHp(this);
                PlayerDMG.Release(playerTarget);
                PlayerDMG.Release(playerShoot);

                Fighting.FightPlayerDataManager.Inst.UpdateHp(bot.FightData.ownerID, hp - dmg);
                bot.notify.broadcast<object>(IdCtrl.GetControl, null);
                // A kill updates the shared counters, raises the id -1 controller's level and
                // swaps its gun, as in GrenderDamage.
                if (hp > 0 && hp - dmg <= 0)
                {
                    BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, bot.FightData, unit.wponID, part.head);
                    BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), bot.FightData.ownerID);
                    BOTManager.Instance.MainRoleData.killNum++;
                    bot.FightData.deaths++;
                    BOTBase_GunKing caik = Combat.Controller.BasicController.Get(-1).GetComponent<BOTBase_GunKing>();
                    caik.Level++;
                    new NetSendSingleMissionData((CombatModeBOT.CurMap.id), (BOTManager.Instance.MainRoleData.wponID));
                    int[] RandomArray = XmlsManager.Inst.weaponup.getDataById(caik.Level).randomweapon;
                    int index = UnityEngine.Random.Range(0, RandomArray.Length);
                    int wpon = RandomArray[index];
                    (Combat.CombatManager.Inst.mode as Combat.Game.CombatModeGunKing_S).OnUpDownGun(new object[] { (byte)1, -1, wpon, caik.Level });
                    // When the killing weapon's weaponsoft equals Destroy, the victim bot loses a
                    // level, clamped at 0 by the base setter.
                    Equipui ui = EquipTool.GetEquipuiDataByID(unit.wponID);
                    if (ui != null && ui.weaponsoft == (int)WeaponGrowthType.Destroy)
                    {
                        bot.Level--;
                    }
                    EventNotify.Broadcastmsg<int>(GameEvent.UpDatePlayerRank, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
                }
                else if (hp - dmg > 0)
                {
                    ((BOTMoveController)bot.MoveCtrl).Avoid();
                }


            }
        }

    }
}
