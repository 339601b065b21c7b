/*
 * Base class for patrol states. PatrolBase.ChangeState calls Init on each entry, and
 * PatrolBase.Update calls Update every frame while the state is current. Both default to doing
 * nothing.
 */
using UnityEngine;

public class PatrolStateBase
{
    protected AIBase _ai;
    protected PatrolBase _patrol;

    public PatrolStateBase(AIBase ai, PatrolBase patrol)
    {
        _ai = ai;
        _patrol = patrol;
    }

    public virtual void Init()
    { 
    
    }
    public virtual void Update()
    { 
    
    }

}
