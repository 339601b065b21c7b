/*
 * Runs a bot for the person-kill mode, where every bot is put on team None and can be shot by the
 * main role. Unlike the online bot, hits and grenades are resolved on the spot: health, damage
 * records, kill count, score and UI events are updated locally. A kill broadcasts BotDead, and
 * OnReborn later rebuilds the move and fight controllers and puts the bot at a random spawn
 * position. The first kill of the match doubles the score and clears the manager's FirstKill flag.
 */
using Broadcast;
using Combat;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using static Combat.Data.CombatForm;
using Fighting;
using System.Collections.Generic;
using UnityEngine;

public class BOTBase_PersonKill : BOTBase
{
    public BOTBase_PersonKill()
    {
    }

    /// <summary>
    /// Runs after the base setup, so the team and layer set here override the base values.
    /// </summary>
    public override void Init(int id, string team, int level, List<PartolPoint> list)
    {
        base.Init(id, team, level, list);
       
        _fightCtrl = new BOTFightController_PersonKill(this);
        _wponCtrl = _fightCtrl.WponCtrl;
        _wponCtrl.Init();

        gameObject.layer = 10;
        _fightData.team = FightTeam.None;
        // The added CharacterController has its center raised one unit.
        gameObject.AddComponent<CharacterController>().center = Vector3.up;

        Combat.SkinMgr.Model.CombatSkinPersonThird.JointInfo jInfo = CombatTool.GetJointInfo(transform);
        (_thirdSkin.GetPerson(_lastSkin.person.modet) as Combat.SkinMgr.Model.CombatSkinPersonThird).SetJointTagAndLayer(ID, 19, "TeamNone");
    }

    //敌人AI死亡重生
    public override void OnReborn()
    {
        // Rebirth: health goes back to 1000, running coroutines are cleared and the skin is shown
        // again.
        EventNotify.Broadcastmsg(EventNotifyType.ChangeActionSkin);
        FightPlayerDataManager.Inst.UpdateHp(_fightData.ownerID, 1000);

        ClearCoroutines();
        OnRebornShowSkin(true);
        BOTManager.Instance.BuildSpawnPoint();

        // The old move controller's listeners are removed before it is replaced, so the old one no
        // longer reacts to events. The patrol points stored by Init are given to the new
        // controller.
        GetComponent<NavMeshAgent>().enabled = false;
        _moveCtrl.RemoveListeners();
        _moveCtrl = new BOTMoveController();
        _moveCtrl.Init(this);
        _moveCtrl.SetPartolPoint(_partolPoints);
        _fightCtrl = new BOTFightController_PersonKill(this);
        _wponCtrl = _fightCtrl.WponCtrl;
        _wponCtrl.Init();

        _animaCtrl._animator.Rebind();
        ShowSpawnedLocking(true);
        // The random spawn position is assigned last, after every controller has been rebuilt.
        RefreshTeamDead();
        ((PersonKillManager)BOTManager.Instance).RandomBornPos(transform);
    }
    //玩家击杀敌人
    protected override void DoDamageByPlayer(RaycastHit hit, CombatFormUnit unit)
    {
        // Hits on other roots are ignored; bot is the controller found for this root.
        if (hit.transform.root != transform) return;
        var ctrl = BasicController.Get(hit.transform.root);
        BOTBase bot = ctrl as BOTBase;
        var jInfo = CombatTool.GetJointInfo(hit.transform);
        var data = CombatTool.Rpc_DoDamage(ctrl, unit, jInfo, (CombatTool.first.self.position - hit.transform.position).magnitude, false);
        if (data == null)
            return;
        // While the spawn lock is shown, the damage is computed but nothing is applied.
        if (!bot.showSpawnedLocking.activeSelf)
        {
            var d = CombatTool.ShowNumEffect(hit, ctrl, data, false);
            BroadcastMsg.Instance.Broadcast(UIToolType.ShowNumEffect.ToString(), d);
            int curHp = bot.FightData.curHp;
            // Here slot 0 is read as the damage amount. With curHp 300 and curDmg 350, the kill
            // test holds and UpdateHp receives -50.
            int curDmg = (int)data[0];
            PlayerDMG dmg1 = PlayerDMG.New();
            dmg1.ownerID = bot.FightData.ownerID;
            dmg1.team = bot.FightData.team;
            dmg1.ishead = jInfo.head;
            dmg1.name = bot.FightData.playerName;
            dmg1.dmg = curDmg;
            PlayerDMG dmg2 = PlayerDMG.New();
            dmg2.ownerID = BOTManager.Instance.MainRoleData.ownerID;
            dmg2.team = BOTManager.Instance.MainRoleData.team;
            dmg2.name = BOTManager.Instance.MainRoleData.playerName;
            dmg2.wponID = unit.formID;
            // The kill flag holds only on the hit that takes health from above zero to zero or
            // below, so hits on a bot already at zero never count a second kill.
            FightDMGMgr.Inst.UpdateRecord(dmg2, dmg1, curHp > 0 && curHp - curDmg <= 0);
            CombatManager.Inst.other.hpMgr.ShowHitHp(this);
            PlayerDMG.Release(dmg1);
            PlayerDMG.Release(dmg2);
            FightPlayerDataManager.Inst.UpdateHp(bot.FightData.ownerID, curHp - curDmg);
            bot.notify.broadcast<object>(ENotify.PlayHurtSound, null);
            if (curHp > 0 && curHp - curDmg <= 0)
            {
                BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, bot.FightData, unit.wponID, jInfo.head);
                BroadcastMsg.Instance.Broadcast(BOTMsg.BotDead.ToString(), bot.FightData.ownerID);
                new NetSendSingleMissionData(Combat.Game.CombatModeBOT.CurMap.id, BOTManager.Instance.MainRoleData.wponID);

                BOTManager.Instance.MainRoleData.killNum++;
                // Score is 2, plus 1 for a head shot, doubled on the first kill: a first-kill head
                // shot gives 6 and a body shot gives 2.
                int socre = 2;
                if (jInfo.head)
                {
                    socre++;
                }
                if ((BOTManager.Instance as PersonKillManager).FirstKill)
                {
                    socre *= 2;
                }
                BOTManager.Instance.MainRoleData.score += socre;
                EventNotify.Broadcastmsg(EventNotifyType.ShowOnKill, BOTManager.Instance.MainRoleData.score);
                object[] objs = new object[3];
                objs[0] = socre;
                objs[1] = jInfo.head;
                // The flyer still receives FirstKill as true; the flag is cleared only after
                // ShowFly is sent.
                objs[2] = (BOTManager.Instance as PersonKillManager).FirstKill;
                EventNotify.Broadcastmsg(EventNotifyType.ShowFly, objs);
                (BOTManager.Instance as PersonKillManager).FirstKill = false;

                bot.FightData.deaths++;
                EventNotify.Broadcastmsg(EventNotifyType.ExpAddUIACE, ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }
            else if (curHp - curDmg > 0)
            {
                // A bot that survives the hit tries to avoid.
                bot.MoveCtrl.Avoid();
            }
        }
    }
    /// <summary>
    /// Slot 0 arrives as damage and is replaced with the remaining health, e.g. 500 minus 200 gives
    /// 300, before ParseKillAndHurterByDodamage fills dmg2 as attacker and dmg1 as victim and
    /// returns whether this was a kill.
    /// </summary>
    protected override void GrenderDamage(object[] data)
    {
        PlayerDMG dmg1 = PlayerDMG.New();
        PlayerDMG dmg2 = PlayerDMG.New();
        if (showSpawnedLocking.activeSelf) return;

        int curHp = _fightData.curHp - (int)data[0];
        data[0] = curHp;

        bool isKill = CombatTool.ParseKillAndHurterByDodamage(ref data, _fightData.ownerID, ref dmg2, ref dmg1);
        CombatManager.Inst.other.hpMgr.ShowHitHp(this);
        // On survival the bot avoids; the hurt sound plays only when CanHitEffect returns an
        // object and the bot is not on the main role's team.
        if (curHp > 0)
        {     
            FightController hurter = BasicController.Get(CombatTool.first.ID) as FightController;
            FightController self = BasicController.Get(_fightData.ownerID) as FightController;
            MonoBehaviour hited = _notify.broadcastFun<MonoBehaviour>(ENotify.CanHitEffect);
            _moveCtrl.Avoid();
                if (hited != null && _fightData.team != BOTManager.Instance.MainRoleData.team)
                    _notify.broadcast<object>(ENotify.PlayHurtSound, null);
            
        }
        else if (isKill)
        {
                BroadcastMsg.Instance.Broadcast(BOTMsg.BotDead.ToString(), _fightData.ownerID);
                // A first kill adds 6 to the score while the flyer shows 4; otherwise both are 2.
                if (_fightData.team == FightTeam.None || !_fightData.team.Equals(BOTManager.Instance.MainRoleData.team)) {
                    BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, _fightData, (int)data[5], false);
                    BOTManager.Instance.MainRoleData.killNum++;
                    int socre = 2;
                    if ((BOTManager.Instance as PersonKillManager).FirstKill)
                    {
                        socre = 4;
                        BOTManager.Instance.MainRoleData.score += socre + 2;
                    }
                    else
                    {
                        BOTManager.Instance.MainRoleData.score += socre;
                    }
                    EventNotify.Broadcastmsg(EventNotifyType.ShowOnKill, BOTManager.Instance.MainRoleData.score);
                    object[] objs = new object[3];
                    objs[0] = socre;
                    objs[1] = dmg1.ishead;
                    objs[2] = (BOTManager.Instance as PersonKillManager).FirstKill;

                    EventNotify.Broadcastmsg(EventNotifyType.ShowFly, objs);
                    (BOTManager.Instance as PersonKillManager).FirstKill = false;

                    _fightData.deaths++;
                    EventNotify.Broadcastmsg(EventNotifyType.ExpAddUIACE, ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
                }
        }
        PlayerDMG.Release(dmg1);
        PlayerDMG.Release(dmg2);
    }
}
