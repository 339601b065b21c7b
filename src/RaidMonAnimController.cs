/*
 * Drives a Unity Animator for a raid monster by turning each movement or state request into a
 * named trigger. Init must run first to supply the Animator, and until then every request does
 * nothing. Each override reads the current state on layer 0 and sets its trigger only when that
 * state is not already playing, so repeated requests do not queue a restart.
 */
using UnityEngine;

public class RaidMonAnimController : AnimationControllerBase
{

    public RaidMonAnimController()
    {
    }

    /// <summary>
    /// The speed argument is ignored, and only the state name matters.
    /// </summary>
    protected override void Run(object speed = null)
    {
        if (_animator != null)
        {
            if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("walk"))
            {
                _animator.SetTrigger("walk");
            }
        }
    }

    protected override void Jump(object arg1)
    {
        if (_animator != null)
        {
            if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("jump"))
            {
                _animator.SetTrigger("jump");
            }
        }
    }

    protected override void Idle()
    {
        if (_animator != null)
        {
            if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))            
            {
                _animator.SetTrigger("idle");
            }
        }
    }

    protected override void Die(object speed = null)
    {
        if (_animator != null)
        {
            if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("die"))
            {
                _animator.SetTrigger("die");
            }
        }
    }

    protected override void FlyUp(object arg1)
    {
        if (_animator == null) return;
        if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("flyup"))
        {
            _animator.SetTrigger("flyup");
        }
    }

    protected override void FlyDown(object arg1)
    {
        if (_animator == null) return;
        // A land trigger left over from an earlier request would otherwise stay set and could fire
        // once the descent starts.
        _animator.ResetTrigger("land");
        if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("flydown"))
        {
            _animator.SetTrigger("flydown");
        }
    }

    protected override void FlyLand(object arg1)
    {
        if (_animator == null) return;
        if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("land"))
        {
            _animator.SetTrigger("land");
        }
    }

    public override void Init(AIBase character, object obj)
    {
        // The base receives null. obj is kept only if it is an Animator; otherwise _animator stays
        // null and every request does nothing.
        base.Init(character, null);
        _animator = obj as Animator;
    }

    /// <summary>
    /// Maps "die" to 2 and "attack1" to 3. Any other name, including "idle" or null, yields 0.
    /// </summary>
    public int AnimNameToId(string name)
    {
        int ret = 0;
        if (name == "idle")
        {
            ret = 0;
        }
        else if (name == "idle")
        {
            ret = 1;
        }
        else if (name == "die")
        {
            ret = 2;
        }
        else if (name == "attack1")
        {
            ret = 3;
        }
        return ret;
    }
}
