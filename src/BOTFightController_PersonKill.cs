/*
 * Runs free-for-all combat for a bot: every other living bot in the manager's list, including the
 * main role's, counts as an enemy. FindEnemy scans only while this bot lives, picks the nearest
 * candidate under 100 units, and confirms it with a raycast before making it the enemy. It then
 * turns toward the enemy, sets the start-fire flag once the turn finishes, and broadcasts
 * EnemySpotted with this bot's own id. CalculateDamageByLevel applies a share of the weapon damage
 * to that enemy, routes the new hp to the main-role or bot path, and on a killing hit updates
 * kills, deaths, score and the team tallies.
 */
using UnityEngine;
using Fighting;
using System.Collections.Generic;

public class BOTFightController_PersonKill : BOTFightController
{

    public BOTFightController_PersonKill(BOTBase bot):base(bot)
    {
       
    }

    public override void Update()
    {
        base.Update();
    }

    override protected void FindEnemy()
    {
        if(_bot.FightData.isDead == false)
        {
            CheckEnemy(BOTManager.Instance.BotList);
        }
    }

    protected override void CheckEnemy(List<BOTBase> teamList)
    {
        // The enemy is cleared on every scan, so a scan that finds no one leaves this bot with no
        // target.
        _enemy = null;
        // Only bots strictly closer than 100 units can be chosen.
        float minDis = 100;
        float enemyDis = 0;
        BOTBase closestEnemy = null;
        if (teamList.Count > 0)
        {
            foreach (BOTBase bot in teamList)
            {
                if (bot != null && bot != _bot && !bot.FightData.isDead)
                {
                    enemyDis = Vector3.Distance(bot.transform.position, _bot.transform.position);
                    if (enemyDis < minDis)
                    {
                        minDis = enemyDis;
                        closestEnemy = bot;
                    }
                }
            }
            if (closestEnemy != null)
            {
                Vector3 aimDir = (closestEnemy.transform.position - _bot.transform.position).normalized;
                // The ray starts one unit above the bot's position and reaches 100 units on the
                // GuideNormal layer and layer 10; the first collider hit on those layers decides
                // the result, so a hit on anything without a BOTBase sets no enemy.
                if (Physics.Raycast(_bot.transform.position + Vector3.up, aimDir, out _hit, 100, 1 << LayerItem.GuideNormal | 1 << 10))
                {
                    // The BOTBase is looked up on the hit transform's root, so a hit on any child
                    // collider of a bot counts.
                    BOTBase enemy = _hit.transform.root.GetComponent<BOTBase>();
                    if (enemy != null && enemy != _bot)
                    {
                        _enemy = enemy;

                        _bot.Rotate(_enemy.transform.position - _bot.transform.position, delegate
                        {
                            _startFire = true;
                        });
                        // The message carries this bot's own id; BOTMoveController.ChangeToAttack
                        // compares it with its own bot's id, so only this bot's move controller
                        // switches to Attack.
                        Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.EnemySpotted.ToString(), _bot.FightData.ownerID);
                    }
                }
            }

        }
    }




    protected override void CalculateDamageByLevel()
    {
        // An enemy already at zero or less hp takes no further damage.
        if (_enemy.FightData.curHp <= 0)
        {
            return;
        }
        // No damage is applied while the enemy's spawn-lock object exists and is active.
        if (_enemy.showSpawnedLocking == null || !_enemy.showSpawnedLocking.activeSelf)
        {
            // Damage is 30% of the primary weapon's attack damage; for example, 50 gives 15.
            float dmg = _wponCtrl.GunData.curForm.Primary.dyn.att.damage*0.3f;
            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                // For the main role, armor may lower dmg through the ref argument; other bots
                // instead play the avoid animation and may sidestep.
                FightPlayerDataManager.Inst.CalculateArmor(_enemy.FightData, ref dmg, false, _enemy.FightData.wponID, false);
            }
            else
            {
                _enemy.notify.broadcast<object>((ushort)ENTITY_NOTIFY.AVOID_ANIM, null);
                ((BOTMoveController)_enemy.MoveCtrl).Avoid();
            }
            // The new hp uses the damage after armor, truncated by the int cast; for example, 15.9
            // takes 15.
            int hp = _enemy.FightData.curHp - (int)dmg;
            int hpBeforeDMG = _enemy.FightData.curHp;
            // A main role in god mode returns here, before any record, hp change or kill.
            if (_enemy.FightData == BOTManager.Instance.MainRoleData && _enemy.FightData.god)
            {
                return;
            }
            // PlayerDMG objects come from New and are handed back with Release after both
            // branches, so they must not be kept past this method.
            PlayerDMG playerdmg = PlayerDMG.New();
            playerdmg.ownerID = _enemy.FightData.ownerID;
            playerdmg.ishead = false;
            playerdmg.team = _enemy.FightData.team;
            playerdmg.name = _enemy.FightData.playerName;
            playerdmg.dmg = (int)dmg;
           

            PlayerDMG info = PlayerDMG.New();
            info.ownerID = _bot.FightData.ownerID;
            info.team = _bot.FightData.team;
            info.name = _bot.FightData.playerName;
            info.wponID = _wponCtrl.GunData.curForm.form.id;

            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                // The array passed with BE_PLAYER carries the new hp first, then the weapon form
                // id, this bot's id and the victim's id among its fixed slots.
                object[] array=new object[]{hp, 0, 0, 0, false, _wponCtrl.GunData.curForm.form.id, _bot.FightData.ownerID, _enemy.FightData.ownerID, 0};
                Combat.CombatTool.first.notify.broadcast<object[]>((ushort)BULLET_NOTIFY.BE_PLAYER, array);
            }
            else
            {
                // The flag is true only for the hit that takes hp from above zero to zero or
                // below.
                FightDMGMgr.Inst.UpdateRecord(info, playerdmg, (hpBeforeDMG > 0 && !(hp > 0)));
                FightPlayerDataManager.Inst.UpdateHp(_enemy.FightData.ownerID, hp);
            }
            PlayerDMG.Release(playerdmg);
            PlayerDMG.Release(info);
            // Kill handling runs once, on the crossing hit; for example, hp 10 and damage 15 give
            // -5, so the kill counts.
            if (hpBeforeDMG > 0 && hp <= 0)
            {
                BOTManager.Instance.ShowKillEnemyPoint(_bot.FightData, _enemy.FightData, _wponCtrl.WeaponId, false);
                Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), _enemy.FightData.ownerID);
                // The main role's death count is not raised here.
                if (_enemy.FightData != BOTManager.Instance.MainRoleData)
                {
                    _enemy.FightData.deaths++;
                }
                _bot.FightData.killNum++;
				// The first kill of the match is worth 4 points and later kills are worth 2; the
				// flag is cleared after any kill. The casts need BOTManager.Instance to be a
				// PersonKillManager, or they throw.
				if(((PersonKillManager)BOTManager.Instance).FirstKill)
				{
					_bot.FightData.score += 4;
				}else{
					_bot.FightData.score += 2;
				}
				((PersonKillManager)BOTManager.Instance).FirstKill = false;
                // Broadcasts the ACE rank read from the current combat mode, which must be a
                // CombatModeAth for the cast to succeed.
                EventNotify.Broadcastmsg<int>((ushort)EVENT_NOTIFY.KILLERID_KILLEDID_WEAPONID,((Combat.Game. CombatModeAth)Combat.CombatManager.Inst.mode).GetPlayerACERank());
            }
        }
    }
}
