/*
 * Drives a character's Animator from notify events. Init adds walk, cheer, captive, skill and stop
 * handlers on top of the base wiring. Each handler resets playback speed and then either sets the
 * integer Speed parameter (0 idle, 1 walk, 2 run) or plays a state by name. Moving and hit
 * reactions are suppressed while the character is dead or already in a hit animation. The Trigger1
 * animation event forwards to the fight controller's attack calculation.
 */
using UnityEngine;
using Combat.Controller;

public class AnimationController : AnimationControllerBase
{
    private float speedParam = 1;
    public override void Init(AIBase character, object obj)
    {
        base.Init(character, obj);
        _animator = GetComponent<Animator>();
        if (_animator == null)
        {
            Debug.LogError("_animator == null");
        }
        // obj must hold a boxed float or the cast throws. The value becomes the playback speed
        // used for walking and running.
        speedParam = (float)obj;
        ResetToSpd();
        _animator.SetBool(AnimaParamType.Fight.ToString(), false);
        _animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        _ai.notify.add<object>((int)ENotifyIndex.OnWalk, Walk);
        _ai.notify.add((int)ENotifyIndex.OnCheer, Cheer);
        _ai.notify.add((int)ENotifyIndex.OnCaptive, Captive);
        _ai.notify.add<string, float, bool>((int)ENotifyIndex.OnSkill, Skill);
        _ai.notify.add((int)ENotifyIndex.OnStop, Stop);
    }

    protected void Stop()
    {
        Idle();
        _animator.Play("Idle");
    }

    /// <summary>
    /// Clears the hit trigger and sets Speed to 0 before starting the skill state on layer 0. A
    /// cross-fade blends over 0.1 of normalized time from the start of that state.
    /// </summary>
    protected void Skill(string name, float speed, bool crossFade)
    {
        ResetToSpd();
        ResetAllSkillTrigger();
        Idle();
        if (crossFade)
        {
            _animator.CrossFade(name, 0.1f, 0, 0f);
        }
        else
        {
            _animator.Play(name, 0);
        }
    }

    protected void Captive()
    {
        ResetToSpd();
        ResetAllSkillTrigger();
        Idle();
        _animator.Play(AnimaName.Captive.ToString());
    }

    protected void Cheer()
    {
        ResetToSpd();
        ResetAllSkillTrigger();
        Idle();
        _animator.Play(AnimaName.Cheer.ToString());
    }

    protected override void Die(object speed = null)
    {
        // Skipped when Death is already the current state, so repeated IsDie events do not fire
        // the trigger again.
        if (!IsPlaying(AnimaParamType.Death.ToString()))
        {
            ResetToSpd();
            ResetAllSkillTrigger();
            _animator.StopPlayback();
            _animator.SetTrigger(AnimaParamType.Death.ToString());
        }
    }

    protected override void BeAttack(object speed = null)
    {
        // Hit reactions never interrupt a skill or another hit animation, and none play once hit
        // points are gone.
        if (_ai.IsDie() ||
            IsPlaying(AnimaName.Skill1.ToString()) ||
            IsPlaying(AnimaName.Skill2.ToString()) ||
            IsPlaying(AnimaName.BeAttack.ToString()))
        {
            return;
        }

        ResetToSpd();
        ResetAllSkillTrigger();
        _animator.StopPlayback();
        _animator.SetTrigger(AnimaParamType.Beattack.ToString());
    }

    protected override void Run(object speed = null)
    {
        if (_ai.IsDie() || 
            IsPlaying(AnimaName.BeAttack.ToString()) ||
            _ai.MoveCtrl.Agent.speed == 0)
        {
            return;
        }
        ResetToSpd();
        // Speeds below 1 fall back to walking. With speedParam 0.8 the Animator plays at 0.8 with
        // Speed 1; with 1.5 it plays at 1.5 with Speed 2.
        if (speedParam < 1)
        {
            Walk();
            return;
        }
        _intoSpeed = speedParam;
        _animator.speed = _intoSpeed;
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 2);
    }

    protected void Walk(object speed = null)
    {
        if (_ai.IsDie() || IsPlaying(AnimaName.BeAttack.ToString()))
        {
            return;
        }
        ResetToSpd();
        _intoSpeed = speedParam;
        _animator.speed = _intoSpeed;
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 1);
    }

    protected override void Idle()
    {
        ResetToSpd();
        
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 0);
    }

    /// <summary>
    /// Called by an animation event. The owner must be a PveAIBase, whose fight controller then
    /// computes the attack of its current skill.
    /// </summary>
    public void Trigger1()
    {
        (_ai as PveAIBase).FightCtrl.AnimaEvent();
    }
}
