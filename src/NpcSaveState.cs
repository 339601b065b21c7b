/*
 * On entry, broadcasts event 2012 on the AI's notify channel. It has no per-frame behaviour.
 */
using UnityEngine;

public class NpcSaveState : PatrolStateBase
{
    public NpcSaveState(AIBase ai, PatrolBase patrol)
        : base(ai, patrol)
    { 
    
    }
    public override void Init()
    {
        _ai.notify.broadcast((ushort)2012);
    }
}
