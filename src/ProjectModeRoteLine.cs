/*
 * A rotating ray. Each frame it spins the object about its Y axis at projData.v degrees per
 * second. It then tests every player from the right-team list against a cylinder of radius 1 along
 * the forward axis. Players inside get ON_PROJECT_HIT, and their hit time is saved so that
 * CheckHitInterTime can hold back repeat hits from this skill.
 */
using System.Collections.Generic;
using UnityEngine;
using Fighting;
using Logic;

/// <summary>
/// 飞道具类技能(旋转射线)
/// </summary>
public class ProjectModeRoteLine : ProjectModeBase
{

    
    public ProjectModeRoteLine(ProjectData projData, string effOnDead)
        : base(projData, effOnDead)
    {
    }

    public override void StartAct()
    {
        base.StartAct();
        if (projData.dur > 0.0f)
        {
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.StartLife(projData.dur, true);
            life.onEnd = OnLifeEnd;
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        //直角射线判断碰撞
        projCtrl.tfSelf.Rotate(0, projData.v * Time.deltaTime, 0);
        
        List<FightPlayerData> targetList = FightPlayerDataManager.Inst.GetPlayerList(FightTeam.right, true, false, false);
        for(int i = 0; i < targetList.Count; i++)
        {
            FightPlayerData fpData = targetList[i];
            // Players still inside their hit interval for this skill are skipped. The 1 is passed
            // to CheckHitInterTime as it stands.
            if(!fpData.CheckHitInterTime(1, projData.skillId))
            {
                continue;
            }
            Vector3 targetVec = fpData.GetPlayerPos();
            Vector3 dirVec = targetVec - projCtrl.tfSelf.position;
            float sqUserNum = dirVec.magnitude;
            // This is the target's distance along the forward axis; a negative value means the
            // target is behind the ray origin.
            float subLen = Vector3.Dot(dirVec, projCtrl.tfSelf.forward);
            if (subLen < 0)
            {
                continue;
            }
            Vector3 dirProVec = projCtrl.tfSelf.forward * subLen;
            if (dirProVec.magnitude > projData.rayLength)
            {
                continue;
            }
            // This is the perpendicular distance from the ray. For example, an offset of (3,0,0.5)
            // with forward (1,0,0) gives subLen 3 and radius 0.5, which is a hit if rayLength is
            // at least 3.
            float normRaius = (dirVec - dirProVec).magnitude;
            if (normRaius >= 1)
            {
                continue;
            }
            fpData.SaveHitedTime(projData.skillId, Time.time);
            ProjectHitInfo projInfo = new ProjectHitInfo(projData.skillId, fpData.ownerID, projData.caster, projData.skillIndexId);
            EventNotify.Broadcastmsg(EventID.ON_PROJECT_HIT, projInfo);
        }
    }
}
