/*
 * Patrol movement controller built as a small state machine. Init registers state objects keyed by
 * AIMoveState. ChangeState picks the current state and runs its Init, and each Update is forwarded
 * to that state. Pursuit data (UpdateTarget, stopping distance, arrival callback) is stored here
 * for PatrolPursuingState to read. Enemy is shared with the move and dead states. Init must run
 * before Update, because _stateDic and _curState are only set there.
 */
using UnityEngine;
using System.Collections.Generic;


public class PatrolBase: MoveControllerBase
{
    public AIBase Enemy;


    protected AIBase _updateTarget;
    public AIBase UpdateTarget
    {
        get { return _updateTarget; }
    }
    protected AIMoveState _state;
    public AIMoveState State { get { return _state; } set { _state = value; } }
    protected Callback _destinationCallBack;
    public Callback DestinationCallBack { get { return _destinationCallBack; } set { _destinationCallBack = value; } }
    /// <summary>
    /// Keys are AIMoveState values cast to int. Subclasses add their own entries after base.Init,
    /// as HostagePatrol does.
    /// </summary>
    protected Dictionary<int, PatrolStateBase> _stateDic;
    protected PatrolStateBase _curState;


    public PatrolBase()
    {



    }
    public override void Init(AIBase ai)
    {
        base.Init(ai);
        _stateDic = new Dictionary<int, PatrolStateBase>();
        _stateDic.Add((int)AIMoveState.Patrol_Move, new PatrolMoveState(_ai, this));
        _stateDic.Add((int)AIMoveState.Patrol_Pursuing, new PatrolPursuingState(_ai, this));
        _stateDic.Add((int)AIMoveState.Patrol_Dead, new PatrolDeadState(_ai, this));
        ChangeState(AIMoveState.Patrol_Move);

    }
    public override void Update()
    {
        // _curState is set by the ChangeState call in Init, so Update must not run before Init.
        _curState.Update();


    }

    public override void GotoDestination(Vector3 pos)
    {

        // The destination is only set while the agent is enabled. Event 2005 is broadcast either
        // way.
        if (_agent.enabled)
        {
            _agent.SetDestination(pos);
        }
        _ai.notify.broadcast<object>((ushort)2005, null);
    }

    public void GotoDestinationUpdate(AIBase enemy, float stopDis, Callback callback)
    {
        _updateTarget = enemy;
        // The stopping distance is half a unit shorter than requested and never below zero. For
        // example, 2 becomes 1.5 and 0.3 becomes 0.
        stopDis -= 0.5f;
        stopDis = Mathf.Max(0, stopDis);
        _agent.stoppingDistance = stopDis;
        _destinationCallBack = callback;
        // PatrolPursuingState chases _updateTarget from here on and invokes the callback once it
        // gets within the stopping distance.
        ChangeState(AIMoveState.Patrol_Pursuing);

    }

    protected override void SimpleMove()
    {
        //NOTHING TO DO        
    }

    /// <summary>
    /// State is always updated. If no state object is registered for the value, _curState keeps
    /// running the previous one. Re-entering the same state runs its Init again.
    /// </summary>
    public void ChangeState(AIMoveState state)
    {

        State = state;
        if (_stateDic.ContainsKey((int)state))
        {
            _curState = _stateDic[(int)state];
            if (_curState != null)
            {
                _curState.Init();
            }
        }
    }


    public void Stop()
    {

        ChangeState(AIMoveState.Patrol_Dead);
    }

    /// <summary>
    /// This sets Enemy only. PatrolPursuingState acts on UpdateTarget, which this method does not
    /// set.
    /// </summary>
    public void LockEnemy(AIBase tmpEnemy)
    {
        Enemy = tmpEnemy;

        ChangeState(AIMoveState.Patrol_Pursuing);

    }

    /// <summary>
    /// Clears every pursuit setting and returns to roaming. PatrolPursuingState calls it when its
    /// target dies.
    /// </summary>
    public void CheckNext()
    {
        Enemy = null;
        _updateTarget = null;
        _agent.stoppingDistance = 0;
        ChangeState(AIMoveState.Patrol_Move);

    }

    /// <summary>
    /// Locks the first living hostage that is on a different team. It returns false when there is
    /// no hostage entry or no hostage qualifies.
    /// </summary>
    public bool GetMostPriority()
    {

        if (PveAIManager.Instance.TypeDic.ContainsKey((int)MonsterType.Hostage))
        {

            List<PveAIBase> list = PveAIManager.Instance.TypeDic[(int)MonsterType.Hostage];

            foreach (PveAIBase tmp in list)
            {
                if (tmp != null && !tmp.IsDie() && tmp.FightData.team != _ai.FightData.team)
                {
                    LockEnemy(tmp);
                    return true;
                }

            }

        }
        return false;

    }

    /// <summary>
    /// Locks the enemy, then passes the warning to teammates within this AI's warningDis that are
    /// still in Patrol_Move. Each warned AI calls LockEnemy first, which switches it to pursuing,
    /// so later passes skip it and the recursion ends. For example, A warns B 5 units away
    /// (warningDis 8). B then warns C, which is 6 units from B, even if C is 11 units from A.
    /// </summary>
    public virtual void WarningOtherPeople(AIBase enemy)
    {
        LockEnemy(enemy);
        List<PveAIBase> list = PveAIManager.Instance.GetTeamList(_ai.FightData.team);
        float dis = 0;
        foreach (PveAIBase hos in list)
        {
            if (hos == PveAIManager.Instance.MainRole
                || hos == _ai
                || hos.PatrolBeha.State != AIMoveState.Patrol_Move)
            {
                continue;
            }
            dis = Vector3.Distance(hos.transform.position, _ai.transform.position);
            if (dis <= ((PveAIBase)_ai).MonsterData.warningDis)
            {
                hos.PatrolBeha.WarningOtherPeople(enemy);
            }
        }
    }


}
