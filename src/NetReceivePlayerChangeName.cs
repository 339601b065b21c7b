/*
 * Decodes a player rename reply. The receiver reads the message id first.
 * MsgReceivePlayerChangeName then reads the user id, the error id and a fixed 32-length name, in
 * that order, and passes itself to MsgSender.Instance.AddMsg.
 */
using CS.Net;

public class NetReceivePlayerChangeName
{
    public NetReceivePlayerChangeName(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgReceivePlayerChangeName message = new MsgReceivePlayerChangeName(bs, msgType);
    }
}

public class MsgReceivePlayerChangeName : MsgBase
{
    public int UserId;

    public int ErrorId;

    public string playName;

    public MsgReceivePlayerChangeName(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        // The name always takes a fixed 32-length field, so the stream advances by the same amount
        // whatever the name is.
        playName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
}
