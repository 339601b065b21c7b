/*
 * Moves a bot over the NavMesh with a state machine (Idle, Patrol, Attack) and a one-off target
 * destination. Each frame Update handles death first. If a destination is set, it pursues it and
 * drops it once the distance stops changing or the bot arrives; then it runs the current state.
 * Idle waits on a clock and then switches to Patrol. Patrol picks a waypoint through SearchPath,
 * walks to a random spot within its radius and returns to Idle on arrival. An EnemySpotted message
 * naming this bot switches it to Attack, and Avoid lets a hit bot sidestep. GuideAIUpdate is a
 * separate per-frame path that always heads for the first patrol point. Init subscribes to the
 * message, and RemoveListeners undoes that.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;
using System;

public class BOTMoveController : MoveControllerBase
{

    private BOTState _botState;
    private MoveState _moveState;
    private List<PartolPoint> _points;

    private PartolPoint _previousPoint;
    private PartolPoint _curPoint;
    private PartolPoint _nextPoint;

    /// <summary>
    /// Grows by the frame time while _startClock is set; Idle compares it with IdleTime.
    /// </summary>
    private float time = 0;
    /// <summary>
    /// The first idle pause lasts more than 1 second; later pauses are random between 0 and 5
    /// seconds.
    /// </summary>
    private float IdleTime = 1;
    private bool _startClock = false;
    private PartolPoint _lookAtPoint;

    /// <summary>
    /// The value Vector3.one * 9999, that is (9999, 9999, 9999), means no destination is set.
    /// </summary>
    private Vector3 _targetDestin;

    public NavMeshAgent agent { get { return _agent; } }

    public List<PartolPoint> Points { get { return _points; } }

    private Vector3 _prePos;

    /// <summary>
    /// Distances to the destination on the last frame and this frame; equal values mean the bot
    /// made no progress.
    /// </summary>
    private float _preDis;
    private float _curDis;

    /// <summary>
    /// Set the first time IdleByGuide switches to Patrol, after which guide idling never switches
    /// again.
    /// </summary>
    private bool isChangePatrol= false;

    public override void Init(AIBase ai)
    {
        base.Init(ai);
        _botState = BOTState.Idle;
        _agent.acceleration = 100;
        _moveState = MoveState.Stop;
        // Stays subscribed until RemoveListeners is called.
        Broadcast.BroadcastMsg.Instance.AddListener<int>(BOTMsg.EnemySpotted.ToString(), ChangeToAttack);

        // Seeded with the current position so the first Update compares movement against a real
        // position.
        _prePos = _ai.transform.position;
    }

    public void SetPartolPoint(List<PartolPoint> pointList)
    {
        _points = pointList;
    }

    public void RemoveListeners()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(BOTMsg.EnemySpotted.ToString(), ChangeToAttack);
    }

    public void ChangeToAttack(int id)
    {
        // Ignores messages for other bots, and repeat spots while already attacking.
        if (id == _ai.FightData.ownerID && _botState != BOTState.Attack)
        {
            _botState = BOTState.Attack;
            _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
            // Clears the destination; MoveStop then stops and disables the agent.
            _targetDestin = Vector3.one * 9999;
            MoveStop();
        }
    }

    public override void GotoDestination(Vector3 pos)
    {
        base.GotoDestination(pos);
    }

    /// <summary>
    /// Only stores the destination and callback; Update does the moving on the following frames.
    /// </summary>
    public void GotoDestinUpdate(Vector3 destination,Callback callBack)
    {
        _targetDestin = destination;
        _callBack = callBack;
    }

    public override void Update()
    {
        // A dead bot broadcasts DIE on every frame and returns before any movement or state logic.
        if (_ai.FightData.isDead)
        {
            _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.DIE, null);
            if (_agent.enabled)
            {
                _agent.Stop();
            }
            return;
        }
        
        if (_targetDestin != Vector3.one * 9999)
        {
            // While a guide runs, the destination is not reissued to the agent, but the distance
            // checks below still run.
            if (!GuideManager.Inst.IsGuideRuning())
            {
                GotoDestination(_targetDestin);
            }
            _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.MOVING, null);
            _curDis = Vector3.Distance(_ai.transform.position, _targetDestin);
            // Exact float equality: if two frames give the same distance, such as 4.2 and 4.2 when
            // the bot is blocked, the destination is abandoned.
            if (_preDis == _curDis)
            {
                _targetDestin = Vector3.one * 9999;
                if (_agent.enabled && !GuideManager.Inst.IsGuideRuning())
                {
                    _agent.Stop();
                }
                _moveState = MoveState.Stop;
                _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
            }
            _preDis = _curDis;
            // Arrival is within the stopping distance plus 0.1; for example, 0.5 gives 0.6. The
            // callback is cleared here without being called.
            if (_curDis <= _agent.stoppingDistance + 0.1f)
            {
                if (!GuideManager.Inst.IsGuideRuning())
                {
                    _agent.Stop();
                }
                _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
                _targetDestin = Vector3.one * 9999;
                _callBack = null;
            }

        }
        else
        {
            // With no destination, MOVING is sent only if the position changed since the last
            // frame.
            if (_prePos != _ai.transform.position)
            {
                _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.MOVING, null);
            }
        }
        _prePos = _ai.transform.position;
        if (_startClock)
        {
            time += Time.deltaTime;
        }
        // The state logic runs after the destination handling in the same frame.
        switch (_botState)
        {
            case BOTState.Idle:
                Idle();
                break;
            case BOTState.Patrol:
                SimpleMove();
                break;
            case BOTState.Attack:
                // In Attack, any destination and callback are cleared on every frame.
                _targetDestin = Vector3.one * 9999;
                _callBack = null;
                // Once the fight controller has no enemy, the clock is started and the bot goes
                // back to Idle when time passes 3.
                if (((BOTBase)_ai).FightCtrl.Enemy == null)
                {
                    _startClock = true;
                    time += Time.time;
                    if (time > 3f)
                    {
                        _botState = BOTState.Idle;
                    }
                }
                break;
            default:
                Idle();
                break;
        }
    }

    public void GuideAIUpdate()
    {
        if (_ai.FightData.isDead)
        {
            _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.DIE, null);
            if (_agent.enabled)
            {
                _agent.Stop();
            }
            return;
        }

        // Unlike Update, this path swaps any set destination for the first patrol point on every
        // frame, skips the guide check, arrives within the plain stopping distance and has no
        // Attack case; _points must not be empty.
        if (_targetDestin != Vector3.one * 9999)
        {
            _targetDestin = _points[0].transform.position;
            GotoDestination(_targetDestin);
            _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.MOVING, null);
            _curDis = Vector3.Distance(_ai.transform.position, _targetDestin);
            if (_preDis == _curDis)
            {
                _targetDestin = Vector3.one * 9999;
                if (_agent.enabled)
                {
                    _agent.Stop();
                }
                _moveState = MoveState.Stop;
                _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
            }
            _preDis = _curDis;
            if (_curDis <= _agent.stoppingDistance)
            {
                _agent.Stop();
                _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
                _targetDestin = Vector3.one * 9999;
                _callBack = null;
            }

        }
        else
        {
            if (_prePos != _ai.transform.position)
            {
                _ai.notify.broadcast<object>((ushort)ENTITY_NOTIFY.MOVING, null);
            }
        }
        _prePos = _ai.transform.position;
        if (_startClock)
        {
            time += Time.deltaTime;
        }
        switch (_botState)
        {
            case BOTState.Idle:
                IdleByGuide();
                break;
            case BOTState.Patrol:
                SimpleGuideAIMove();
                break;
            default:
                IdleByGuide();
                break;
        }
    }

    public void Avoid()
    {
        // Chance to dodge is level × 0.2; for example, level 2 gives 0.4, and level 5 or above
        // always dodges.
        float probability = ((BOTBase)_ai).Level * 0.2f;
        if (UnityEngine.Random.Range(0f, 1f) <= probability)
        {
            RaycastHit hit;

            Vector3 direction = Vector3.zero;
            // The integer Range excludes its upper bound, so this yields 0 or 1, an even split
            // between left and right.
            int percent = UnityEngine.Random.Range(0, 2);
            if (percent == 1)
            {
                direction = _ai.transform.right.normalized;
            }
            else
            {
                direction = _ai.transform.right.normalized * -1;
            }

            // Looks up to 100 units sideways, from one unit above the bot, for a surface on the
            // GuideNormal layer.
            bool isHit = Physics.Raycast(_ai.transform.position + Vector3.up, direction, out hit, 100, 1 << LayerItem.GuideNormal);
            if (isHit)
            {
                // Only horizontal distance counts; height is dropped from both points.
                float dis = Vector3.Distance(new Vector3(_ai.transform.position.x, 0, _ai.transform.position.z), new Vector3(hit.point.x, 0, hit.point.z));

                // The bot sidesteps only with more than 2 units of room, moving toward the hit
                // point itself. Setting _preDis first keeps the next Update from matching the old
                // distance and dropping the move at once.
                if (dis > 2)
                {
                    _ai.MoveCtrl.Agent.enabled = true;
                    // Zero angular speed keeps the agent from turning while it sidesteps.
                    _ai.MoveCtrl.Agent.angularSpeed = 0;
                    _preDis = dis;
                    (_ai.MoveCtrl as BOTMoveController).GotoDestinUpdate(hit.point, delegate {
                        _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
                    });
                }
                else
                {
                    // With too little room, the bot does not move; only the callback is replaced.
                    _callBack = delegate
                    {
                        _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
                    };
                }
            }
        }
    }

    private void Idle()
    {
        // Each idle frame sends stop-move and disables the agent through MoveStop while the clock
        // runs.
        _startClock = true;
        _ai.MoveCtrl.Agent.angularSpeed = 0;
        _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
        MoveStop();
        // For example, with IdleTime 1, once more than 1 second has built up the bot switches to
        // Patrol, a new pause is drawn and the clock resets.
        if (time >IdleTime)
        {
			IdleTime= UnityEngine.Random.Range(0f,5f);
            _botState = BOTState.Patrol;
            _startClock = false;
            time = 0;
        }
    }


    private void IdleByGuide()
    {
        _startClock = true;
        _ai.MoveCtrl.Agent.angularSpeed = 0;
        _ai.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
        MoveStop();

        if (isChangePatrol)
        {
            return;
        }

        // The clock starts on the first idle frame, so any time added on the next frame triggers
        // the switch.
        if (time > 0f)
        {
            isChangePatrol = true;
            _botState = BOTState.Patrol;
            _startClock = false;
            time = 0;
        }
    }


    protected override void SimpleMove()
    {
        // While a guide runs, patrol does nothing, leaving the state and agent as they are.
        if (GuideManager.Inst.IsGuideRuning())
        {
            return;
        }
        // MoveStop leaves the agent disabled, so it must be enabled again before a path is set.
        _agent.enabled = true;
        if (_moveState != MoveState.Moving)
        {
            // SearchPath returns early on an empty point list, leaving _nextPoint null, so patrol
            // needs at least one point.
            SearchPath();
            _targetDestin = Vector3.one * 9999;
            GotoDestination(FightTools.AreaRandomVec(_nextPoint.transform.position, _nextPoint.Radius));
            _moveState = MoveState.Moving;
        }
        else
        {
            // Arrival means the remaining distance is within 0.5 of the stopping distance.
            if (Mathf.Abs(_agent.remainingDistance - _agent.stoppingDistance) <= 0.5f)
            {
                _botState = BOTState.Idle;
                MoveStop();
            }
        }
    }

    protected void SimpleGuideAIMove()
    {
        _agent.enabled = true;
        if (_moveState != MoveState.Moving)
        {
            SearchPath();
            _targetDestin = Vector3.one * 9999;
            // The guide variant always targets the first point, with a radius of only 0.01.
            GotoDestination(FightTools.AreaRandomVec(_points[0].transform.position, 0.01f));
            _moveState = MoveState.Moving;
        }
        else
        {
            if (Mathf.Abs(_agent.remainingDistance - _agent.stoppingDistance) <= 0.5f)
            {
                _botState = BOTState.Idle;
                MoveStop();
            }
        }
    }

    public void MoveStop()
    {
        if (_agent != null)
        {
            if (_agent.enabled)
            {
                // The Stop call is skipped while a guide runs, but the agent is still disabled
                // below.
                if (GuideManager.Inst != null && !GuideManager.Inst.IsGuideRuning())
                {
                    _agent.Stop();
                }
            }
            // Every stop leaves the agent disabled, so each movement path enables it again before
            // moving.
            _agent.enabled = false;
        }
        _moveState = MoveState.Stop;
    }

    private void SearchPath()
    {
        // An empty list leaves all the waypoint history unchanged.
        if (_points.Count == 0)
        {
            return;
        }
        // Shifts the history before picking a new point.
        _previousPoint = _curPoint;
        _curPoint = _nextPoint;
        // Nearest waypoint within 500 that is neither the previous nor the current one; if none
        // qualifies, the bot heads back to the previous point.
        float minDis = 500;
        float dis = 0;
        List<PartolPoint> pointList = new List<PartolPoint>();
        PartolPoint nextPoint = null;
        // On the first search, previous, current and look-at all become point 0, so point 0 is
        // excluded from the first pick.
        if (_previousPoint == null)
        {
            _previousPoint = _points[0];
            _curPoint = _points[0];
            _lookAtPoint = _points[0];
        }
        for (int i=0;i<_points.Count;i++)
        {
            PartolPoint point = _points[i];
            // Renames each point to its list index, replacing the names BOTManager set.
            point.name = i.ToString();            
            pointList.Add(point);
            dis = Vector3.Distance(point.transform.position, _ai.transform.position);
            // The match uses positions, so a point that shares a position with the previous or
            // current one is also skipped.
            if (dis < minDis && point.transform.position != _previousPoint.transform.position && point.transform.position != _curPoint.transform.position)
            {
                minDis = dis;
                nextPoint = point;
            }
        }
        if (nextPoint == null)
        {
            nextPoint = _previousPoint;
        }
        _nextPoint = nextPoint;

        // Among the remaining points, the one closest to the new waypoint within 100 becomes the
        // look-at point. Rotate is called each time a closer one is found, so the last call faces
        // the nearest point.
        minDis = 100;
        for (int i = 0; i < _points.Count; i++)
        {
            PartolPoint point = _points[i];
            if (point == nextPoint || point == _previousPoint || point == _curPoint)
            {
                continue;
            }
            dis = Vector3.Distance(point.transform.position, nextPoint.transform.position);
            if (dis < minDis)
            {
                _lookAtPoint = point;
                minDis = dis;
                ((BOTBase)_ai).Rotate(_lookAtPoint.transform.position - _ai.transform.position,null);
            }
        }
    }
}  
