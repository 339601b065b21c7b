/*
 * Uses the base targeting and fire loop for the gun-king mode, but with different damage and
 * progression. Damage ignores the bot's level; when the target is the main role, it is reduced by
 * armor. Each kill raises the killer's level and draws a random weapon from that level's weaponup
 * table. A kill also lowers the victim's level when the newly drawn weapon has weaponsoft 3. The
 * remaining steps mirror the base damage path.
 */
using Broadcast;
using Combat;
using Combat.Controller;
using Combat.Game;
using Fighting;
using System;
using UnityEngine;

public class BOTFightController_GunKing : BOTFightController
{

    public BOTFightController_GunKing(BOTBase bot) : base(bot)
    {

    }

    public override void Update()
    {
        base.Update();
    }
    protected override void CalculateDamageByLevel()
    {
        if (_enemy.FightData.curHp <= 0)
            return;
        if (_enemy.showSpawnedLocking == null || !_enemy.showSpawnedLocking.activeSelf)
        {
            // Base damage is weapon damage times 0.3, e.g. 50 gives 15. CalculateArmor may lower
            // it by ref for the main role.
            float damage = _wponCtrl.GunData.curForm.Primary.dyn.att.damage * 0.3f;
            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                FightPlayerDataManager.Inst.CalculateArmor(_enemy.FightData, ref damage, false, _enemy.FightData.wponID, false);
            }
            else
            {
                _enemy.notify.broadcast<object>(ENotify.PlayHurtSound, null);
                _enemy.MoveCtrl.Avoid();
            }

            int curHp = _enemy.FightData.curHp - (int)damage;
            int curHp2 = _enemy.FightData.curHp;
            if (_enemy.FightData == BOTManager.Instance.MainRoleData&&_enemy.FightData.god)
            {
                return;
            }
            PlayerDMG dmg1 = PlayerDMG.New();
            dmg1.ownerID = _enemy.FightData.ownerID;
            dmg1.ishead = false;
            dmg1.team = _enemy.FightData.team;
            dmg1.name = _enemy.FightData.playerName;
            dmg1.dmg = (int)damage;
            PlayerDMG dmg2 = PlayerDMG.New();
            dmg2.ownerID = _bot.FightData.ownerID;
            dmg2.team = _bot.FightData.team;
            dmg2.name = _bot.FightData.playerName;
            dmg2.wponID = _wponCtrl.GunData.curForm.form.id;

            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                object[] objs = new object[9];
                objs[0] = curHp;
                objs[1] = 0;
                objs[2] = 0;
                objs[3] = 0;
                objs[4] = false;
                objs[5] = _wponCtrl.GunData.curForm.form.id;
                objs[6] = _bot.FightData.ownerID;
                objs[7] = _enemy.FightData.ownerID;
                objs[8] = 0;
                CombatTool.first.notify.broadcast(ENotify.SkinMgrDamage, objs);
            }
            else
            {
                FightDMGMgr.Inst.UpdateRecord(dmg2, dmg1, curHp2 > 0 && curHp <= 0);
                FightPlayerDataManager.Inst.UpdateHp(_enemy.FightData.ownerID, curHp);
            }
            PlayerDMG.Release(dmg1);
            PlayerDMG.Release(dmg2);
            if (curHp2 > 0 && curHp <= 0)
            {
                BOTManager.Instance.ShowKillEnemyPoint(_bot.FightData, _enemy.FightData, _wponCtrl.WeaponId, false);
                BroadcastMsg.Instance.Broadcast(BOTMsg.BotDead.ToString(), _enemy.FightData.ownerID);
                if (_enemy.FightData != BOTManager.Instance.MainRoleData)
                    _enemy.FightData.deaths++;
                _bot.FightData.killNum++;
                // The level rises before ChangeWeapon, so the weapon table is read for the new
                // level. The weaponsoft test that follows checks the weapon just drawn, not the
                // one that made the kill.
                _bot.Level += 1;
                ChangeWeapon();
                Equipui equip = EquipTool.GetEquipuiDataByID(_wponCtrl.WeaponId);
                if (equip != null && equip.weaponsoft == 3)
                {
                    _enemy.Level -= 1;
                }
                EventNotify.Broadcastmsg(EventNotifyType.ExpAddUIACE, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }
        }

    }
    /// <summary>
    /// Picks uniformly from the randomweapon list for the current level; Random.Range with ints
    /// excludes the upper bound, so an empty list makes tmp[0] throw. The animator then switches to
    /// the new weapon's animations.
    /// </summary>
    public void ChangeWeapon()
    {

        int[] tmp = XmlsManager.Inst.weaponup.getDataById(_bot.Level).randomweapon;
        int index= UnityEngine.Random.Range(0, tmp.Length);
        _wponCtrl.WeaponId = tmp[index];
        _wponCtrl.InitWeapon();
        ((BOTAnimatorController)_bot.AnimaCtrl).ChangeWeaponAnima(_wponCtrl.WeaponId);
    }
}
