// The project's base of an AI's movement: the AI, its NavMeshAgent and the callback on arrival.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Init binds the controller to an AI and its agent; the AI calls Update every frame.
/// Avoid, RemoveListeners, SetPartolPoint and GuideAIUpdate are the bot mover's (BOTMoveController): called through
/// this base they reach it, and do nothing for other movers.
/// </summary>
public class MoveControllerBase
{
    protected AIBase _ai;
    protected NavMeshAgent _agent;
    protected Callback _callBack;

    public NavMeshAgent Agent { get { return _agent; } }

    public virtual void Init(AIBase ai)
    {
        _ai = ai;
        _agent = ai.GetComponent<NavMeshAgent>();
    }

    public virtual void Update()
    {
        SimpleMove();
    }

    public virtual void GotoDestination(Vector3 pos)
    {
        if (_agent != null && _agent.enabled)
        {
            _agent.SetDestination(pos);
        }
    }

    protected virtual void SimpleMove()
    {
    }

    public void Avoid()
    {
        BOTMoveController bot = this as BOTMoveController;
        if (bot != null)
        {
            bot.Avoid();
        }
    }

    public void RemoveListeners()
    {
        BOTMoveController bot = this as BOTMoveController;
        if (bot != null)
        {
            bot.RemoveListeners();
        }
    }

    public void SetPartolPoint(List<PartolPoint> pointList)
    {
        BOTMoveController bot = this as BOTMoveController;
        if (bot != null)
        {
            bot.SetPartolPoint(pointList);
        }
    }

    public void GuideAIUpdate()
    {
        BOTMoveController bot = this as BOTMoveController;
        if (bot != null)
        {
            bot.GuideAIUpdate();
        }
    }
}
