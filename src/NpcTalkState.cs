/*
 * On entry, turns off the agent's obstacle avoidance. It has no per-frame behaviour.
 */
using UnityEngine;

public class NpcTalkState : PatrolStateBase
{
    public NpcTalkState(AIBase ai, PatrolBase patrol)
        :base(ai,patrol)
    {
    }
    public override void Init()
    {
        _ai.MoveCtrl.Agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
    }
}
