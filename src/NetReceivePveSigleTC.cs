/*
 * Parses a single-player PVE drop result. MsgPveSigleTC reads five header ints and then a ushort
 * entry count. It lets PveSigleTCData parse each entry and keeps only entries with a positive
 * reward id. It then queues the message on MsgSender.
 */
using CS.Net;
using System.Collections.Generic;

/// <summary>pve单人tc掉落</summary>
public class NetReceivePveSigleTC
{
    public NetReceivePveSigleTC(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);
        MsgPveSigleTC msg = new MsgPveSigleTC(recvMsg, recvMsgId);
    }
}

public class MsgPveSigleTC : MsgBase
{
    public int playerId;
    public int ErrorId;
    public int levelId;
    public int mopupcount;
    public int rewardcount;
    public ushort length;
    public int rewardCount;
    public List<PveSigleTCData> pveSigleTcList = new List<PveSigleTCData>();

    public MsgPveSigleTC(NetBitStream bs, ushort msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        levelId = bs.ReadInt();
        mopupcount = bs.ReadInt();
        rewardcount = bs.ReadInt();
        // The count is a ushort, so the loop runs from 0 to 65535 times. Skipped entries still
        // count toward it.
        length = bs.ReadUShort();
        for (int i=0; i< length; i++)
        {
            PveSigleTCData pveSigleTc = new PveSigleTCData();
            pveSigleTc.Parse(bs);
            // Entries whose id is zero or less are parsed, which keeps the stream aligned, but are
            // not added. For ids 5, 0, 7 the list ends with 2 entries.
            if (pveSigleTc.rewardId>0)
            {
                pveSigleTcList.Add(pveSigleTc);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}

public class PveSigleTCData:MsgBase
{
    public int rewardId;
    public int rewardCount;

    public PveSigleTCData()
    {
    }
   
    public void Parse(NetBitStream bs)
    {
        rewardId = bs.ReadInt();
        // When the id is zero or less, no count follows it. The next entry is read right after the
        // id, and rewardCount keeps its default of 0.
        if (rewardId <= 0)
        {
            return;
        }
        rewardCount = bs.ReadInt();
    }
}
