/*
 * Runs a bot in an online match: Init builds its skin, movement, fighting, weapon and animator
 * controllers and subscribes to broadcast and mode events, and OnDestroy releases the same
 * subscriptions. When the local player's bullet hits this bot, DoDamageByPlayer only packs a
 * damage message and sends it to the server. Local health, records, kill handling and death happen
 * in DoDamage, and only for SkinMgrDamage events whose target id matches this bot's ownerID.
 * Update copies the transform into the fight data and ticks the move and fight controllers.
 * OnReborn resets health and rebuilds the fight controller at a new position.
 */
using Broadcast;
using Combat;
using Combat.Controller;
using static Combat.Data.CombatForm;
using Combat.Drop;
using Combat.Game;
using Combat.SkinMgr;
using Fighting;
using System.Collections.Generic;
using UnityEngine;
using Combat.Data;

public class BOTBase_Online : BOTBase
{
    /// <summary>
    /// Created once in Init and kept across rebirths; Update, SetAngular and WaitForReborn use it
    /// directly, so Init must run before any of them.
    /// </summary>
    protected BOTMoveController_Online _move;
    /// <summary>
    /// Replaced on every OnReborn; _wponCtrl is read from it each time, so the weapon state always
    /// belongs to the current fight controller.
    /// </summary>
    private BOTFightController_Online _fightCtrlOl;
    public BOTBase_Online() { 
    }
    public bool Rotating
    {
        get
        {
            return _rotating;
        }
    }
    public BOTMoveController_Online Move
    {
        get
        {
            return _move;
        }
    }
    public BOTFightController_Online FightCtrlOl
    {
        get
        {
            return _fightCtrlOl;
        }
    }
    public override bool pause
    {
        get { return base.pause; }
        set
        {
            base.pause = value;
        }
    }
    public void Init(FightPlayerData data)
    {
        _fightData = data;

        _skinData = new SkinData(_fightData.skinID, 5010101, 5010101, 5010101);
        _thirdSkin = new CombatSkinThirdManager(_lastSkin, _skinData);
        name = data.playerName;

        // The bot flag is set before the data is registered with FightPlayerDataManager below.
        _fightData.IsBot = true;
        _source = GetComponent<AudioSource>();
        SkinRoot = transform.Find("LookCamera/SkinRoot");
        skin = new FightSkinManager(SkinRoot, false);

        FightPlayerDataManager.Inst.AddPlayerData(_fightData);
        _move = new BOTMoveController_Online();
        _move.Init(this);
        InitSkin();
        _fightCtrlOl = new BOTFightController_Online(this);
        // The weapon controller comes from the fight controller, so the fight controller must
        // exist before the weapon id is assigned and InitWeapon runs.
        _wponCtrl = _fightCtrlOl.WponCtrl;
        _wponCtrl.WeaponId = _fightData.wponID;
        _wponCtrl.InitWeapon();
        _animaCtrl = new BOTAnimatorController_Online();
        _animaCtrl.Init(this, GetComponentInChildren<ThirdAnimatorManager>());
        ((BOTAnimatorController_Online)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);
        _notify.broadcast((ushort)ENotify.ChangeMoveCtrlAgentAngular);
        FightTools.SetTag(gameObject, _fightData.team);
        // Every bot hears every BotDead broadcast; WaitForReborn compares the id with its own
        // ownerID.
        BroadcastMsg.Instance.AddListener<int>(BOTMsg.BotDead.ToString(), WaitForReborn);
        transform.position = data.position;

        // While this lock object is active, DoDamageByPlayer ignores hits on this bot.
        ShowSpawnedLocking(true);
        // Each of these handlers is released in OnDestroy; adding a subscription here without a
        // matching release would leave a handler pointing at a destroyed bot.
        ModeNotify.Add<object[]>(Combat.Game.ModeEvent.SkinMgrDamage, DoDamage);
        ModeNotify.Add<object[]>(Combat.Game.ModeEvent.SkinMgrThrowGun, ThrowGun);
        ModeNotify.Add<RaycastHit, CombatFormUnit>(ModeEvent.SkinMgrDoDamageByPlayer, DoDamageByPlayer);

        _notify.add<object[]>(ENotify.CreateGrenderDameage, GrenderDamage);

        ctrlType = Combat.Controller.ECtrlType.BOTPlayer;
    }

    protected override void OnDestroy()
    {
        BOTOnlineManager.Instance.BotList.Remove(this);
        BroadcastMsg.Instance.ReleaseListener<int>(BOTMsg.BotDead.ToString(), WaitForReborn);
        _notify.release<object[]>(ENotify.CreateGrenderDameage, GrenderDamage);
        if (_moveCtrl != null)
            _moveCtrl.RemoveListeners();
        Combat.CombatManager.Inst.other.hpMgr.Remove(this);
        ModeNotify.Release<object[]>(Combat.Game.ModeEvent.SkinMgrDamage, DoDamage);
        ModeNotify.Release<object[]>(Combat.Game.ModeEvent.SkinMgrThrowGun, ThrowGun);
        ModeNotify.Release<RaycastHit, CombatFormUnit>(ModeEvent.SkinMgrDoDamageByPlayer, DoDamageByPlayer);
    }

    /// <summary>
    /// Acts only when the dead id is this bot: it hides the current weapon, stops the agent and
    /// asks for the death animation; health is not touched here.
    /// </summary>
    protected override void WaitForReborn(int id)
    {
        if (id == _fightData.ownerID)
        {
            _thirdSkin.InactiveWpon(_lastSkin.curWponM);
            _move.Agent.Stop();
            _notify.broadcast<object>(ENotify.PlayDeadAni, null);
        }
    }
    #region 子弹造成伤害
    //子弹对敌人造成伤害 
    protected override void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        // Only hits whose root is this bot count, and none while the spawn lock is shown.
        if (hit.transform.root != transform || showSpawnedLocking.activeSelf) return;
        var ctrl = BasicController.Get(hit.transform.root);
        var jInfo = CombatTool.GetJointInfo(hit.transform);
        // Distance is measured from the local player's position to the hit point and passed on to
        // the damage calculation.
        var data = CombatTool.Rpc_DoDamage(ctrl, unit, jInfo, (CombatTool.first.self.position - hit.transform.position).magnitude, false);
        if (data == null)
            return;
        if (data != null)
        {
            // Slot 6 is overwritten with the local player's id as the attacker before sending;
            // nothing local changes here.
            data[6] = CombatTool.first.ID;
            CustomEventManager.SendToServer((byte)EventCodes.Battle, data);
        }
    }
    //手雷造成伤害
    protected override void GrenderDamage(object[] data)
    {
        // Grenade data is forwarded unchanged.
        CustomEventManager.SendToServer((byte)EventCodes.Battle, data);
    }
    //子弹造成伤害
    void DoDamage(object[] data)
    {
        if ((int)data[7] != _fightData.ownerID) return;
        int healey = (int)data[0];
        PlayerDMG dmg1 = PlayerDMG.New();
        dmg1.ownerID = this._fightData.ownerID;
        dmg1.team = this._fightData.team;
        dmg1.ishead = (bool)data[4];
        dmg1.name = this._fightData.playerName;
        dmg1.dmg = this._fightData.curHp - healey;
        PlayerDMG dmg2 = PlayerDMG.New();
        dmg2.ownerID = (int)data[6];
        FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(dmg2.ownerID);
        dmg2.team = player.team;
        dmg2.name = player.playerName;
        dmg2.wponID = (int)data[5];

        CombatManager.Inst.other.hpMgr.ShowHitHp(this);
        // Slot 0 now holds the damage instead of the new health, for ShowNumEffect. It must be
        // computed before UpdateHp below, which changes curHp.
        data[0] = _fightData.curHp - healey;
        FightDMGMgr.Inst.UpdateRecord(dmg2, dmg1, healey <= 0);
        // The number effect appears only for the local player's hits above 100, e.g. 1000 to 880
        // gives 120 and shows.
        if (dmg2.ownerID == CombatTool.first.ID && dmg1.dmg > 100)
        {
            var d = CombatTool.ShowNumEffect(new RaycastHit(), this, data, false);
            BroadcastMsg.Instance.Broadcast(UIToolType.ShowNumEffect.ToString(), d);
        }
        FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, healey);
        _notify.broadcast<object>(ENotify.PlayHurtSound, null);
        // A new health of zero or below counts as a kill: death handling runs and the kill is
        // broadcast. The cast requires the current mode to be CombatModeAth.
        if (healey <= 0)
        {
            WaitForReborn(_fightData.ownerID);
            ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.BattleEndKill, dmg1, dmg2);
            EventNotify.Broadcastmsg(EventNotifyType.ExpAddUIACE, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
        }
        PlayerDMG.Release(dmg1);
        PlayerDMG.Release(dmg2);
    }
    #endregion

    /// <summary>
    /// While dead, only the death animation request is sent, every frame.
    /// </summary>
    protected override void Update()
    {
        if (_fightData.isDead)
        {
            _notify.broadcast<object>(ENotify.PlayDeadAni, null);
            return;
        }
        if (_fightData != null)
        {
            _fightData.position = transform.position;
            _fightData.rotation = transform.rotation;
        }
        if (_move != null)
            _move.Update();
        if (_fightCtrlOl != null)
            _fightCtrlOl.Update();
        UpdateRotata();
    }
    /// <summary>
    /// Sets the turning speed on this bot's own agent, not on the base move controller.
    /// </summary>
    protected override void SetAngular(float angle)
    {
        _move.Agent.angularSpeed = angle;
    }
    #region 复活
    /// <summary>
    /// Health is reset to 1000 and a fresh fight controller gives a new weapon state. The agent is
    /// disabled, and the transform is moved last.
    /// </summary>
    public void OnReborn(Vector3 pos)
    {
        FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, 1000);
        EventNotify.Broadcastmsg(EventNotifyType.ChangeActionSkin);
        OnRebornShowSkin(true);
        _animaCtrl._animator.Rebind();
        ShowSpawnedLocking(true);
        _fightCtrlOl = new BOTFightController_Online(this);
        _wponCtrl = _fightCtrlOl.WponCtrl;
        _wponCtrl.WeaponId = _fightData.wponID;
        _wponCtrl.InitWeapon();
        ((BOTAnimatorController_Online)_animaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);
        _move.Agent.enabled = false;
        _notify.broadcast(ENotify.ChangeMoveCtrlAgentAngular);
        _notify.broadcast(ENotify.ChangeBornFeedTrigger);
        transform.position = pos;
    }
    #endregion
    /// <summary>
    /// Acts only when slot 2 names this bot. Slot 3 is an equipment container id, and slots 5 and 6
    /// are parsed into positions in place. weaponsoft 9 creates a C4 drop; any other value creates
    /// a weapon drop.
    /// </summary>
    protected override void ThrowGun(object[] data)
    {
        int killerid1 = (int)data[2];
        if (killerid1 != _fightData.ownerID) return;
        int graid = (int)data[3];
        data[5] = GameStaticData.ParsePos(data[5]);
        data[6] = GameStaticData.ParsePos(data[6]);
        Equipui e = EquipTool.GetEquipuiDataByEquip(EquipTool.GetEquipcontainerDataByID(graid));
        DropManager m = ModeNotify.BroadcastmsgFun<DropManager>(ModeEvent.GetDropMgr);
        if (e.weaponsoft == 9)
        {
            m.wpon.AddDropC4(data, e.picid, e.icon,false);
        }
        else m.wpon.AddDropWpon(data, e.picid, e.icon);
    }
}
