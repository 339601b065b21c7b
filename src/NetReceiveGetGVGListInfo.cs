/*
 * After TOID reads the message id, MsgGetGVGListInfo reads a player id, a guild id and a ushort
 * count, then that many fixed-layout entries, and queues itself on MsgSender.
 */
using CS.Net;
using System.Collections.Generic;

public class NetReceiveGetGVGListInfo
{
    public NetReceiveGetGVGListInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgGetGVGListInfo msg = new MsgGetGVGListInfo(bs, id);
    }
}

public class MsgGetGVGListInfo:MsgBase
{
    public int playerId;
    public int GuildId;
    public ushort GVGCount;
    public List<MsgGetGVGListInfoData> ListData;


    public MsgGetGVGListInfo(NetBitStream bs, ushort msgid) : base(msgid)
    {
        playerId = bs.ReadInt();
        GuildId = bs.ReadInt();
        GVGCount = bs.ReadUShort();
        // With a count of 0, ListData stays null rather than empty, so consumers must check for
        // null before iterating.
        if(GVGCount>0)
        {
            ListData = new List<MsgGetGVGListInfoData>();
            for (int i = 0; i < GVGCount; i++)
            {
                MsgGetGVGListInfoData temp = new MsgGetGVGListInfoData();
                temp.Parse(bs);
                ListData.Add(temp);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }

}


public class MsgGetGVGListInfoData : DataBase
{
    public int IndexID;
    public int GvGId;
    public int IconId;
    public int Level;
    public string guildName;
    public int WinLost;
    public int Time;
    public MsgGetGVGListInfoData()
    {

    }

    /// <summary>
    /// Consumes six values in wire order, with the 32-length name in the middle; IndexID is not
    /// read here and keeps its default of 0.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        GvGId = bs.ReadInt();
        IconId = bs.ReadInt();
        Level = bs.ReadInt();
        guildName = bs.ReadFixLengthString(32);
        WinLost = bs.ReadInt();
        Time = bs.ReadInt();
    }
}
