/*
 * After TOID takes the message id, MsgGetGvGMemberInfo reads a player id, a myRank value and a
 * ushort count, parses that many member entries and queues itself on MsgSender.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

public class NetReceiveGetGvGMemberInfo
{
    public NetReceiveGetGvGMemberInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgGetGvGMemberInfo msg = new MsgGetGvGMemberInfo(bs, id);
    }
}

public class MsgGetGvGMemberInfo : MsgBase
{
    public int playerId;
    public int myRank;
    public ushort playerCount;
    public List<MsgGetGvGMemberInfoData> ListData;

    public MsgGetGvGMemberInfo(NetBitStream bs, ushort msgid) : base(msgid)
    {

        this.playerId = bs.ReadInt();
        this.myRank = bs.ReadInt();
        this.playerCount = bs.ReadUShort();

        // With a count of 0, ListData stays null, not empty.
        if (this.playerCount > 0)
        {
            this.ListData = new List<MsgGetGvGMemberInfoData>();
            // Each Parse must consume exactly one entry, or every entry after it is read from the
            // wrong offset.
            for (int i = 0; i < this.playerCount; i++)
            {
                MsgGetGvGMemberInfoData item = new MsgGetGvGMemberInfoData();
                item.Parse(bs);
                this.ListData.Add(item);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}
public class MsgGetGvGMemberInfoData : DataBase
{
    public int IndexID;
    public int playerId;
    public string playerName;
    public int iconId;
    public int Level;
    public int GVGId;
    public string GVGName;
    public int CountryId;
    public int Kill;
    public int Head;
    public int Die;

    public MsgGetGvGMemberInfoData()
    {
    }
    /// <summary>
    /// Reads ten values per member in wire order, two of them 32-length strings; IndexID is not set
    /// here and stays 0.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        this.playerId = bs.ReadInt();
        this.playerName = bs.ReadFixLengthString(32);
        this.iconId = bs.ReadInt();
        this.Level = bs.ReadInt();
        this.GVGId = bs.ReadInt();
        this.GVGName = bs.ReadFixLengthString(32);
        this.CountryId = bs.ReadInt();
        this.Kill = bs.ReadInt();
        this.Head = bs.ReadInt();
        this.Die = bs.ReadInt();
    }

}
