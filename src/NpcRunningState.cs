/*
 * On entry, sends the NPC toward the current mission's target point, but only when the current
 * condition is an NpcReachPosCon.
 */
using UnityEngine;

public class NpcRunningState : PatrolStateBase
{

    public NpcRunningState(AIBase ai, PatrolBase patrol)
        : base(ai, patrol)
    {
    
    }
    public override void Init()
    {
        NpcReachPosCon cond = PveMissionManager.Instance.CurComponent.CurConBase as  NpcReachPosCon;
        if(cond!=null){
            ((PveAIBase)_ai).PatrolBeha.GotoDestination(cond.Pos);
        }

    }
}
