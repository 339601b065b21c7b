/*
 * Reads an honor update. After the message id, MsgPlayerHonor takes the user id and honor value as
 * two ints and passes itself to MsgSender without changing local player data.
 */
using CS.Net;

public class NetReceivePlayerHonor
{
    public NetReceivePlayerHonor(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgPlayerHonor message = new MsgPlayerHonor(bs, msgType);
    }
}

public class MsgPlayerHonor : MsgBase
{
    public int UserId;

    public int HonorValue;

    public MsgPlayerHonor(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        HonorValue = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);

    }
}
