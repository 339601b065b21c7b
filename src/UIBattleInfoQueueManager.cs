/*
 * Queues fight events with their parameters and passes them to FightEventManager one per frame
 * while isEventing is false. _Instance creates a host GameObject with this component on first use
 * and caches it in instance. EventEnqueue pushes the event name and its parameters onto two
 * queues, and Update drains them in arrival order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIBattleInfoQueueManager : MonoBehaviour
{

    public static UIBattleInfoQueueManager instance;

    public bool isEventing;

    /// <summary>
    /// The two queues stay paired because every enqueue and every dequeue touches both of them
    /// together.
    /// </summary>
    Queue queueEvent = new Queue();
    Queue queueParma = new Queue();

    public static UIBattleInfoQueueManager _Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            go.name = "_BattleInfoQueueManager";
            instance = go.AddComponent<UIBattleInfoQueueManager>();
        }
        return instance;
    }

    public void EventEnqueue(string eevent, object[] parma)
    {
        queueEvent.Enqueue(eevent);
        queueParma.Enqueue(parma);
    }

    void DispatchNextEvent()
    {
        if (queueEvent.Count > 0)
        {
            string eevent = queueEvent.Dequeue() as string;
            object[] parma = queueParma.Dequeue() as object[];

            FightEventManager.Instance.DispatchEvent(eevent, parma);
        }
    }


    void Update()
    {
        if (!isEventing)
        {
            DispatchNextEvent();
        }
    }

}
