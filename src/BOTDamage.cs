/*
 * Applies hits on bots on the local client instead of sending an RPC. It overrides the grenade and
 * bullet paths of BaseDamage and identifies the target by Ownerid rather than by the photon view.
 * Each path first skips targets that FightPlayerDataManager reports as spawn-locked, then has it
 * compute the damage. Hurt then writes the new hp, records the damage, and handles the kill or the
 * dodge.
 */
using UnityEngine;

public class BOTDamage : BaseDamage
{
   
    protected override void Update()
    { 
        base.Update();
    }

    public override void BeHit(int checkHp)
    { 
        base.BeHit(checkHp);
    }

    /// <summary>
    /// Same guard and damage call as the base version, but the computed amount from result[0] is
    /// applied locally through Hurt. A grenade hit never counts as a headshot.
    /// </summary>
    public override void CalDamageGrenade(int damage, int weaponBaseID, int range, float distance)
    {
        bool isLocking = Fighting.FightPlayerDataManager.Inst.GetSpawnedLocking(Ownerid);
        if (isLocking)
        {
            return;
        }


        object[] result = Fighting.FightPlayerDataManager.Inst.DoDamageGrenade(Ownerid, damage, range, distance, weaponBaseID);
        if (result == null)
        {
            return;
        }

        this.Hurt((int)result[0], weaponBaseID, false);
    }

    /// <summary>
    /// Unlike the base version, BeHit is not called here directly; Hurt calls it once the
    /// spawn-lock marker is found inactive.
    /// </summary>
    public override void CalDamageBullet(int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID, Vector3 point)
    {
        bool isLocking = Fighting.FightPlayerDataManager.Inst.GetSpawnedLocking(Ownerid);
        if (isLocking)
        {
            return;
        }
        object[] result = Fighting.FightPlayerDataManager.Inst.DoDamageBullet(Ownerid, bodyCoefficient, isHeader, baseHurt, rangeCoefficient, distance, weaponBaseID);

        if (result == null)
        {
            return;
        }
        Hurt((int)result[0], weaponBaseID, isHeader);

    }

    /// <summary>
    /// 击中扣血
    /// </summary>
    /// <param name="hurtHp"></param>
    private void Hurt(int hurtHp, int weaponId, bool isHead)
    {
        // The bot's showSpawnedLocking object is checked as a second lock, so a bot with that
        // marker active takes no damage and shows no hit.
        BOTBase bot = BOTManager.Instance.GetBotBaseByID(Ownerid);

        if (!bot.showSpawnedLocking.activeSelf)
        {
            Fighting.FightPlayerData enemy = Fighting.FightPlayerDataManager.Inst.GetPlayer(Ownerid);

            int hp = Fighting.FightPlayerDataManager.Inst.GetHp(Ownerid);

            //本队玩家攻击不需要扣血
            if (PhotonTool.round.selfTeam != enemy.team)
            {
                {
                    // Both PlayerDMG records come from PlayerDMG.New and go back through Release
                    // right after UpdateRecord, so they must not be kept past that call.
                    PlayerDMG enemyDmg = PlayerDMG.New();
                    enemyDmg.ownerID = enemy.ownerID;
                    enemyDmg.team = enemy.team;
                    enemyDmg.ishead = isHead;
                    enemyDmg.name = enemy.playerName;
                    enemyDmg.dmg = hurtHp;
                    PlayerDMG localPlayerDmg = PlayerDMG.New();
                    localPlayerDmg.ownerID = BOTManager.Instance.MainRoleData.ownerID;
                    localPlayerDmg.team = BOTManager.Instance.MainRoleData.team;
                    localPlayerDmg.name = BOTManager.Instance.MainRoleData.playerName;
                    localPlayerDmg.wponID = weaponId;
                    // The last argument is the kill flag, the same test as the branch below: with
                    // hp 30 and hurtHp 50 it is true, and with hp 0 it stays false, so an already
                    // dead bot is not killed twice.
                    FightDMGMgr.Inst.UpdateRecord(localPlayerDmg, enemyDmg, hp > 0 && !(hp - hurtHp > 0));
                    PlayerDMG.Release(enemyDmg);
                    PlayerDMG.Release(localPlayerDmg);
                    // The stored hp may go below zero, as in 30 - 50 = -20; it is not clamped
                    // here.
                    Fighting.FightPlayerDataManager.Inst.UpdateHp(Ownerid, hp - hurtHp);
                    bot.notify.broadcast<object>((ushort)BOTMsg.BotHp, null);

                    // A kill shows the kill point, broadcasts BotDead with the bot's owner id,
                    // reports the task kill, raises the local kill count and the bot's deaths, and
                    // refreshes the rank display.
                    if (hp > 0 && (hp - hurtHp <= 0))
                    {
                        BOTManager.Instance.ShowKillEnemyPoint(BOTManager.Instance.MainRoleData, enemy, weaponId, isHead);
                        Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), enemy.ownerID); 

                        this.CalculateData(isHead);
                        BOTManager.Instance.MainRoleData.killNum++;
                        enemy.deaths += 1;

                        EventNotify.Broadcastmsg<int>((ushort)RankMsg.SetMain, NewRoom.RoomManager.Inst.GetPlayerACERank());
                    }
                    else if (hp - hurtHp > 0)
                    {
                        ((BOTMoveController)bot.MoveCtrl).Avoid();
                    }
                }

            }
            this.BeHit(-1);
        }


    }

    /// <summary>
    /// Sends a kill report for the current mode and the weapon the local player holds, as either a
    /// headshot kill or a plain kill. mapId falls back to 0 when CurMapId is not an integer.
    /// </summary>
    private void CalculateData(bool isHead)
    {
        int mapId = 0;
        if (!int.TryParse(CreateAndFastJoinManager.CurMapId, out mapId))
        {
            mapId = 0;
        }

        if (!isHead)
        {
            new NetSendTaskKillCharInMode(PhotonTool.lastRoomData.gameMode, NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.curWponBaseID, 0, 0, 0, mapId);
        }
        else
        {
            new NetSendTaskKillHeaderCharInMode(PhotonTool.lastRoomData.gameMode, NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.curWponBaseID, 0, 0, 0, mapId);
        }
    }
}
