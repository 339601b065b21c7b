/*
 * Handles a random player name reply: after the message id is read, MsgGetRandomPlayerName reads
 * the player id and a string name and then queues itself for MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveGetRandomPlayerName
{
    public NetReceiveGetRandomPlayerName(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgGetRandomPlayerName msg = new MsgGetRandomPlayerName(ns,id);
    }
}


public class MsgGetRandomPlayerName : MsgBase
{
    public int playerID;
    public string playername;
    public MsgGetRandomPlayerName(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerID = bs.ReadInt();
        playername = bs.ReadString();

        MsgSender.Instance.AddMsg(this);
    }
}
