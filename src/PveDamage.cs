/*
 * PVE damage for the entity identified by Ownerid. A grenade or bullet hit is ignored while the
 * owner is spawn-locked. Otherwise FightPlayerDataManager works out the damage, and the first
 * element of its result is the hp amount passed to Hurt. Hurt broadcasts a BloodMsg from the main
 * role to the target when the target is on another team and alive, sends kill statistics if the
 * target is then dead, and always ends with BeHit(-1).
 */
using System;
using UnityEngine;
using Fighting;

/// <summary>
/// PVE伤害计算逻辑
/// </summary>
public class PveDamage:BaseDamage
{

    public PveDamage()
    {

    }

    protected override void Update()
    {
        base.Update();
    }

    public override void BeHit(int checkHp)
    {
        base.BeHit(checkHp);
    }

    public override void CalDamageGrenade(int damage, int weaponBaseID, int range, float distance)
    {
        //锁定玩家
        bool locking = FightPlayerDataManager.Inst.GetSpawnedLocking(Ownerid);
        if (locking)
        {
            return;
        }

        // A null result means no damage applies, so Hurt is skipped along with its BeHit call.
        object[] obj = FightPlayerDataManager.Inst.DoDamageGrenade(Ownerid, damage, range, distance, weaponBaseID);
        if (obj == null)
        {
            return;
        }
        Hurt((int)obj[0], weaponBaseID, false);
    }

    public override void CalDamageBullet(int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID,Vector3 point)
    {
        //锁定玩家
        bool locking = FightPlayerDataManager.Inst.GetSpawnedLocking(Ownerid);
        if (locking)
        {
            return;
        }

        object[] obj = FightPlayerDataManager.Inst.DoDamageBullet(Ownerid, bodyCoefficient, isHeader, baseHurt, rangeCoefficient, distance, weaponBaseID);
        if (obj == null)
        {
            return;
        }
        Hurt((int)obj[0],weaponBaseID,isHeader);
    }

    private void Hurt(int hurtHp,int weaponId,bool isHead)
    {
        PveAIBase aibase = PveAIManager.Instance.GetAIBase(Ownerid, FightTeam.None);
        //npc身上 ,Player身上都用这个方法
        FightPlayerData fightData = FightPlayerDataManager.Inst.GetPlayer(Ownerid);
        int currentHp = FightPlayerDataManager.Inst.GetHp(Ownerid);

        // Only targets outside the local team that are still alive produce a BloodMsg.
        if (PhotonTool.round.selfTeam != fightData.team && !fightData.isDead)
        {
            SkillCalculateMsg msg = new SkillCalculateMsg(PveAIManager.Instance.MainRole.FightData.ownerID, Ownerid, hurtHp, -1, true);
            Broadcast.BroadcastMsg.Instance.Broadcast<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), msg);
            // isDead is read again after the broadcast, so CalculateData is reached only when the
            // target became dead while the BloodMsg was handled.
            if (fightData.isDead)
            {
                CalculateData(isHead);
            }
        }
        
        BeHit(-1);
    }

    private void CalculateData(bool isHead)
    {
        // mapId falls back to 0 when CurMapId does not parse as an integer.
        int mapId = 0;
        if(!Int32.TryParse(CreateAndFastJoinManager.CurMapId, out mapId))
        {
            mapId = 0;
        }

        // The kill task is built from the game mode, the local weapon's base id, three zeros and
        // the map id, and it is not kept. A head shot also broadcasts HeadShot and uses the
        // head-shot task type.
        if (!isHead)
        {
            NetSendTaskKillCharInMode sendTask = new NetSendTaskKillCharInMode(PhotonTool.lastRoomData.gameMode, NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.curWponBaseID, 0,0,0, mapId);
        }
        else
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(SkillMsg.HeadShot.ToString());

            NetSendTaskKillHeaderCharInMode sendTask = new NetSendTaskKillHeaderCharInMode(PhotonTool.lastRoomData.gameMode, NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.curWponBaseID, 0, 0, 0, mapId);
        }
    }
}
