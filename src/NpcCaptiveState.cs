/*
 * On entry, broadcasts event 2011 on the AI's notify channel. It keeps the empty base Update, so
 * it does nothing per frame.
 */
using UnityEngine;

public class NpcCaptiveState : PatrolStateBase
{
    public NpcCaptiveState(AIBase ai, PatrolBase patrol)
        : base(ai, patrol)
    { 
    
    }
    public override void Init()
    {
        _ai.notify.broadcast((ushort)2011);
    }
}
