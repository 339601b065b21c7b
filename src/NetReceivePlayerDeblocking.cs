/*
 * Handles a player deblocking packet whose body after the message id is never read. The message
 * carries only its id and is handed to MsgSender. The LogError calls trace each step. The
 * parameterless constructor makes an instance without registering it.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerDeblocking
{
    public NetReceivePlayerDeblocking(NetPacket package)
    {
        Debug.LogError("NetReceivePlayerDeblocking---------------------1");

        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgType = 0;

        bs.TOID(out msgType);

        Debug.LogError("NetReceivePlayerDeblocking---------------------2");

        

        Debug.LogError("NetReceivePlayerDeblocking---------------------3");

        MsgReceivePlayerDeblocking message = new MsgReceivePlayerDeblocking(bs, msgType);
    }
}

public class MsgReceivePlayerDeblocking : MsgBase
{
    public MsgReceivePlayerDeblocking(NetBitStream bs, ushort msgid) : base(msgid)
    {
        MsgSender.Instance.AddMsg(this);
    }
	public MsgReceivePlayerDeblocking(){}
}
