/*
 * Parses a synthesis reply into MsgUavSynthesis. It reads six ints in order (player id, error id,
 * consumed item and count, produced item and count) and queues the message with MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 无人机合成道具 回复
/// </summary>
public class NetReceiveUavSynthesis
{
    public NetReceiveUavSynthesis(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);
        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgUavSynthesis msg = new MsgUavSynthesis(bitStream, msgId);
    }
}
public class MsgUavSynthesis : MsgBase
{
    public int playerId;
    public int errorId;
    public int itemId;
    public int itemCount;
    public int MakeItemId;
    public int MakeItemCount;
    public MsgUavSynthesis(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        // Unlike MsgUavMake, every field is read whatever errorId holds.
        errorId = bs.ReadInt();
        itemId = bs.ReadInt();
        itemCount = bs.ReadInt();
        MakeItemId = bs.ReadInt();
        MakeItemCount = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
