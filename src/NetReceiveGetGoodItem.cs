/*
 * Parses a good-item notice into MsgReceiveGetGoodItem, reading a player id, a fixed 32-length
 * name, a weapon id and a count, then queues it.
 */
using UnityEngine;

using CS.Net;

public class NetReceiveGetGoodItem
{
    public NetReceiveGetGoodItem(NetPacket packet)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);

        ushort msgid = 0;
        inputStream.TOID(out msgid);
        MsgReceiveGetGoodItem msg = new MsgReceiveGetGoodItem(inputStream, msgid);

    }
}

public class MsgReceiveGetGoodItem : MsgBase
{
    public int playerId;
    public string playerName;
    public int weaponId;
    public int num;

    public MsgReceiveGetGoodItem(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // msgType is set to 7438 after the base constructor runs, whatever msgid was passed in.
        msgType = 7438;
        playerId = bs.ReadInt();
        playerName = bs.ReadFixLengthString(32);
        weaponId = bs.ReadInt();
        num = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
