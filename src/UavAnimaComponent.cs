/*
 * Drives a UAV model's Animator in response to animation events raised on the owning
 * UavController's notify hub. Init must run first: it fetches the Animator, takes an optional
 * playback-speed factor and subscribes the handlers. It also looks up the UavModelManager that
 * every handler touches through Reset. Most handlers first put the Animator back to speed 1 and
 * clear the Fire bool, the Speed integer and the model state. Only then do they set the new state,
 * so flags from the previous action do not carry over.
 */
using UnityEngine;

public class UavAnimaComponent : MonoBehaviour
{
    protected UavController _uav;
    /// <summary>
    /// Current Animator playback speed: ResetToSpd puts it back to 1, and Run or Walk set it to
    /// speedParam.
    /// </summary>
    protected float _intoSpeed;
    /// <summary>
    /// Playback-speed factor for movement. It defaults to 1 and is replaced in Init when a value is
    /// passed.
    /// </summary>
    protected float speedParam = 1.0f;
    public Animator _animator;
    public UavModelManager ModeManager;

    public void Init(UavController character, object obj)
    {
        _uav = character;
        _animator = GetComponent<Animator>();
        if (_animator == null)
        {
            Debug.LogError("_animator == null");
        }
        if (obj != null)
        {
            // The object must be a boxed float; a boxed int or double fails this unboxing cast
            // with an InvalidCastException.
            speedParam = (float)obj;
        }
        ResetToSpd();
        _animator.SetBool(AnimaParamType.Fight.ToString(), false);
        _uav.notify.add(EventHold.Anima_Cheer, Cheer);
        _uav.notify.add(EventHold.Anima_Captive, Captive);
        _uav.notify.add(EventHold.Anima_NormalFire, NormalFire);
        // Both the Run and Walk events are routed to Walk, so the speedParam < 1 branch in Run is
        // not reached through these subscriptions.
        _uav.notify.add<object>(EventHold.Anima_Run, Walk);
        _uav.notify.add<object>(EventHold.Anima_Walk, Walk);
        _uav.notify.add(EventHold.Anima_Idle, Idle);
        _uav.notify.add<string, float, bool>(EventHold.Anima_Skill, Skill);
        ModeManager=GetComponent<UavModelManager>();
    }

    public void ResetToSpd()
    {
        _intoSpeed = 1;
        _animator.speed = _intoSpeed;
    }

    /// <summary>
    /// Only the Beattack trigger is cleared, so a hit reaction queued earlier cannot fire after a
    /// skill, cheer or death starts.
    /// </summary>
    protected void ResetAllSkillTrigger() 
    {
        _animator.ResetTrigger(AnimaParamType.Beattack.ToString());
    }
    protected void NormalFire()
    {
        Reset();
        _animator.SetBool(AnimaName.Fire.ToString(), true);
    }

    protected void Skill(string name,float speed,bool crossFade)
    {
        ResetToSpd();
        ResetAllSkillTrigger();
        Reset();
        if (crossFade)
        {
            // Blends into the named state over 0.1 of its normalized length on layer 0, starting
            // the clip from its beginning.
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
        // Idle drops the Speed integer to 0 before the direct Play, so the locomotion transitions
        // do not pull the Animator back out of the captive clip.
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

    public virtual bool IsPlaying(string animaStr)
    {
        // Only layer 0 is checked, and IsName must match the state name (or full path) exactly.
        return _animator.GetCurrentAnimatorStateInfo(0).IsName(animaStr);
    }

    protected void Die(object speed = null)
    {
        // Guard keeps the Death trigger from being re-armed on each call while the death state is
        // already current.
        if (!IsPlaying(AnimaParamType.Death.ToString()))
        {
            ResetToSpd();
            ResetAllSkillTrigger();
            _animator.StopPlayback();
            _animator.SetTrigger(AnimaParamType.Death.ToString());
        }
    }

    protected void BeAttack(object speed = null)
    {
        // Hit reactions are dropped while dead, during either skill clip, or while a hit reaction
        // is already playing, so they never interrupt or restart those.
        if (_uav.FightData.isDead || IsPlaying(AnimaName.Skill1.ToString()) || IsPlaying(AnimaName.Skill2.ToString()) || IsPlaying(AnimaName.BeAttack.ToString()))
            return;
        ResetToSpd();
        ResetAllSkillTrigger();
        _animator.StopPlayback();
        _animator.SetTrigger(AnimaParamType.Beattack.ToString());
    }

    protected void Run(object speed = null)
    {
        if (_uav.FightData.isDead || IsPlaying(AnimaName.BeAttack.ToString()) || _uav.move.Agent.speed == 0) return;
        ResetToSpd();

        // A factor below 1 is treated as walking. For example, speedParam 0.5 goes to Walk, which
        // sets animator.speed to 0.5.
        if(speedParam < 1)
        {
            Walk();
            return;
        }    
        _intoSpeed = speedParam;
        _animator.speed = _intoSpeed;
        Reset();
        ModeManager.SetState(AnimaName.Run);
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 1);
    }

    /// <summary>
    /// Ends in the same Run model state and Speed 1 as Run. Walk differs only in skipping Run's
    /// agent-speed check and its speedParam fallback.
    /// </summary>
    protected void Walk(object speed = null)
    {
        if (_uav.FightData.isDead || IsPlaying(AnimaName.BeAttack.ToString())) return;
        ResetToSpd();
        _intoSpeed = speedParam;
        _animator.speed = _intoSpeed;
        Reset();
        ModeManager.SetState(AnimaName.Run);
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 1);
    }

    protected void Idle()
    {
        ResetToSpd();
        Reset();
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 0);
    }

    public void Trigger1()
    {
        _uav.sync.AnimaEvent();
    }

    public void Reset()
    {
        ModeManager.SetState(AnimaName.Idle);
        _animator.SetBool(AnimaName.Fire.ToString(), false);
        _animator.SetInteger(AnimaParamType.Speed.ToString(), 0);
    }
}
