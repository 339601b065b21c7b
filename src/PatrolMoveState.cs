/*
 * Roaming state. It picks a random point around the spawn position every 5 to 19 seconds. Every
 * 0.6 seconds it looks for the nearest visible non-hostage on the other team and locks it, which
 * moves the controller into pursuit. It stops the agent and broadcasts 2006 when a path is
 * finished, partial or invalid.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatrolMoveState : PatrolStateBase
{
    RaycastHit _hit;
    float _checkFindTime;

    float _patrolTime;

    /// <summary>
    /// This starts at 0, so the first Update picks a destination at once.
    /// </summary>
    float _patrolInterval;

    /// <summary>
    /// This is set to the layer that PveAIBase.InitSkin gives the opposing team's joints. It is 18
    /// when this AI is on TeamA and 17 otherwise.
    /// </summary>
    int _patrolLayer;

    Pvemonster monsterData;

    /// <summary>
    /// The constructor replaces this with monsterData.sight. It is then used as the ray length in
    /// CheckEnemy.
    /// </summary>
    float _checkDis = 100;


    public PatrolMoveState(AIBase ai,PatrolBase patrol):
        base(ai,patrol)
    {
        monsterData =  ((PveAIBase)ai).MonsterData;
        _checkDis = monsterData.sight;
    }
    public override void Init()
    {
        _ai.MoveCtrl.Agent.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.NoObstacleAvoidance;
    }
    public override void Update()
    {
        base.Update();
        _checkFindTime += Time.deltaTime;
        _patrolTime += Time.deltaTime;
        if (_patrolTime >= _patrolInterval)
        {
            // The integer overload of Random.Range excludes its maximum, so the next interval is a
            // whole number from 5 to 19 seconds.
            _patrolInterval = UnityEngine.Random.Range(5, 20);
            _patrolTime = 0;
            _patrol.GotoDestination(FightTools.AreaRandomVec(_ai.BornPos, monsterData.patrolRadius));
        }

        if (_checkFindTime >= 0.6f)
        {

            _checkFindTime = 0;

            FindEnemy();

        }


        // && binds tighter than ||. The agent stops when a complete path has no distance left, or
        // whenever the path is partial or invalid. While that holds, Stop and the 2006 broadcast
        // repeat every frame.
        if (_ai.MoveCtrl.Agent.pathStatus ==  UnityEngine.NavMeshPathStatus.PathComplete && _ai.MoveCtrl.Agent.remainingDistance<=0 ||
            _ai.MoveCtrl.Agent.pathStatus == NavMeshPathStatus.PathPartial ||
            _ai.MoveCtrl.Agent.pathStatus == NavMeshPathStatus.PathInvalid)
        {
            _ai.MoveCtrl.Agent.Stop();
            _ai.notify.broadcast((ushort)2006);

        }



    }

    private void FindEnemy()
    {
        if (!_ai.IsDie())
        {
            if (_ai.FightData.team == FightTeam.TeamA)
            {
                _patrolLayer = 18;
                CheckEnemy(PveAIManager.Instance.TeamDic[TeamName.B]);
            }
            else
            {
                _patrolLayer = 17;
                CheckEnemy(PveAIManager.Instance.TeamDic[TeamName.A]);
            }
        }
    }
    /// <summary>
    /// Clears Enemy and then picks the nearest living, non-hostage AI other than itself, closer
    /// than both 100 and sight. For example, with sight 30 and candidates at 25 and 12, the one at
    /// 12 wins. An empty list changes nothing beyond clearing Enemy.
    /// </summary>
    private void CheckEnemy(List<PveAIBase> teamList)
    {
        _patrol.Enemy = null;

        float finalDis = 100;
        float dis = 0;
        PveAIBase target = null;
        if (teamList.Count > 0)
        {
            foreach (PveAIBase ai in teamList)
            {
                if (ai != null && !ai.IsDie() && ai != _ai)
                {
                    if (ai.MonsterData!=null && ai.MonsterData.mstype == (int)MonsterType.Hostage)
                    {
                        continue;
                    }
                    dis = Vector3.Distance(ai.transform.position, _ai.transform.position);
                    if (dis < finalDis && dis < monsterData.sight)
                    {
                        finalDis = dis;
                        target = ai;
                    }
                }
            }
            if (target != null)
            {
                // When the target is more than 3 units higher or lower, a ray cast from 1 unit
                // above this AI must first hit an opposing AI on the enemy layer. If the ray hits
                // any such AI, the chosen target is locked.
                if (Mathf.Abs(target.transform.position.y - _ai.transform.position.y) > 3)
                {
                    Vector3 dir = (target.transform.position - _ai.transform.position).normalized;
                    if (Physics.Raycast(_ai.transform.position + Vector3.up, dir, out _hit, _checkDis,
                       1 << _patrolLayer))
                    {

                        PveAIBase tmpAi = _hit.transform.root.GetComponent<PveAIBase>();
                        if (tmpAi != null && tmpAi.FightData.team != _ai.FightData.team)
                        {

                            _patrol.LockEnemy(target);

                        }

                    }
                }
                else
                {
                    _patrol.LockEnemy(target);
                }
            }
            else
            {
                // With no candidate, the controller re-enters Patrol_Move. This reruns its Init
                // but keeps this object's timers.
                _patrol.ChangeState(AIMoveState.Patrol_Move);
            }
        }


    }

}
