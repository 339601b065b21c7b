/*
 * Holds one shared FIFO of NetMessage values: producers call AddNetMessageToMain,
 * __MonoEvent.Update removes one message per frame, and Clear drops any still waiting.
 */
using System.Collections.Generic;

public class NetMessageQ
{
    private static NetMessageQ mInst;
    private Queue<NetMessage> queue = new Queue<NetMessage>();

    public static NetMessageQ Inst
    {
        get
        {
            // The instance is created on the first access of Inst.
            if (mInst == null)
            {
                mInst = new NetMessageQ();
            }
            return mInst;
        }
    }

    public Queue<NetMessage> Q
    {
        get
        {
            return queue;
        }
    }

    public void AddNetMessageToMain(NetMessage msg)
    {
        this.queue.Enqueue(msg);
    }

    public void Clear() 
    {
        this.queue.Clear();
    }

}
