/*
 * On entry, switches the agent to low-quality obstacle avoidance. It adds no per-frame behaviour.
 */
using UnityEngine;

public class PatrolAttackState : PatrolStateBase
{
    public PatrolAttackState(PveAIBase ai,PatrolBase patrol):
        base(ai,patrol)
    {
      
    }
    public override void Init()
    { 
        _ai.MoveCtrl.Agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.LowQualityObstacleAvoidance;
    }

}
