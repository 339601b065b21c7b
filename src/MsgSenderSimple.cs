/*
 * Queues message ids with optional data and, on each Update, broadcasts them in order under the
 * id's decimal string, so 7021 goes out as "7021".
 */
using System.Collections.Generic;
using Broadcast;

/// <summary>
///  精简版 message sender
/// </summary>
public class MsgSenderSimple
{
    /// <summary>
    /// Both lists share indices, and AddMsg and RemoveMsg always change them together to keep them
    /// aligned.
    /// </summary>
    private List<ushort> _msgs = new List<ushort>();
    private List<object> _datas = new List<object>();

    public MsgSenderSimple()
    {
    }

    public void AddMsg(ushort msgType, object data)
    {
        _msgs.Add(msgType);
        _datas.Add(data);
    }

    public void RemoveMsg(int index)
    {
        _msgs.RemoveAt(index);
        _datas.RemoveAt(index);
    }

    public void Update()
    {
        while (_msgs.Count > 0)
        {
            try
            {
                if (_datas[0] == null)
                {
                    BroadcastMsg.Instance.Broadcast(_msgs[0].ToString());
                }
                else
                {
                    BroadcastMsg.Instance.Broadcast<object>(_msgs[0].ToString(), _datas[0]);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Removing in finally also drops a message whose broadcast threw, so the loop
                // cannot stall on it; messages added during a broadcast are sent in the same
                // Update.
                RemoveMsg(0);
            }
        }
    }
}
