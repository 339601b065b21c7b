/*
 * Chase state. Each frame it re-paths toward UpdateTarget. It returns to roaming if the target
 * dies, and when within the agent's stopping distance it stops, fires the arrival callback once
 * and switches to Patrol_Attack.
 */
using UnityEngine;

public class PatrolPursuingState : PatrolStateBase
{
    public PatrolPursuingState(AIBase ai, PatrolBase patrol) :
        base(ai, patrol)
    {


    }
    public override void Init()
    {
        
        _ai.MoveCtrl.Agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.LowQualityObstacleAvoidance;
    }
    public override void Update()
    {
        base.Update();

        // With no UpdateTarget, as after LockEnemy alone, this state does nothing per frame.
        if (_patrol.UpdateTarget != null)
        {
            if (_patrol.UpdateTarget.IsDie())
            {

                _patrol.CheckNext();

                return;

            }
            float _dis = Vector3.Distance(_ai.GetCurPosition, _patrol.UpdateTarget.GetCurPosition);
            // The stopping distance comes from GotoDestinationUpdate. For example, a requested 2
            // becomes 1.5, so arrival triggers within 1.5 units.
            if (_dis <= _ai.MoveCtrl.Agent.stoppingDistance )
            {
                _ai.MoveCtrl.Agent.Stop();
                if (_patrol.DestinationCallBack != null)
                {
                    _patrol.DestinationCallBack();
                }
                _patrol.ChangeState(AIMoveState.Patrol_Attack);
                // The callback is cleared after use so it cannot fire again for the same arrival.
                _patrol.DestinationCallBack = null;
                return;

            }

            _patrol.GotoDestination(_patrol.UpdateTarget.GetCurPosition);

        }
    }
}
