/*
 * A projectile that stays where it is until a physics trigger touches a player for whom IsSelf()
 * holds; it then broadcasts ON_PROJECT_HIT with that player's ownerID and removes itself at once
 * through its EffLifeTimer.
 */
using UnityEngine;
using Fighting;
using Combat;
using Combat.Data;
using Combat.Controller;
using Logic;

/// <summary>
/// 飞道具类技能
/// </summary>
public class ProjectModeIdleItem : ProjectModeBase
{
    public ProjectModeIdleItem(ProjectData projData, string effOnDead)
        : base(projData, effOnDead)
    {
    }

    public override void StartAct()
    {
        base.StartAct();
        // Only the end callback is hooked here; StartLife is not called, so when OnLifeEnd runs
        // depends on the timer's existing settings.
        EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
        life.onEnd = OnLifeEnd;
    }

    public override void OnUpdate()
    {

    }

    public override void OnTriggerWithPhy(Collider other)
    {
        // Colliders with no BasicController are ignored.
        BasicController bctrl = BasicController.Get(other.transform);
        if (bctrl == null)
        {
            return;
        }
        FightPlayerData playerData = CombatTool.playerCache.GetPlayer(bctrl.ID);
        if (playerData.IsSelf())//碰到的是自己人
        {
            ProjectHitInfo projInfo = new ProjectHitInfo(projData.skillId, playerData.ownerID, projData.caster, projData.skillIndexId); //取ownerID
            EventNotify.Broadcastmsg(EventID.ON_PROJECT_HIT, projInfo);
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.KillAtOnce(); //碰到自己人消失
        }
    }
}
