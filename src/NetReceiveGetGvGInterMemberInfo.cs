/*
 * After TOID reads the message id, MsgGetGvGInternationMemberInfo reads a player id and a ushort
 * count, parses that many paired a/b entries and queues itself on MsgSender.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveGetGvGInterMemberInfo
{
    public NetReceiveGetGvGInterMemberInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgGetGvGInternationMemberInfo msg = new MsgGetGvGInternationMemberInfo(bs, id);
    }
}

public class MsgGetGvGInternationMemberInfo : MsgBase
{
    public int playerId;
    public ushort playerCount;
    public List<MsgGetGvGInternationData> ListData;

    public MsgGetGvGInternationMemberInfo(NetBitStream bs, ushort msgid) : base(msgid)
    {

        this.playerId = bs.ReadInt();
        this.playerCount = bs.ReadUShort();

        // A count of 0 leaves ListData null instead of an empty list.
        if (this.playerCount > 0)
        {
            this.ListData = new List<MsgGetGvGInternationData>();
            for (int i = 0; i < this.playerCount; i++)
            {
                MsgGetGvGInternationData item = new MsgGetGvGInternationData();
                item.Parse(bs);
                // IndexID is set after Parse as a 1-based position, so the third entry read gets
                // 3.
                item.IndexID = i + 1;
                this.ListData.Add(item);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgGetGvGInternationData : DataBase
{
    public int IndexID;
    public int time;
    public int aiconId;
    public int biconId;
    public string aGVGName;
    public string bGVGName;
    public int aCountryId;
    public int bCountryId;
    public int WinLost;
    public MsgGetGvGInternationData()
    {

    }

    /// <summary>
    /// The wire order interleaves the a and b sides: time, WinLost, both country ids, both
    /// 32-length names, then both icon ids, which differs from the field declaration order.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        this.time = bs.ReadInt();
        this.WinLost = bs.ReadInt();
        this.aCountryId = bs.ReadInt();
        this.bCountryId = bs.ReadInt();
        this.aGVGName = bs.ReadFixLengthString(32);
        this.bGVGName = bs.ReadFixLengthString(32);

        this.aiconId = bs.ReadInt();
        this.biconId = bs.ReadInt();
    }

}
