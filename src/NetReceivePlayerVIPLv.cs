/*
 * Reads a VIP status update. MsgVipInfoData creates a CustomVipData, which parses user id, VIP
 * level, current exp, exp for the next level and activation seconds in that order. The message
 * then registers itself with MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerVIPLv
{
    public NetReceivePlayerVIPLv(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);

        ushort msgType = 0;

        bs.TOID(out msgType);

        MsgVipInfoData message = new MsgVipInfoData(bs, msgType);
    }
}


public class MsgVipInfoData : MsgBase
{
    public CustomVipData data;

    public MsgVipInfoData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        data = new CustomVipData();
        data.Parse(bs);
        MsgSender.Instance.AddMsg(this);
    }
}

public class CustomVipData
{
    public int UserId;
    public int CurVipLev;
    public int CurExp;
    public int NextLevExp;
    public int ActivationSecond;

    public CustomVipData() { }

    /// <summary>
    /// Reads five ints from wherever the stream stands, so it must be called just after the message
    /// id has been consumed.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        UserId = bs.ReadInt();
        CurVipLev = bs.ReadInt();
        CurExp = bs.ReadInt();
        NextLevExp = bs.ReadInt();
        ActivationSecond = bs.ReadInt();
    }
}
