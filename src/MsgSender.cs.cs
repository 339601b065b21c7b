/*
 * Hands parsed messages from the network side to the main loop: AddMsg stores a shallow clone in a
 * list under a lock, and each Update call drains that list oldest-first, broadcasting every
 * message under its type number as a string. A listener's exception is logged and draining
 * continues with the next message. Update then lets MsgSenderSimple process its own queue.
 */
using System.Collections.Generic;

/// <summary>
/// 这个类主要用于从后台线程发送UI更新消息
/// </summary>
public class MsgSender
{
    private static MsgSender _instance = null;
    private MsgSenderSimple _simple = new MsgSenderSimple();

    public MsgSender()
    {

    }
    /// <summary>
    /// Created lazily on first read; the setter can replace the shared instance.
    /// </summary>
    public static MsgSender Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MsgSender();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    private List<MsgBase> _allMsgs = new List<MsgBase>();

    public void Clear()
    {
        this._allMsgs.Clear();
    }
    public void AddMsgSimple(ushort msgType, object data)
    {
        this._simple.AddMsg(msgType, data);
    }
    public void AddMsg(MsgBase msg)
    {
        lock (this)
        {
            if (msg == null)
            {
                return;
            }

            // Queuing a clone means later changes to the parsed object's value fields do not reach
            // the queued copy, though its lists and dictionaries are still shared.
            MsgBase msg1 = msg.Clone() as MsgBase;
            this._allMsgs.Add(msg1);
        }
    }

    public void Update()
    {
        while (this._allMsgs != null && this._allMsgs.Count > 0)
        {
            MsgBase msg;
            // Taken under the lock AddMsg holds, so a message the network thread adds meanwhile is not lost.
            lock (this)
            {
                msg = this._allMsgs[0];

                if (this._allMsgs != null && this._allMsgs.Count > 0)
                {
                    this._allMsgs.RemoveAt(0);
                }
                else
                {
                    return;
                }
            }

            if (msg == null)
            {
                continue;
            }

            try
            {
                Broadcast.BroadcastMsg.Instance.Broadcast(msg.MsgType.ToString(), msg);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError(ex);
            }
        }

        this._simple.Update();
    }
}
