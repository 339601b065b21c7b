/*
 * Bot damage receiver that turns a bullet hit into a hurt value and sends it, with the owner id,
 * through the room controller's RPC.
 */
using UnityEngine;

public class MpeBOTDamage : BaseDamage
{
    /// <summary>
    /// Overrides without calling base, so the base per-frame logic does not run for bots.
    /// </summary>
    protected override void Update()
    {
        
    }

    /// <remarks>
    /// 血量检查，与服务器配合处理
    /// bot模型编程实现
    /// </remarks>
    public override void BeHit(int checkHp)
    {
        base.BeHit(checkHp);
    }

    public override void CalDamageBullet(int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID, Vector3 point)
    {
        int hurt = Fighting.FightPlayerDataManager.Inst.CalBulletHurt(baseHurt, distance, bodyCoefficient, rangeCoefficient);
        object[] args = new object[] { Ownerid, hurt };

        BeHit(-1);
        NewRoom.RoomManager.Inst.ctrl.rpc.RPC_DamageNPC(args);
    }
}
