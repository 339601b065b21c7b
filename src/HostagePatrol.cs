/*
 * Holds the patrol controller used for hostages. It extends the base patrol with four NPC states
 * keyed by AIMoveState. One fixed-update step after Init it switches into the captive state. Until
 * then the hostage runs Patrol_Move, the state that base.Init enters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * 人质巡逻方式
 * */
public class HostagePatrol : PatrolBase
{
    public HostagePatrol():base()
    { 
        
    }

    public override void Init(AIBase ai)
    {
        // The base Init creates _stateDic and enters Patrol_Move, so it has to run before the NPC
        // states are added to the dictionary.
        base.Init(ai);
        _stateDic.Add((int)AIMoveState.NPC_Talk, new NpcTalkState(_ai, this));
        _stateDic.Add((int)AIMoveState.NPC_Running, new NpcRunningState(_ai, this));
        _stateDic.Add((int)AIMoveState.NPC_Save, new NpcSaveState(_ai, this));
        _stateDic.Add((int)AIMoveState.NPC_Captive, new NpcCaptiveState(_ai, this));
        // The coroutine runs on GameRunningData.Instance and switches to NPC_Captive only after
        // the next fixed update, not during Init itself.
        GameRunningData.Instance.StartCoroutine(InvokeCaptive());
    }

    private IEnumerator InvokeCaptive()
    {
        yield return new WaitForFixedUpdate();
        ChangeState(AIMoveState.NPC_Captive);
    }

}
