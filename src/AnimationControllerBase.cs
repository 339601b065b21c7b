/*
 * Base for animation controllers. Init binds the owner's notify events to virtual handlers that
 * subclasses override, and the class supplies helpers to reset Animator speed, clear the hit
 * trigger and test the current state.
 */
using UnityEngine;

public class AnimationControllerBase : MonoBehaviour
{
    public Animator _animator = null;
    protected AIBase _ai;
    protected float _intoSpeed;
    /// <summary>
    /// Subclasses must assign _animator, because the helpers below use it. OnIdle is bound to both
    /// Idle and Reborn.
    /// </summary>
    public virtual void Init(AIBase character, object obj)
    {
        _ai = character;
        _ai.notify.add((int)ENotifyIndex.OnIdle, Idle);
        _ai.notify.add((int)ENotifyIndex.OnIdle, Reborn);
        _ai.notify.add<object>((int)ENotifyIndex.IsDie, Die);
        _ai.notify.add<object>((int)ENotifyIndex.OnMove, Run);
        _ai.notify.add<object>((int)ENotifyIndex.BeAttack, BeAttack);
        _ai.notify.add<object>((int)ENotifyIndex.OnFlyUp, FlyUp);
        _ai.notify.add<object>((int)ENotifyIndex.OnFlyDown, FlyDown);
        _ai.notify.add<object>((int)ENotifyIndex.OnFlyLand, FlyLand);
        _ai.notify.add<object>((int)ENotifyIndex.OnJump, Jump);
    }

    protected virtual void Jump(object arg1)
    {
    }

    protected virtual void FlyLand(object arg1)
    {
    }

    protected virtual void FlyDown(object arg1)
    {
    }

    protected virtual void FlyUp(object arg1)
    {
    }

    /// <summary>
    /// Only the Beattack trigger is cleared, so a pending hit reaction does not fire after another
    /// animation is started.
    /// </summary>
    protected void ResetAllSkillTrigger()
    {
        _animator.ResetTrigger(AnimaParamType.Beattack.ToString());
    }

    protected virtual void Die(object speed = null)
    {
    }

    protected virtual void BeAttack(object speed = null)
    {

    }
    
    protected virtual void Run(object speed = null)
    {
    }

    
    protected virtual void Reborn()
    {

    }

    protected virtual void Idle()
    {
    }
    /// <summary>
    /// Checks layer 0 only. During a transition this is the state being left, not the one being
    /// entered.
    /// </summary>
    public virtual bool IsPlaying(string animaStr)
    {
        return _animator.GetCurrentAnimatorStateInfo(0).IsName(animaStr);
    }

    public void ResetToSpd() 
    {
        _intoSpeed = 1f;
        _animator.speed = _intoSpeed;
       
    }
}
