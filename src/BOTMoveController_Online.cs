// The project's mover of a server-driven bot or raid monster: goes where the server says, on its NavMeshAgent.
using UnityEngine;

/// <summary>
/// GotoDestination / GotoDestinationSimple set the agent's destination; Update stops the agent on arrival
/// (within its stopping distance) and calls the arrival callback once.
/// </summary>
public class BOTMoveController_Online : MoveControllerBase
{
    private bool _moving;
    private Vector3 _destination;
    private bool _footAudio = true;

    public bool Moving { get { return _moving; } }
    public bool EnableFootAudio { get { return _footAudio; } }

    public override void Init(AIBase ai)
    {
        base.Init(ai);
        _moving = false;
    }

    public void SetSpeed(float speed)
    {
        if (_agent != null)
        {
            _agent.speed = speed;
        }
    }

    public void SetEnableFootAudio(bool enable)
    {
        _footAudio = enable;
    }

    public override void GotoDestination(Vector3 pos)
    {
        GotoDestination(pos, null);
    }

    public void GotoDestination(Vector3 pos, Callback callBack)
    {
        _callBack = callBack;
        _destination = pos;
        _moving = true;
        if (_agent != null)
        {
            _agent.enabled = true;
            _agent.Resume();
            _agent.SetDestination(pos);
        }
    }

    /// <summary>
    /// Straight to the point, without a callback.
    /// </summary>
    public void GotoDestinationSimple(Vector3 pos)
    {
        GotoDestination(pos, null);
    }

    /// <summary>
    /// Moves the bot's root by offset in its own space, as Transform.Translate does (a raid
    /// monster's jump carries it forward this way).
    /// </summary>
    public void Translate(Vector3 offset)
    {
        if (_ai != null)
        {
            _ai.transform.Translate(offset);
        }
    }

    public void Stop()
    {
        _moving = false;
        _callBack = null;
        if (_agent != null && _agent.enabled)
        {
            _agent.Stop();
        }
    }

    protected override void SimpleMove()
    {
        if (!_moving || _ai == null)
        {
            return;
        }
        float stop = _agent != null ? _agent.stoppingDistance : 0f;
        if (Vector3.Distance(_ai.transform.position, _destination) <= stop + 0.1f)
        {
            _moving = false;
            if (_agent != null && _agent.enabled)
            {
                _agent.Stop();
            }
            Callback callBack = _callBack;
            _callBack = null;
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
