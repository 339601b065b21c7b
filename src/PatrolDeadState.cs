/*
 * On entry, stops the agent, turns off obstacle avoidance and clears the shared Enemy. Stop and
 * PveAIBase.Die both lead here.
 */
using UnityEngine;

public class PatrolDeadState : PatrolStateBase
{

    public PatrolDeadState(AIBase ai, PatrolBase patrol):
        base(ai, patrol)
    {

    }
    public override void Init()
    {
        _ai.MoveCtrl.Agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
        _ai.MoveCtrl.Agent.Stop();
        _patrol.Enemy = null;
    }
}
