/*
 * Parses gashapon luck data into MsgGashponLuckData: after TOID one int is skipped, then the id,
 * the current luck value and the luck maximum are read, logged and queued on MsgSender.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveGashponLuckData
{
    public NetReceiveGashponLuckData(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGashponLuckData msg = new MsgGashponLuckData(inputStream, msgid);

    }
}

public class MsgGashponLuckData : MsgBase
{

    public int id;
    public int luckyValue;
    public int luckyMax;

    public MsgGashponLuckData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {

        bs.ReadInt();
        id = bs.ReadInt();
        luckyValue = bs.ReadInt();
        luckyMax = bs.ReadInt();
        Debug.LogWarning(id + " | " + luckyValue + "  |  " + luckyMax);
        MsgSender.Instance.AddMsg(this);

    }

}
