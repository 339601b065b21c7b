/*
 * Map trigger zone: when the main role enters it, the patrol behaviour of every living NPC
 * switches to the NPC running state.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventColliderItem : MapItemBase, IPveEvent
{
    protected override void Start()
    {
        base.Start();
        // Relies on Init having already added the collider. Start runs later than the Init call
        // that follows AddComponent.
        collider.isTrigger = true;
    }

    protected virtual void OnTriggerEnter(Collider collider)
    {
        PveAIBase baseAI = collider.GetComponent<PveAIBase>();
        if (baseAI != null && PveAIManager.Instance.IsMainRole(baseAI.FightData.ownerID))
        {
            EventTrigger();
        }
    }

    public void EventTrigger()
    {
        List<PveAIBase> npcList = PveAIManager.Instance.TypeDic[(int)MonsterType.NPC];
        foreach (PveAIBase npc in npcList)
        {
            // Destroyed and dead NPCs are skipped.
            if (npc == null || npc.IsDie())
                continue;
            npc.PatrolBeha.ChangeState(AIMoveState.NPC_Running);
        }
    }
}
